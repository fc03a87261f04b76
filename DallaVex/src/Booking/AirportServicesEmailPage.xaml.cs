/*
 * Booking page that receives the chosen airport service request and passes it to the view model.
 * Its close button asks the user to confirm before it abandons the booking.
 */
using DallaVex.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class AirportServicesEmailPage : AirportServicesEmailPageXaml {
        public AirportServicesEmailPage (SelectAirportServiceRequest selectedAirportService) {
            InitializeComponent ();
            // A null request leaves the view model's current selection as it is.
            if (selectedAirportService != null) {
                ViewModel.SelectedAirportServices = selectedAirportService;
            }
        }
        async void CloseButton_Clicked (object sender, EventArgs args) {
            var result = await DisplayAlert (Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, Shared.Resources.Yes, Shared.Resources.No);

            // DisplayAlert returns true only for the Yes button, so choosing No keeps the user on
            // this page.
            if (!result)
                return;

            await Navigation.PopToRootAsync ();
        }
    }
}
