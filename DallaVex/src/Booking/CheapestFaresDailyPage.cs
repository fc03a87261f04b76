/*
 * Lists the days of a month with each day's cheapest fare. A tap opens a flight booking search
 * from the given departure airport code to that day's destination. The tapped day's date text is
 * split on commas and parsed with the invariant culture. The first date is the departure; the
 * second, if present, is the return. Missing dates show a null-value message instead. A parse
 * failure is logged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The days of one month's cheapest fares; a day opens the booking search for that route and
    /// date (DepartureAndArrivalDate: the departure date, or departure and return joined by a comma).
    /// </summary>
    public class CheapestFaresDailyPage : ContentPage
    {
        public CheapestFaresDailyPage(List<CheapestFareDaily> dailyList, string destinationAirport, string departureAirport, string departureAirportCode)
        {
            Title = destinationAirport;
            var list = new ListView { HasUnevenRows = true, ItemsSource = dailyList };
            list.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "DepartureDateLong");
                cell.SetBinding(TextCell.DetailProperty, "FormatedLowestFare");
                return cell;
            });
            list.ItemTapped += async (s, e) =>
            {
                try
                {
                    // Removes the highlight left by the tap so the row looks unselected when the
                    // user comes back.
                    list.SelectedItem = null;
                    var day = e.Item as CheapestFareDaily;
                    // DepartureAndArrivalDate is used when set, otherwise DepartureDate. Two
                    // comma-separated dates give a departure and a return. A malformed part makes
                    // DateTime.Parse throw into the catch.
                    var dates = (day?.DepartureAndArrivalDate ?? day?.DepartureDate)?.Split(',')
                        .Select(d => DateTime.Parse(d.Trim(), CultureInfo.InvariantCulture)).ToList();
                    if (dates == null || dates.Count == 0)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                    // With a single date, the return defaults to a week later; for example,
                    // departing on the 10th gives a return on the 17th.
                    var returnDate = dates.Count > 1 ? dates[1] : dates[0].AddDays(7);
                    // The destination comes from the tapped day, while the origin is the airport
                    // code passed to the page, not its display name.
                    await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage(day.Destination, departureAirportCode, dates[0], returnDate));
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + ".ItemTapped");
                }
            };
            Content = new StackLayout { Children = { new Label { Text = departureAirport + " - " + destinationAirport }, list } };
        }
    }
}
