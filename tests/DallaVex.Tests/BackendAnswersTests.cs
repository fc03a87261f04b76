/*
 * Drives the started app end to end through text commands and checks its screens against answers
 * worked out from Backend's own calls. Each test opens a StartedApp, sends steps such as tap,
 * type, alert, pick and back through Do, and searches the screen text that Do and Shown return.
 * Expected fares and flight numbers come from Backend.StartArea and Backend.Store for today's
 * date, so the asserts follow whatever those calls produce rather than fixed figures. Every test
 * calls BackHome in a finally block, which runs even when an assert fails; the check-in test also
 * removes the booking it added to the store there.
 */
using System;
using System.Linq;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// What the backend stand-in works out from the request, seen from the started app: Home's best
    /// fares in the cabin asked, the loyalty terms, lounges by airport and tier, check-in by ticket
    /// number and by frequent flyer number with its last name, the through flight's two legs in
    /// flight status, the seat map without a booking in the cabin asked and on its route only.
    /// </summary>
    public class BackendAnswersTests
    {
        /// <summary>Opens a flyout entry of the started app's menu (its section expanded when needed).</summary>
        static string FromMenu(AndroidHost.Host host, string section, string item)
        {
            Do(host, "tap Menu");
            // An entry that is not on screen yet sits in a collapsed section, so the section
            // header is tapped first; when the entry is already visible, the header is not
            // touched.
            if (!host.Screen.Shows(item))
                Do(host, "tap " + section);
            return Do(host, "tap " + item);
        }

        [Fact]
        public void From_the_start_Home_shows_the_best_economy_fares()
        {
            using (var app = new StartedApp())
            {
                // The app asks economy (cabinClass 1) for a round trip from Addis Ababa; a week holds the cheapest day.
                var total = Enumerable.Range(1, 7).Select(i => Backend.StartArea.DayFare("ADD", "BJR", "Economy", DateTime.Today.AddDays(i), true)).Min(f => f.Fare + f.Tax);
                // The cheapest fare plus tax is rounded up to a whole dollar and formatted with
                // group separators in the current culture, so a total of 1234.2 is expected as
                // "1,235 USD" on the card.
                Assert.Contains(string.Format("{0:n0} USD", Math.Ceiling(total)), Shown(app.Host, "Bahir Dar"));

                // A card's round-trip fare, its day booked from the Book tab, is the amount to pay.
                var host = app.Host;
                try
                {
                    // SkipWhile leaves the airport's own line at index 0, so ElementAt(2) is the
                    // second line below it, which holds the round-trip fare; for a line "  650
                    // USD" the trim and the replace leave "650".
                    var fare = Shown(host, "O. R. Tambo International").Split('\n').SkipWhile(l => !l.EndsWith("O. R. Tambo International")).ElementAt(2).Trim().Replace(" USD", "");
                    // Tapping the card lists months; the first line ending in the card's fare is
                    // taken, its first six characters are dropped, and the text before the first "
                    // | " is a month name and year in MMMM yyyy form.
                    var month = Do(host, "tap O. R. Tambo International").Split('\n').First(l => l.EndsWith("| USD " + fare)).Substring(6).Split(" | ")[0];
                    var days = Do(host, "tap " + month);
                    // The month screen lists days with a two-digit day number at characters 6 and
                    // 7 of the matching line; for "12" the day is the month's first day plus
                    // eleven.
                    var day = DateTime.ParseExact(month, "MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(int.Parse(days.Split('\n').First(l => l.EndsWith("| USD " + fare)).Substring(6, 2)) - 1);
                    Do(host, "tap USD " + fare, "tap Find flights");
                    // The outbound day and the day seven days later are each found on the results
                    // screen as a line containing "- ddd dd MMM", and the text between that "- "
                    // and the first " | " is what gets tapped to choose the flight.
                    foreach (var leg in new[] { day, day.AddDays(7) })
                        Do(host, "tap " + Shown(host, "- " + leg.ToString("ddd dd MMM")).Split('\n').First(l => l.Contains("- " + leg.ToString("ddd dd MMM"))).Split("- ")[1].Split(" | ")[0]);
                    Shown(host, "(PassengerDetailPage)");
                    Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Mekonnen", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
                    // Appending "\n" to the screen lets the fare match on its last line too, and
                    // the trailing "\n" in the expected text keeps a fare of 650 from matching a
                    // shown 6500.
                    Assert.Contains("  USD " + fare + "\n", Shown(host, "Master card") + "\n");
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_enrolment_lists_the_loyalty_terms()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Do(host, "tap Menu", "tap selroRiaLabel", "tap btnJoin");
                    var screen = Do(host, "tap TermsAndConditions");
                    Assert.Contains("(SelroRiaTermsAndConditions)", screen);
                    Assert.Contains("- DrareviaMile terms", screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_lounge_finder_answers_by_airport_and_tier()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // "Star Allince Lounge" is the menu entry's text as the app shows it, not a
                    // spelling to correct here.
                    FromMenu(host, "Services", "Star Allince Lounge");
                    // Frankfurt is chosen as the airport, the partner frequent flyer programme is
                    // picked from the list, and its status is answered in an alert with the lower
                    // tier first.
                    Do(host, "tap From", "tap Frankfurt am Main", "tap FilterOptional_StarAlliancePage", "tap etyFrequentFlyerProgram", "tap Lufthansa - Miles & More",
                        "tap FFPStatus_StarAlliancePage", "alert Frequent Traveller");
                    // A Star Silver member has no lounge; a Gold one the airport's own.
                    Assert.Contains("No lounge at Frankfurt am Main admits this class and tier.", Do(host, "tap SearchStarAllianceLoungeButton_StarAlliancePage"));
                    // Only the tier changes before the second search, so the airport and programme
                    // answers carry over from the first search.
                    var screen = Do(host, "tap FFPStatus_StarAlliancePage", "alert Senator", "tap SearchStarAllianceLoungeButton_StarAlliancePage");
                    Assert.Contains("(StarAlianceLoungeViewPage)", screen);
                    Assert.Contains("- Frankfurt Senator Lounge | LH", screen);
                    Assert.DoesNotContain("Cloud Nine Lounge", screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_check_in_finds_a_booking_by_ticket_number_and_a_frequent_flyer_number_only_with_its_last_name()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(1).AddHours(9);
                // A fresh PNR from Backend.Store keeps this booking from colliding with a seeded
                // one; departure is tomorrow at 09:00 and the booking is ticketed, so it is a
                // flight check-in can find.
                var b = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Email = "hana@example.com" };
                b.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 418, Departure = day, Arrival = day.AddHours(2) });
                b.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = "Lemma", TicketNumber = "0713141592653", FrequentFlyer = "ET271828182", DocumentNumber = "EP1234567" });
                // The booking is placed straight into the store's dictionary, and the finally
                // block removes it with TryRemove whether or not the asserts pass.
                Backend.Store.Bookings[b.Pnr] = b;
                try
                {
                    // The toggle switches the lookup to ticket number; "[2]" taps the second
                    // control labelled Check in, the first being the tab of that name.
                    var passengers = Do(host, "tap checkInButton", "tap Any flight", "tap btnToggleTicket", "type entryTicketNumber 0713141592653", "type entyLastName Lemma", "tap Check in [2]");
                    Assert.Contains("(CheckInPassengerListPage)", passengers);
                    Assert.Contains(b.Pnr + "    #lblPnr", passengers);
                    BackHome(host);

                    Do(host, "tap checkInButton", "tap Frequent flyer", "tap etyFrequentFlyerProgram", "pick DrareviaMile");
                    // The frequent flyer number is the added passenger's own, but with a different
                    // last name, so the lookup has to match both values and refuse this pair.
                    var other = Do(host, "tap Frequent flyer", "type etyFrequentFlyerNo ET271828182", "type etyLastName Girma", "tap Check in [2]");
                    Assert.Contains("No reservation found for these details.", other);
                }
                finally
                {
                    Backend.Store.Bookings.TryRemove(b.Pnr, out _);
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_flight_status_shows_the_through_flights_two_legs_by_number_and_route()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The first through flight from ADD to IAD today gives the flight number to
                    // search; its two legs share that number.
                    var no = Backend.Store.Through("ADD", "IAD", DateTime.Today)[0].FlightNumber;
                    FromMenu(host, "arrowflight", "Flight status");
                    Do(host, "type etrFlightNumber " + no, "tap Search");
                    Assert.Contains("1 Stop: FRA", Shown(host, "1 Stop: FRA"));
                    var legs = Do(host, "pick 1 Stop: FRA");
                    // Both legs carry the same ET number, one departing ADD and the other FRA,
                    // which is how the status screen shows the through flight as two rows.
                    Assert.Contains("ET" + no + " | ADD |", legs);
                    Assert.Contains("ET" + no + " | FRA |", legs);

                    // The route search lists the same connection as "1 Stops: FRA | ", worded
                    // differently from the number search's "1 Stop: FRA".
                    Do(host, "back", "back", "tap Route", "tap From", "tap Bole International", "tap To", "tap Washington Dulles International", "tap Search");
                    Assert.Contains("1 Stops: FRA | ", Shown(host, "1 Stops: FRA"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_seat_map_without_a_booking_takes_the_cabin_and_only_a_flight_of_the_route()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var day = DateTime.Today.AddDays(3);
                    // The through flight's number for the chosen day is asked first on ADD-NBO, a
                    // route it does not fly, so the seat map must refuse it.
                    var no = Backend.Store.Through("ADD", "IAD", day)[0].FlightNumber;
                    FromMenu(host, "arrowflight", "Check seat map");
                    var refused = Do(host, "tap DepartureAirportButton", "tap Bole International", "tap ArrivalAirportButton", "tap Jomo Kenyatta International", "tap DepartureDateButton",
                        "alert " + day.ToString("yyyy-MM-dd"), "type FlightNumberEntry " + no, "tap Business", "tap Check seats");
                    Assert.Contains($"Flight {no} does not fly ADD-NBO", refused);

                    // Dismissing the refusal keeps the other answers, so only the arrival changes
                    // to IAD; the last tap picks the leg arriving at Washington Dulles from the
                    // result.
                    Do(host, "alert OK", "tap ArrivalAirportButton", "tap Washington Dulles International", "tap Check seats", "tap Washington Dulles International");
                    var seats = Shown(host, "#1A");
                    Assert.Contains("#1A", seats);
                    // Business was chosen, so the map is expected to hold seat 1A and not 10A.
                    Assert.DoesNotContain("#10A", seats);

                    // Its first leg asked alone (ADD-FRA, as flight status shows it) has its seat map too.
                    Do(host, "back", "back", "tap ArrivalAirportButton", "tap Frankfurt am Main", "tap Check seats");
                    Assert.Contains("#1A", Shown(host, "#1A"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_held_booking_of_an_adult_a_child_and_an_infant_shows_each_types_fare_under_Price_details()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(21);
                try
                {
                    // Sets the passenger counts to one adult, one child and one infant before the
                    // search.
                    BookingFlowTests.Passengers(host, 1, 1, 1);
                    Do(host, "tap lblOneWay", "tap lblFromAirportName", "tap Bole International",
                        "tap lblToAirportName", "tap Jomo Kenyatta International", "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Find flights");
                    Shown(host, day.ToString("ddd dd MMM") + " 08:00");
                    Do(host, "tap " + day.ToString("ddd dd MMM") + " 08:00", "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567");
                    // Birth years make the three passengers adult, child and infant in the order
                    // the forms come; the infant's year is last year, so it stays under two
                    // whatever the day.
                    foreach (var (name, year) in new[] { ("Sara", 1990), ("Hana", 2018), ("Lulu", DateTime.Today.Year - 1) })
                        Do(host, "tap Female", "type etryFirstName " + name, "type etrLastName Abebe", "tap entryYear", "alert " + year, "tap entryMonth", "alert May", "tap entryDay", "alert 5", "tap Continue");
                    // The trip summary is read before payment, and back returns to the page whose
                    // Continue to payment button is tapped next.
                    var summary = Do(host, "tap Trip summary");
                    Do(host, "back", "tap Continue to payment");
                    Shown(host, "Master card");
                    // Book now pay later holds the booking without payment; its PNR is read from
                    // the app's global booking state to find the stored booking.
                    Do(host, "tap checkbox", "tap Select payment options", "tap Book now pay later", "tap Continue");
                    var b = Backend.Store.Bookings[DallaVex.Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR];
                    BackHome(host);
                    OpenTrip(host, b.Pnr, "Abebe");
                    var prices = Do(host, "tap Price details");
                    // A child pays three quarters of the adult's fare and taxes, an infant a tenth.
                    string Fare(double share) => string.Format("{0:n0} USD", Math.Round(b.Fare * share / 1.85, 2) + Math.Round(b.Tax * share / 1.85, 2));

                    // The summary total is rounded up and formatted with the invariant culture,
                    // unlike the per-type lines, which use the current culture.
                    Assert.Contains("FLIGHTS: " + Math.Ceiling(b.Total).ToString("n0", System.Globalization.CultureInfo.InvariantCulture) + " USD", summary);
                    Assert.Contains("- Adult (x1) | " + Fare(1), prices);
                    Assert.Contains("- Child (x1) | " + Fare(0.75), prices);
                    Assert.Contains("- Infant (x1) | " + Fare(0.1), prices);
                }
                finally
                {
                    BackHome(host);
                    // Sets the counts back to one adult and no child, so later tests start from a
                    // single passenger.
                    BookingFlowTests.Passengers(host, 1, 0);
                    BackHome(host);
                }
            }
        }
    }
}
