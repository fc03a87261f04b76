/*
 * Opens the recent-flights page, passing the selection callback, an optional minimum departure
 * date and a multi-city flag to RecentFlightListViewModel before loading the list.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    // [XamlFilePath("UI\\Pages\\Booking\\RecentFlightList.xaml")] (XamlG writes this attribute)
    public partial class RecentFlightList : RecentFlightListXaml
    {
        public RecentFlightList(Action<RecentFlight> onRecentFlightSelected, DateTime? minimumDepartureTime = null, bool isFromMultiCity = false)
        {
            ViewModel.OnRecentFlightSelected = onRecentFlightSelected;
            ViewModel.MinimumDepartureDate = minimumDepartureTime;
            ViewModel.IsFromMultiCity = isFromMultiCity;
            InitializeComponent();
            // Called explicitly once the XAML is loaded; the override calls the base first and
            // then runs the view model's prepare command with no parameter.
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();
            ViewModel.PrepareRecentFlightCommand.Execute(null);
        }
    }

    public class RecentFlightListXaml : BaseContentPage<RecentFlightListViewModel>{}
}
