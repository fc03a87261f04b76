/*
 * Builds the page that lists ancillaries, the extra services offered for a booking, from an
 * ancillary response. The constructor copies the caller's flags into a new view model and turns
 * each standalone ancillary into a one-item group, so the page binds to a single list of groups.
 * It also picks the continue-button text and the layout direction. On first appearance the flight
 * summary panel is filled in, and tapping that panel on a round trip slides it between a collapsed
 * strip and an expanded view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AncillaryListPage : ContentPage
    {
        /// <summary>
        /// Set on the first OnAppearing, so the flight summary is prepared once even when the page
        /// appears again after navigation.
        /// </summary>
        bool isViewModelInitialized;
        AncillaryListViewModel ViewModel;
        public AncillaryListPage(AncillaryListResponseSabre AncillaryResponse, bool isFromMyReservation = false, bool isTicketed = false, InitializeSeatsMTOResponse initializeSeatsMTOResponse = null, string pnr = null, FlightInfo FlightInfo = null)
        {
            // The view model has to exist and be bound before InitializeComponent, because the
            // XAML bindings read it.
            BindingContext = ViewModel = new AncillaryListViewModel();
            if (FlightInfo != null)
                ViewModel.FlightInfo = FlightInfo;
            else
                ViewModel.FlightInfo = new FlightInfo();
            // True only when the award top-up amount is present and the search was an award
            // search; with no amount the total tax stays hidden.
            ViewModel.IsTotalTaxVisible = ViewModel.FlightInfo?.AdditonalToBePaidAwardBooking != null ? ViewModel.FlightInfo.IsAwardSearch : false;
            ViewModel.IsTicketed = isTicketed;
            ViewModel.PNR = pnr;
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.AncillaryResponse = AncillaryResponse;
            // Groups are taken by reference from the response when it has a list, so the removals
            // and additions below change the response's own list.
            ViewModel.AncillaryGroups = AncillaryResponse?.ancillaryGroups ?? new List<AncillaryGroup>();
            // Groups added here on an earlier visit stay in the shared list, so they are removed
            // before being added again. For example, 2 response groups and 3 ancillaries give 5
            // groups on every visit, not 8 and then 11.
            ViewModel.AncillaryGroups.RemoveAll(group => group.isAddedFromFrontEnd);
            if (ViewModel.AncillaryResponse?.ancillaries != null && ViewModel.AncillaryResponse.ancillaries.Count() > 0)
            {
                foreach (var ancillary in AncillaryResponse.ancillaries)
                {
                    // Each standalone ancillary becomes its own group carrying the ancillary's
                    // name, description, logo and code, and is marked so the removal above can
                    // find it.
                    ViewModel.AncillaryGroups.Add(new AncillaryGroup() { ancillaries = new List<Models.Ancillary.Ancillary>() { ancillary }, Name = ancillary.Name, Description = ancillary.Description, Logo = ancillary.Logo, code = ancillary.code, isAddedFromFrontEnd = true });
                }
            }
            if (isFromMyReservation)
                ViewModel.ButtonText = DallaVex.Shared.Resources.ContinueToPayment;
            else
                ViewModel.ButtonText = DallaVex.Shared.Resources.Continue;

            // The ORO language is laid out right to left; every other language, and a missing
            // setting, is laid out left to right.
            if (Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.ORO))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!isViewModelInitialized)
            {
                isViewModelInitialized = true;
                using (var hud = new HUD())
                {
                    // The summary panel is prepared only in the booking flow; pages opened from My
                    // Reservation skip it. The HUD is disposed once that await finishes.
                    if (!ViewModel.IsFromMyReservation)
                    {
                        await ViewModel.PrepareFlightSummeryStackViewModel(flightSummeryStackLayout);
                    }
                }
            }
        }

        private void OnFlightSummeryTapped(object sender, EventArgs e)
        {
            using (new BaseViewModel.Busy(ViewModel))
            {
                // Only round trips toggle the summary; for any other trip type a tap does nothing.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.RoundTrip)
                {
                    if (!ViewModel.IsTripSummaryInitialized)
                    {
                        // The collapsed height is measured on the first tap, while the panel still
                        // has its collapsed size, and is reused for every later collapse.
                        ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                        ViewModel.IsTripSummaryInitialized = true;
                    }
                    Rectangle rect;
                    if (ViewModel.IsTripSummaryCollapsed)
                    {
                        // Expanding fills the lower three quarters of the grid. For an 800-high
                        // grid the panel starts at y = 200 with height 400 + 200 = 600.
                        rect = new Rectangle(0, fullScreenGrid.Height / 4, fullScreenGrid.Width, (fullScreenGrid.Height / 2) + (fullScreenGrid.Height / 4));
                        ViewModel.IsTripSummaryCollapsed = false;
                        int i = 0;
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            // The first child is the always-visible header. Only the children
                            // after it are shown when expanded and hidden when collapsed.
                            if (i > 0)
                            {
                                item.IsVisible = true;
                            }
                            i++;
                        }
                        stackLayout.IsVisible = false;
                    }
                    else
                    {
                        ViewModel.IsTripSummaryCollapsed = true;
                        // Collapsing puts the panel back at the bottom with its measured height.
                        // For an 800-high grid and a 120-high panel it starts at y = 680.
                        rect = new Rectangle(0, fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight, fullScreenGrid.Width, ViewModel.FlightSummaryStackLayoutHeight);
                        int i = 0;
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            if (i > 0)
                            {
                                item.IsVisible = false;
                            }
                            i++;
                        }
                        stackLayout.IsVisible = true;
                    }
                    // A 500 ms spring animation moves the panel; it is not awaited, so the busy
                    // scope ends while the animation is still running.
                    flightSummeryStackLayout.LayoutTo(rect, 500, Easing.SpringOut);
                    this.On<iOS>().SafeAreaInsets();
                }
            }
        }
    }
}
