/*
 * Builds the flight status tab container. It sets a FlightStatusViewModel as the binding context,
 * creates the flight-number, route and tracking pages with localized titles, and adds them as
 * tabs. For right-to-left languages the tab order is reversed and the flight-number tab, now last,
 * is selected, so it still sits first in reading order. Any failure is logged rather than thrown,
 * which can leave the container partly built.
 */
namespace DallaVex.FlightStatus
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Flight status page
    /// </summary>
    public partial class FlightStatus : TabbedPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlightStatus"/> class.
        /// </summary>
        public FlightStatus()
        {
            try
            {
                this.InitializeComponent();
                this.BindingContext = new FlightStatusViewModel();
                FlightStatusByFlightNumber FlightStatusFlightNumberPageContent = new FlightStatusByFlightNumber
                {
                    Title = DallaVex.Shared.Resources.FlightNumber
                };

                FlightStatusByRoute FlightStatusRoutePageContent = new FlightStatusByRoute
                {
                    Title = DallaVex.Shared.Resources.Route
                };

                FlightStatusTrackingPage FlightStatusTrackingPageContent = new FlightStatusTrackingPage();
                // Only this second, titled instance is added as a tab.
                FlightStatusTrackingPageContent = new FlightStatusTrackingPage
                {
                    Title = DallaVex.Shared.Resources.TrackingFlight
                };

                // A null Settings.Current gives null here, so the left-to-right order is used.
                if (Shared.Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(Shared.LanguageFlowDirction), Shared.LanguageFlowDirction.RightToLeft))
                {
                    this.Children.Add(FlightStatusTrackingPageContent);
                    this.Children.Add(FlightStatusRoutePageContent);
                    this.Children.Add(FlightStatusFlightNumberPageContent);
                    // In the reversed order, index 2 is the flight-number page.
                    this.CurrentPage = this.Children[2];
                }
                else
                {
                    this.Children.Add(FlightStatusFlightNumberPageContent);
                    this.Children.Add(FlightStatusRoutePageContent);
                    this.Children.Add(FlightStatusTrackingPageContent);
                    this.CurrentPage = this.Children[0];
                }

                // On iOS the container sets its own icon and a white selected-tab colour.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    this.IconImageSource = "flight_status.png";
                    this.SelectedTabColor = Color.White;
                }
            }
            catch (Exception ex)
            {
               Shared.Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
