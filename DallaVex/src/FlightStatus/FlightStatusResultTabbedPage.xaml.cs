/*
 * Builds three result tabs (yesterday, today, tomorrow) from either a route search result or a
 * flight-number search result, and opens on the middle one.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Flight status results in three tabs, yesterday, today and tomorrow, from a search by route
    /// (route result and the searched airports) or by flight number (bulk result); today's tab
    /// opens first.
    /// </summary>
    public partial class FlightStatusResultTabbedPage : TabbedPage
    {
        public FlightStatusResultTabbedPage(Airport departureAirport, Airport arrivalAirport, FinalFlightStatusByRouteResponse routeResult, BulkFlightStatusResponse flightNumberResult, string flightNumber)
        {
            InitializeComponent();
            BarBackgroundColor = Color.White;

            // A non-null routeResult selects route mode. Otherwise flight-number mode is used even
            // when flightNumberResult is also null, and each tab then receives null through the
            // null-conditional access.
            if (routeResult != null)
            {
                Title = string.Format("{0} - {1}", departureAirport?.AirportCode, arrivalAirport?.AirportCode);
                // The arrival airport code is passed to every tab as the destination only in route
                // mode; flight-number tabs use the one-argument constructors.
                var destination = arrivalAirport?.AirportCode;
                Children.Add(new FlightStatusResultYesterday(routeResult.YesterdayFlightStatusResponse, destination) { Title = Shared.Resources.Yesterday });
                Children.Add(new FlightStatusResultToday(routeResult.TodayFlightStatusResponse, destination) { Title = Shared.Resources.Today });
                // "Tomorrow" is looked up by key, and the literal English word is used when the
                // resource has no entry for the current culture.
                Children.Add(new FlightStatusResultTomorrow(routeResult.TomorrowFlightStatusResponse, destination) { Title = Shared.Resources.ResourceManager.GetString("Tomorrow", Shared.Resources.Culture) ?? "Tomorrow" });
            }
            else
            {
                Title = flightNumber;
                Children.Add(new FlightStatusResultYesterday(flightNumberResult?.YesterdayFlightStatusResponse) { Title = Shared.Resources.Yesterday });
                Children.Add(new FlightStatusResultToday(flightNumberResult?.TodayFlightStatusResponse) { Title = Shared.Resources.Today });
                Children.Add(new FlightStatusResultTomorrow(flightNumberResult?.TomorrowFlightStatusResponse) { Title = Shared.Resources.ResourceManager.GetString("Tomorrow", Shared.Resources.Culture) ?? "Tomorrow" });
            }
            // Index 1 is the Today tab only because it is added second in both branches;
            // reordering the Add calls changes which tab opens.
            CurrentPage = Children[1];
        }
    }
}
