/*
 * Provides a flight-status search page where the user picks a departure and an arrival airport
 * from modal pickers. Tapping either grid focuses its entry. Focusing an entry pushes an
 * AirportPickerTabbedPage, seeded with the airport already chosen on the other end of the route.
 * The picker's callback copies the chosen airport's name and object into the shared view model,
 * recolors the bar and pops the modal. Any failure during setup is logged and swallowed, so the
 * page is still constructed.
 */
using System;
using DallaVex.Booking;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public partial class FlightStatusByRoute : FlightStatusByRouteXaml
    {
        public FlightStatusByRoute()
        {
            try
            {
                // The tab icon and white bar text are set only on iOS; other platforms keep the
                // base page's defaults.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "flight_status.png";
                    BarTextColor = Color.White;
                }

                // Must run before the right-to-left check, because the images rotated below only
                // exist after InitializeComponent has run inside Initialize.
                Initialize();

                // This compares enum names as strings. For right-to-left layouts, both images are
                // mirrored by a 180-degree turn around the Y axis.
                if (FlowDirectionFlow.ToString() == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    imgFromFlightByRoute.RotationY = 180;
                    imgFromFlightByRoutes.RotationY = 180;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged under the runtime type's full name and not rethrown, so the
                // constructor never fails on setup errors.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        protected override void Initialize()
        {
            try
            {
                InitializeComponent();

                NavigationPage.SetHasNavigationBar(this, false);

                From.Focused += async (sender, e) =>
                {
                    if (e.IsFocused)
                    {
                        // Dropping focus at once means a later tap or Focus call raises Focused
                        // again. Without it, the picker could not be reopened while the entry kept
                        // focus.
                        From.Unfocus();

                        IAZDepartureAirport az = new AZAirport();
                        az.SelectedArrivalAirport = null;
                        // The departure picker receives the current arrival airport here, and its
                        // code and name below, so it knows the opposite end of the route. Only
                        // this picker is passed the trailing true.
                        az.PrevDepartureAirport = ViewModel.ArrivalAirportObj;

                        var fromView = new AirportPickerTabbedPage(az, async selectedDepartureAirport =>
                         {
                             // A null selection leaves the view model untouched, but the modal is
                             // still popped.
                             if (selectedDepartureAirport != null)
                             {
                                 ViewModel.DepartureAirport = selectedDepartureAirport.AirportName;
                                 ViewModel.DepartureAirportObj = selectedDepartureAirport;
                                 BarBackgroundColor = Color.FromHex("517842");
                             }
                             await PageService.GetPageServiceInstance.OnPopModalAsync();
                         }, ViewModel.ArrivalAirportObj?.AirportCode, ViewModel.ArrivalAirportObj?.AirportName, true
                        );

                        await PageService.GetPageServiceInstance.OnPushModalAsync(fromView);
                    }
                };

                To.Focused += async (sender, e) =>
                {
                    if (e.IsFocused)
                    {
                        To.Unfocus();

                        IAZArrivalAirport az = new AZAirport();
                        az.SelectedDepartureAirport = null;
                        // This mirrors the departure side: the arrival picker receives the chosen
                        // departure airport as its previous value.
                        az.PrevArrivalAirport = ViewModel.DepartureAirportObj;

                        var toView = new AirportPickerTabbedPage(az, async selectedArrivalAirport =>
                         {
                             if (selectedArrivalAirport != null)
                             {
                                 ViewModel.ArrivalAirport = selectedArrivalAirport.AirportName;
                                 ViewModel.ArrivalAirportObj = selectedArrivalAirport;
                                 BarBackgroundColor = Color.FromHex("#2E7D32");
                             }
                             await PageService.GetPageServiceInstance.OnPopModalAsync();
                         }, ViewModel.DepartureAirportObj?.AirportCode, ViewModel.DepartureAirportObj?.AirportName);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(toView);
                    }
                };

                // The grid taps call Focus, which routes through the Focused handlers above, so
                // tapping the grid and tapping the entry open the same picker.
                TapGestureRecognizer fromTap = new TapGestureRecognizer();
                fromTap.Tapped += (s, e) =>
                {
                    From.Focus();
                };
                FromGrid.GestureRecognizers.Add(fromTap);

                TapGestureRecognizer toTap = new TapGestureRecognizer();
                toTap.Tapped += (s, e) =>
                {
                    To.Focus();
                };
                ToGrid.GestureRecognizers.Add(toTap);
            }
            catch (Exception ex)
            {
                // Because the error is swallowed, a failure partway through can leave some
                // handlers unattached.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
