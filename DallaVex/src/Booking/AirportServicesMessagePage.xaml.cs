/*
 * Booking message page. Its constructor sends an App Center event before it builds the XAML view.
 * If building the view throws, the exception's stack trace goes out as a second event and is not
 * rethrown. The close button cancels the booking flow after a Yes/No prompt.
 */
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class AirportServicesMessagePage : AirportServicesMessagePageXaml {
        public AirportServicesMessagePage () {
            try {
                Analytics.TrackEvent ("Loaded Airport Services Message Page");
                InitializeComponent ();

            } catch (Exception e) {
                Analytics.TrackEvent ("Failed to load Airport Services Page" + e.StackTrace);
            }


        }

        async void CloseButton_Clicked (object sender, EventArgs args) {
            var result = await DisplayAlert (Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, Shared.Resources.Yes, Shared.Resources.No);

            if (!result)
                return;

            // Confirming pops every page above the navigation root, which leaves the whole booking
            // flow at once.
            await Navigation.PopToRootAsync ();
        }
    }
}
