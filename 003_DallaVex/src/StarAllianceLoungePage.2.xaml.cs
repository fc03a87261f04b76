using DallaVex.Shared;
using DallaVex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class StarAllianceLoungePage : StarAllianceLoungeXaml
    {
    }

    /// <summary>
    /// XAML cannot declare a generic base type, so this non-generic class closes BaseContentPage
    /// over the view model for the partial page to derive from.
    /// </summary>
    public class StarAllianceLoungeXaml : BaseContentPage<StarAllianceLoungeViewModel>
    {

    }
}
