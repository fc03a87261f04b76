/*
 * Builds a navigation page whose root content page lists the selected route, the flight times and
 * one line per price breakdown. It reads the shared flight details once in the constructor, so
 * later changes to them do not show.
 */
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The trip chosen so far in the booking flow: the selected flights and the price lines of
    /// SelectedFullFlightDetails (or the breakdown passed in).
    /// </summary>
    public class TripSummaryPage : NavigationPage
    {
        public TripSummaryPage(bool isFromBookingFlow, List<ProductBreakdown> productBreakdowns)
            : base(new ContentPage())
        {
            // RootPage is the ContentPage handed to the base constructor.
            var page = (ContentPage)RootPage;
            page.Title = DallaVex.Shared.Resources.ResourceManager.GetString("TripSummary", DallaVex.Shared.Resources.Culture);
            var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
            var lines = new StackLayout();
            // A multi-city search sets its legs' airports, not the trip's two.
            lines.Children.Add(new Label { Text = details.TripType == TripType.MultiCities ? string.Join(", ", details.MultiCitySegments.Select(s => s.DepartureAirport?.AirportCode + " - " + s.ArrivalAirport?.AirportCode))
                : details.DepartureAirport?.AirportCode + " - " + details.ArrivalAirport?.AirportCode });
            // Each flight shows its full departure date and time, but only the arrival time.
            foreach (var flight in details.SelectedFlightList ?? new List<BrandedResultsItineraryPart>())
            {
                lines.Children.Add(new Label { Text = flight.departure.ToString("ddd dd MMM yyyy HH:mm") + " - " + flight.arrival.ToString("HH:mm") });
            }
            // The argument wins whenever it is not null. An empty list passed in shows no price
            // lines and does not fall back to the shared breakdowns.
            foreach (var breakdown in productBreakdowns ?? details.ProductBreakdowns ?? new List<ProductBreakdown>())
            {
                var amount = breakdown.total?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                // Same rounding as elsewhere: 99.1 shows as "100", followed by the currency, which
                // is empty when there is no amount.
                lines.Children.Add(new Label { Text = breakdown.label + ": " + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling(amount?.amount ?? 0)) + " " + amount?.currency });
            }
            page.Content = new ScrollView { Content = lines };
        }
    }
}
