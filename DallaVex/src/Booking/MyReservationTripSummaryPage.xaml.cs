/*
 * Shows the trip summary of one reservation, found by its PNR. The constructor puts the PNR, last
 * name and optional total flight time on the view model, builds the XAML, then calls Initialize.
 * Initialize loads the summary data once, behind a progress HUD, and uses the loaded reservation
 * to decide whether the pay, cancel and change buttons show. Tapping a trip row opens the detail
 * page for that segment, using its direction and RPH. Tapping a passenger row opens the passenger
 * detail page for the same PNR.
 */
using DallaVex.Booking.UI.Pages.MyReservation;
using DallaVex.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PassengersDetailPage = DallaVex.Booking.UI.Pages.MyReservation.PassengersDetailPage;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryPage : MyReservationTripSummaryPageXaml
    {
        /// <summary>
        /// Set before the first await, so any later call to Initialize on this page does nothing.
        /// </summary>
        private bool IsViewModelInitialized = false;

        private string Rph;

        /// <summary>
        /// Holds the RPH of the last tapped trip row, which is passed on to the segment detail
        /// page.
        /// </summary>
        public string RPH { get => Rph; set => Rph = value; }

        /// <summary>
        /// Any exception during setup is logged and not rethrown, so the page is still created.
        /// </summary>
        public MyReservationTripSummaryPage(string pnr, string lastname = null, string totalFlightTime = null)
        {
            try
            {
                ViewModel.PNR = pnr;
                ViewModel.LastName = lastname;
                InitializeComponent();
                // A null duration leaves whatever total duration the view model already has.
                if (totalFlightTime != null)
                {
                    ViewModel.TotalDuration = totalFlightTime;
                }
                Initialize();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        protected override async void Initialize()
        {
            if (!IsViewModelInitialized)
            {
                IsViewModelInitialized = true;


                // The HUD is disposed when this block ends, including after an exception that the
                // inner catch has logged.
                using (new HUD())
                {
                    try
                    {
                        await ViewModel.PrepareTripSummeryData();

                        if (ViewModel.MyReservation != null)
                        {
                            if (ViewModel.MyReservation.Status != null)
                            {
                                // Enum.Parse throws if the status is not the name of a
                                // BookingStatusCode member. The catch then logs it, and the button
                                // settings below are skipped.
                                var statusCode = (BookingStatusCode)Enum.Parse(typeof(BookingStatusCode), ViewModel.MyReservation.Status);
                                // A held booking offers its payment.
                                ViewModel.IsSubmitButtonVisible = statusCode == BookingStatusCode.ONHOLD;
                                ViewModel.SubmitButtonText = DallaVex.Shared.Resources.ContinueToPayment;
                            }

                            // Both buttons are hidden first, so each one shows only when its own
                            // flag is on.
                            btnCancelFlight.IsVisible = false;
                            btnChangeBooking.IsVisible = false;

                            if (ViewModel.IsRefundEnabled)
                            {
                                btnCancelFlight.IsVisible = true;
                            }
                            if (ViewModel.IsExchangeEnabled)
                            {
                                btnChangeBooking.IsVisible = true;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                    }
                }
            }
        }

        async void TripSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {
            // With no selected row, RPH becomes null and direction falls back to Other.
            RPH = ViewModel.SelectedTripSummery?.RPHCount;
            var direction = ViewModel.SelectedTripSummery?.FlightDirection ?? FlightDirection.Other;
            // Clearing the selection removes the row highlight, so the list looks unselected after
            // the detail page is closed.
            tripSummeryListListView.SelectedItem = null;
            await PageService.GetPageServiceInstance.OnPushAsync(new MyReservationOutboundAndReturnDetailPage(direction, ViewModel.PNR, RPH));
        }

        async void PassengerItineraryDocOnTapped(object sender, ItemTappedEventArgs e)
        {
            PassengersDetailsListView.SelectedItem = null;
            await PageService.GetPageServiceInstance.OnPushAsync(new PassengersDetailPage(ViewModel.PNR));
        }
    }

    /// <summary>
    /// A non-generic subclass gives the XAML a concrete base type that fixes the view model to
    /// MyReservationTripSummaryViewModel.
    /// </summary>
    public class MyReservationTripSummaryPageXaml : BaseContentPage<MyReservationTripSummaryViewModel> { }
}
