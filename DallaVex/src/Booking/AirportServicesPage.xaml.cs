/*
 * Airport services page. It logs an App Center event before InitializeComponent runs. If
 * InitializeComponent throws, it logs a failure event with the stack trace, and the constructor
 * still returns.
 */
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class AirportServicesPage : AirportServicesPageXaml {
        public AirportServicesPage () {
            try {
                Analytics.TrackEvent ("Loaded Airport Services Page");
                InitializeComponent ();

            } catch (Exception e) {
                Analytics.TrackEvent ("Failed to load Airport Services Page" + e.StackTrace);
            }


        }

        async void CloseButton_Clicked (object sender, EventArgs args) {
            var result = await DisplayAlert (Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, Shared.Resources.Yes, Shared.Resources.No);

            // Choosing No leaves the navigation stack untouched. Choosing Yes pops back to the
            // root page.
            if (!result)
                return;

            await Navigation.PopToRootAsync ();
        }
    }
}
