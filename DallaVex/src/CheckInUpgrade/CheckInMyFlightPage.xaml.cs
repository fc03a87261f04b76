/*
 * Shows the bookings stored on the device and starts a lookup for the one tapped. Each time the
 * page appears, it runs AutoFetchMyTripDetail and then rebuilds the reservation list. A tap copies
 * the booking reference and last name into the view model and calls GoToCheckInPaxList.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Check-in tab listing the upcoming ticketed bookings stored on the device; tapping one looks
    /// it up by booking reference and last name and opens its passengers.
    /// </summary>
    public partial class CheckInMyFlightPage : CheckInMyFlightPageXaml
    {
        public CheckInMyFlightPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS)
            {
                IconImageSource = "flight.png";
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Awaited in order, so the list is built only after the auto-fetch finishes; an
                // exception in the first call skips the second.
                await ViewModel.AutoFetchMyTripDetail();
                await ViewModel.PrepareMyReservationList();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        async void MyReservationListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection removes the highlight so the same row can be tapped again.
            MyReservationListView.SelectedItem = null;
            // Taps while the view model is busy are ignored, so a second lookup cannot start over
            // a running one.
            if (!(e.Item is MyReservationBO reservation) || ViewModel.IsBusy)
                return;
            try
            {
                ViewModel.BookingReferenceNo = reservation.PNR;
                ViewModel.LastName = reservation.LastName;
                await ViewModel.GoToCheckInPaxList();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public partial class CheckInMyFlightPageXaml : BaseContentPage<CheckInMyFlightViewModel> { }
}
