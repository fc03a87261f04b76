/*
 * Drives the started app through scripted taps, typing and alerts, and checks the text of each
 * resulting screen. Do passes actions to ManageTripTests.Do, and OpenPaymentPage is the shared
 * path from the Book tab through flight choice and passenger details to the payment page. Expected
 * amounts are recomputed from the booking state held in BookingGlobalVariables or the backend
 * store, rounded up and formatted like the screen, then matched as the end of a line. Each test
 * disposes its StartedApp and, in finally, returns home and resets any state it changed in
 * Settings or the backend store, so later tests start from the same state.
 */
using System;
using System.Globalization;
using DallaVex.Booking;
using DallaVex.Shared;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// From the started app: the amount to pay on the payment and card pages, the fare rules link,
    /// the held booking's confirmation, Home's carousel cards and Show more, the fare filter's
    /// class, and feedback's and the travel bank's messages.
    /// </summary>
    public class PaymentPageTests
    {
        /// <summary>
        /// Every action goes through ManageTripTests.Do, so both test classes share one driver; the
        /// result is the screen text after the last action.
        /// </summary>
        static string Do(AndroidHost.Host host, params string[] actions) => ManageTripTests.Do(host, actions);

        /// <summary>ADD-NBO from the Book tab (a round trip when returnDay is given; multiCity: ADD-NBO then NBO-ADD on returnDay, searched from the Book tab's Multi-city), the first flight of each day, one passenger, to the payment page.</summary>
        internal static string OpenPaymentPage(AndroidHost.Host host, DateTime day, DateTime? returnDay = null, bool multiCity = false)
        {
            // The multi-city path fills the first leg, adds flight rows, then fills the second leg
            // with the airports swapped and returnDay as its date, so returnDay must be set when
            // multiCity is true or that date alert gets no date.
            if (multiCity)
                Do(host, "tap Book", "tap Multi-city", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International", "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"),
                    "tap Add another flight", "tap Add another flight", "tap departureAirportLabel", "tap Jomo Kenyatta International", "tap arrivalAirportLabel", "tap Bole International",
                    "tap departureDateLabel", "alert " + returnDay?.ToString("yyyy-MM-dd"), "tap Continue");
            else
                Do(host, "tap Book", returnDay == null ? "tap lblOneWay" : "tap lblRoundTrip", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International",
                    "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd") + returnDay?.ToString(" yyyy-MM-dd"), "tap Find flights");
            // One pass per leg: a one-way trip picks from one list, and a round or multi-city trip
            // picks from two lists in date order.
            foreach (var leg in returnDay == null ? new[] { day } : new[] { day, returnDay.Value })
            {
                // Waits until a row starting with "- " and the day in ddd dd MMM form appears
                // before tapping it; the day text uses the current culture, like the screen.
                ManageTripTests.Shown(host, "- " + leg.ToString("ddd dd MMM"));
                Do(host, "tap " + leg.ToString("ddd dd MMM"));
            }
            // Fills one passenger's required fields, then taps Continue and Continue to payment.
            Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Mekonnen", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
            // Master card is one of the payment options, so waiting for it means the payment page
            // has loaded.
            return ManageTripTests.Shown(host, "Master card");
        }

        /// <summary>
        /// Reads the first amount of the first alternative of the selected trip's TotalPrice,
        /// rounds it up and formats it with invariant group separators: 1234.2 gives "USD 1,235".
        /// It reads the global selection, so call it only after OpenPaymentPage.
        /// </summary>
        static string Total() => "USD " + Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount).ToString("n0", CultureInfo.InvariantCulture);

        [Fact]
        public void From_the_start_the_payment_and_card_pages_show_the_amount_to_pay_and_the_fare_rules_link_opens_its_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var payment = OpenPaymentPage(host, DateTime.Today.AddDays(22));
                    var total = Total();
                    var fareRules = Do(host, "tap Fare rules");
                    // "back" returns from the fare rules to the payment page before Visa is chosen
                    // and the control shown as [ ] is ticked.
                    var card = Do(host, "back", "tap Visa", "tap [ ]", "tap Continue");

                    Assert.Contains("(PaymentPage)", payment);
                    // The two leading spaces and the trailing newline anchor the amount as a whole
                    // line end, so "USD 1,235" cannot match inside "USD 11,235" or "USD 1,2350".
                    // Adding "\n" to the screen lets the last line match too.
                    Assert.Contains("  " + total + "\n", payment + "\n");
                    Assert.Contains("(SelectedBookingFareRulePage)", fareRules);
                    Assert.Contains("ADD-NBO", fareRules);
                    Assert.Contains("(PaymentDetailPage)", card);
                    Assert.Contains("  " + total + "\n", card + "\n");
                }
                finally
                {
                    // In finally, so a failed assertion does not leave the app on a deep page for
                    // the next test.
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_round_trips_payment_page_shows_the_total_of_both_flights()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var payment = OpenPaymentPage(host, DateTime.Today.AddDays(23), DateTime.Today.AddDays(27));

                    // Two selected flights show that both legs were picked, so Total covers the
                    // whole trip.
                    Assert.Equal(2, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count);
                    Assert.Contains("  " + Total() + "\n", payment + "\n");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_multi_city_trips_payment_page_shows_the_total_of_every_leg()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(26);
                try
                {
                    // The second leg flies three days after the first.
                    var payment = OpenPaymentPage(host, day, day.AddDays(3), multiCity: true);

                    Assert.Equal(2, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count);
                    Assert.Contains("  " + Total() + "\n", payment + "\n");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_held_booking_shows_its_time_to_ticket_and_continues_to_its_payment_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    OpenPaymentPage(host, DateTime.Today.AddDays(24));
                    // Choosing Book now pay later holds the booking instead of paying, and
                    // Continue leads to its confirmation page.
                    var held = Do(host, "tap [ ]", "tap Select payment options", "tap Book now pay later", "tap Continue");
                    Do(host, "tap Continue to payment");
                    var payment = ManageTripTests.Shown(host, "Master card");

                    Assert.Contains("(TicketConfirmationPage)", held);
                    // Only the wording is fixed; the days, hours and minutes left may be any
                    // digits.
                    Assert.Matches(@"Dear Sara, your booking is on hold\. Please complete the payment within \d+ days \d+ hours \d+ minutes to have it ticketed\.", held);
                    Assert.Contains("(PaymentPage)", payment);
                    // No toast on the payment page means that continuing from the hold raised no
                    // message.
                    Assert.DoesNotContain("<toast>", payment);
                    Assert.Contains("  " + Total() + "\n", payment + "\n");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Homes_carousel_cards_and_a_Show_more_destination_open_their_pages()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var checkIn = Do(host, "tap Check in online");
                    var join = Do(host, "back", "tap Join DrareviaMile");
                    ManageTripTests.BackHome(host);
                    // Waits for the Heathrow card before Show More is tapped.
                    ManageTripTests.Shown(host, "Heathrow");
                    var months = Do(host, "tap Show More", "tap Heathrow");

                    // \w* accepts any page whose name starts with CheckIn and ends with
                    // FlightPage.
                    Assert.Matches(@"\(CheckIn\w*FlightPage\)", checkIn);
                    Assert.Contains("(LoginPage)", join);
                    Assert.Contains("== Heathrow (CheapestFaresInMonthPage) ==", months);
                    // The month list must start with the month and year holding tomorrow, written
                    // with invariant month names.
                    Assert.Contains(DateTime.Today.AddDays(1).ToString("MMMM yyyy", CultureInfo.InvariantCulture) + " | USD ", months);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        /// <summary>
        /// Takes the digits and commas after "- Heathrow | USD " and parses them with thousands
        /// allowed, so "1,500" gives 1500. If no line matches, the group is empty and Parse throws.
        /// </summary>
        static double Heathrow(string screen) => double.Parse(System.Text.RegularExpressions.Regex.Match(screen, @"- Heathrow \| USD ([\d,]+)").Groups[1].Value, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

        [Fact]
        public void From_the_start_the_fare_filters_Economy_gives_economy_fares_after_Business()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Business is chosen first, so that switching back to Economy afterwards is
                    // the step under test.
                    var business = Do(host, "tap Change default airport", "tap Business", "tap Done", "tap Show More");
                    var economy = Do(host, "back", "tap Change default airport", "tap Economy", "tap Done", "tap Show More");

                    // "1" is the value the setting holds once Economy is chosen.
                    Assert.Equal("1", Settings.Current.ChooseFlightClass);
                    // The stand-in's business fare is three times the economy one.
                    Assert.True(Heathrow(business) > 2 * Heathrow(economy), business + "\n-----\n" + economy);
                }
                finally
                {
                    // Restores that value even when a tap failed midway, because Settings.Current
                    // outlives this app.
                    Settings.Current.ChooseFlightClass = "1";
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_travel_banks_empty_login_shows_its_messages()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Login is tapped with both fields left blank.
                    var travelBank = Do(host, "tap Menu", "tap Travel bank", "tap Login");

                    Assert.Contains(Resources.UsernameIsRequired, travelBank);
                    Assert.Contains(Resources.PasswordIsRequired, travelBank);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_two_priced_seats_changed_on_BEKELE_show_their_price_on_the_payment_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    ManageTripTests.OpenTrip(host, "BEKELE", "Bekele");
                    Do(host, "tap Change seat");
                    // For each pair of passenger and seat, it picks the passenger in the seat map
                    // list, waits for the seat, taps it and confirms the Select alert.
                    foreach (var (name, seat) in new[] { ("Abebe", "11C"), ("Sara", "11D") })
                    {
                        Do(host, "pick PassengerSeatMapListView " + name);
                        ManageTripTests.Shown(host, "#" + seat);
                        Do(host, "tap " + seat, "alert " + Resources.Select);
                    }
                    Do(host, "tap Continue to payment");

                    // USD 50 is the expected sum for the two seats.
                    Assert.Contains("  USD 50\n", ManageTripTests.Shown(host, "USD 50") + "\n");
                }
                finally
                {
                    // Clears the seats left waiting for payment on the shared stored booking, so
                    // other tests see it unchanged.
                    Backend.Store.Bookings["BEKELE"].SeatsToPay.Clear();
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_exchanges_payment_page_shows_the_difference_to_pay()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Backend.Store.Bookings["BEKELE"];
                var day = DateTime.Today.AddDays(26);
                try
                {
                    ManageTripTests.OpenTrip(host, "BEKELE", "Bekele");
                    Do(host, "tap btnChangeBooking", "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Business");
                    // The restriction page appears only sometimes; when it does, its toggle and
                    // continue button are tapped to reach the flight list.
                    if (Do(host, "tap Find flights").Contains("(TravelRestrictionPage)"))
                        Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    Do(host, "pick list " + day.ToString("ddd dd MMM"));
                    // The amount due is the exchange total minus the booking total, rounded up:
                    // 820.4 − 500 = 320.4 gives "USD 321". It is computed after a flight is
                    // picked, when booking.Exchange has been set.
                    var due = "USD " + Math.Ceiling(booking.Exchange.Total - booking.Total).ToString("n0", CultureInfo.InvariantCulture);

                    Assert.Contains("  " + due + "\n", ManageTripTests.Shown(host, due) + "\n");
                    var card = Do(host, "tap Visa", "tap [ ]", "tap Continue");
                    Assert.Contains("(PaymentDetailPage)", card);
                    Assert.Contains("  " + due + "\n", card + "\n");
                }
                finally
                {
                    // Clearing the exchange returns the stored booking to its first state for
                    // other tests.
                    booking.Exchange = null;
                    ManageTripTests.BackHome(host);
                }
            }
        }
    }
}
