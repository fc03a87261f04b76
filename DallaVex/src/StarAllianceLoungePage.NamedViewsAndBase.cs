/*
 * Declares fields for the page's named views, which stay null until something assigns them, and an
 * empty class that fixes the page's base to BaseContentPage over StarAllianceLoungeViewModel.
 */
using DallaVex.Shared;
using DallaVex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class StarAllianceLoungePage : StarAllianceLoungeXaml
    {
        // The named views InitializeComponent (StarAllianceLoungePage.cs) builds.
        private Grid FromGrid;
        private Image imgFromStarAllianceLounge;
        private SportEntry From;
        private Grid AirlineNameGrid;
        private SportEntry etyPartnerAirlines;
        private Grid ToGrid;
        private SportEntry To;
        private StackLayout FrequentFlyerProgramGrid;
        private SportEntry etyFrequentFlyerProgram;
    }

    /// <summary>
    /// Adds no members; it only supplies the generic argument, so the page derives from a
    /// non-generic type.
    /// </summary>
    public class StarAllianceLoungeXaml : BaseContentPage<StarAllianceLoungeViewModel>
    {

    }
}
