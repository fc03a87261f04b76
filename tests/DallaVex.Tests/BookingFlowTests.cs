/*
 * Drives the started app through booking with scripted screen actions ("tap", "type", "alert",
 * "back") passed to Do and Shown. It then checks both the rendered screen text and the backend
 * booking found through the session cookie. Search, RoundTrip and Passengers chain the steps
 * several tests share: Search and RoundTrip start from Home and leave the app on the flight list
 * or the passengers' page. Each test runs inside its own StartedApp. Its finally block returns to
 * Home and restores what it changed (passenger counts, the payments flag), so the next test starts
 * from Home with one adult.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DallaVex.Booking;
using DallaVex.Shared;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Booking from the started app as the user chooses it: passengers from the Book tab's popup,
    /// a fare of the flight list, a recent search run again, the passenger form's messages, titles
    /// and kept profiles, the upsell's upgrade, and a round trip's confirmation, held or paid.
    /// </summary>
    public class BookingFlowTests
    {
        /// <summary>
        /// Matches the Book tab's passenger label whatever its counts, singular or plural, e.g. "1
        /// Adult, 0 Child, 0 Infant" or "2 Adults, 1 Child, 0 Infant". Tapping the matched text
        /// opens the popup without the caller knowing the current counts.
        /// </summary>
        static readonly Regex PassengerText = new Regex(@"\d+ Adults?, \d+ Child(ren)?, \d+ Infants?");

        /// <summary>From Home: the Book tab, the trip, the airports and dates picked, Find flights; returns the flight list.</summary>
        static string Search(AndroidHost.Host host, string to, DateTime day, DateTime? returnDay = null)
        {
            // The departure is always Bole International. For a one-way search,
            // returnDay?.ToString yields null, which concatenation treats as empty, so the alert
            // carries one date. With a return day it carries two dates in "yyyy-MM-dd yyyy-MM-dd"
            // form.
            Do(host, "tap Book", returnDay == null ? "tap lblOneWay" : "tap lblRoundTrip", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap " + to,
                "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd") + returnDay?.ToString(" yyyy-MM-dd"));
            // The restriction page appears only for some routes; when it does, agreeing and
            // continuing is what reaches the flight list.
            if (Do(host, "tap Find flights").Contains("(TravelRestrictionPage)"))
                Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
            // "| Business | " occurs only in a flight row's fare columns, so the screen returned
            // is a list that already holds flights.
            return Shown(host, "| Business | ");
        }

        /// <summary>From Home: a round trip searched, each leg's first Economy fare taken and one passenger entered; ends on the passengers' page.</summary>
        static void RoundTrip(AndroidHost.Host host, string to, DateTime day, DateTime returnDay)
        {
            // The return date makes Search pick the round trip, so the first Economy tap below
            // books the outbound leg.
            Search(host, to, day, returnDay);
            Do(host, "tap Economy");
            // Waiting for the return day's rows keeps the second Economy tap from landing on the
            // outbound list still on screen.
            Shown(host, "- " + returnDay.ToString("ddd dd MMM"));
            Do(host, "tap Economy");
            // The form's fields must be on screen before the typing that follows.
            Shown(host, "(PassengerDetailPage)");
            // One adult with birth date and contact details; Continue leaves the app on the
            // passengers' page for the caller.
            Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue");
        }

        /// <summary>The passengers of the Book tab set in its popup, from whatever it shows.</summary>
        internal static string Passengers(AndroidHost.Host host, int adults, int children, int infants = 0)
        {
            // The current label is read from the Book tab first, since it changes with every count
            // set.
            var book = Do(host, "tap Book");
            // Returns the screen after Done, which shows the new label; infants default to zero.
            return Do(host, "tap " + PassengerText.Match(book).Value, "type adultStepper " + adults, "type childStepper " + children, "type infantStepper " + infants, "tap Done");
        }

        /// <summary>
        /// Single throws unless exactly one cookie has the session key, so this works only after a
        /// search has created the session; its value indexes the backend's stored sessions.
        /// </summary>
        static Backend.Booking Session() => Backend.Store.Sessions[SabreCookieGlobalVariables.SabreCookies.Single(c => c.Key == Backend.Sabre.SessionKey).Value];

        [Fact]
        public void From_the_start_two_adults_and_a_child_on_a_chosen_Business_fare_are_booked_and_priced_for_three()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(6);
                try
                {
                    // The phone's back closes the popup and keeps the passengers as they were.
                    var book = Do(host, "tap Book");
                    // Tapping adultStepper without typing a count opens the popup and touches a
                    // stepper, so the back press that follows has something it could wrongly keep.
                    var opened = Do(host, "tap " + PassengerText.Match(book).Value, "tap adultStepper");
                    var closed = Do(host, "back");
                    var chosen = Passengers(host, 2, 1);
                    var flights = Search(host, "Jomo Kenyatta International", day);
                    Do(host, "tap Business");
                    Shown(host, "(PassengerDetailPage)");
                    // Email and phone are entered once, before the per-passenger forms, and are
                    // not typed again for later passengers.
                    Do(host, "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567");
                    // Select is lazy, so ToList is what runs the two adults' Do calls, in order.
                    // Each Continue saves one passenger, and the screen it returns asks for the
                    // next one.
                    var forms = new[] { ("Male", "Sara", "1990"), ("Male", "Abel", "1985") }.Select(p => Do(host, "tap " + p.Item1, "type etryFirstName " + p.Item2,
                        "type etrLastName Bekele", "tap entryYear", "alert " + p.Item3, "tap entryMonth", "alert May", "tap entryDay", "alert 5", "tap Continue")).ToList();
                    // The child's form is sent without a birth date to get the field's message.
                    var undated = Do(host, "tap Female", "type etryFirstName Hana", "type etrLastName Bekele", "tap Continue");
                    // Completing the date on the same form and continuing saves the child; this
                    // screen is forms[2].
                    forms.Add(Do(host, "tap entryYear", "alert 2018", "tap entryMonth", "alert May", "tap entryDay", "alert 5", "tap Continue"));
                    var summary = Do(host, "tap Trip summary");
                    // The summary is a page of its own; back returns to the passengers' page,
                    // where Continue to payment is offered.
                    Do(host, "back", "tap Continue to payment");
                    var payment = Shown(host, "(PaymentPage)");

                    Assert.Contains("-- popup  (PassengerTypeSelectionPopupPage) --", opened);
                    Assert.DoesNotContain("popup", closed);
                    // The infant count shows in the singular even at zero.
                    Assert.Contains("2 Adults, 1 Child, 0 Infant", chosen);
                    // Each flight offers its fares with their prices; the one tapped is booked.
                    Assert.Matches(@"- \w{3} \d\d \w{3} \d\d:\d\d \| \d\d:\d\d \| Economy \| [\d,]+ \| USD \| Business \| [\d,]+ \| USD", flights);
                    // After the first adult is saved the form asks for the second adult, and after
                    // the second it asks for the child.
                    Assert.Contains("<toast> " + Resources.PleaseFillAdultInformation, forms[0]);
                    Assert.Contains("<toast> " + Resources.PleaseFillChildInformation, forms[1]);
                    // The child's names alone are not enough: the form says the birth date is missing.
                    Assert.Contains("entry #entryYear [Year]: \n  " + Resources.DateOfBirthIsRequired, undated);
                    Assert.Contains("- Child | Bekele/Hana", forms[2]);
                    Assert.Contains("(PaymentPage)", payment);
                    var session = Session();
                    Assert.Equal(new[] { "ADT", "ADT", "CHD" }, session.Passengers.Select(p => p.Type));
                    Assert.Equal("Business", Assert.Single(session.Segments).Cabin);
                    // Split on " | ", a flight row reads time, time, "Economy", price, "USD",
                    // "Business", price, so index 6 is the first flight's Business price.
                    var business = flights.Split('\n').First(l => l.StartsWith("    - ")).Split(" | ")[6];
                    // The listed price covers all three passengers. The total is rounded up and
                    // grouped with the invariant culture, e.g. 1234.2 becomes "1,235".
                    Assert.Equal(business, Math.Ceiling(session.Total).ToString("n0", System.Globalization.CultureInfo.InvariantCulture));
                    Assert.Contains("FLIGHTS: " + Math.Ceiling(session.Total).ToString("n0", System.Globalization.CultureInfo.InvariantCulture) + " USD", summary);
                }
                finally
                {
                    // Passengers ends on the Book tab, so BackHome runs both before and after it;
                    // one adult, no child is the count the other tests expect.
                    BackHome(host);
                    Passengers(host, 1, 0);
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_recent_search_fills_the_Book_tab_again_and_runs()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(8);
                try
                {
                    Search(host, "Dubai International", day);
                    BackHome(host);
                    // A different destination is picked first, so taking the recent search must
                    // visibly put Dubai back.
                    Do(host, "tap Book", "tap lblToAirportName", "tap Jomo Kenyatta International");
                    var list = Do(host, "tap Recent");
                    // The recent row is tapped by its arrival code.
                    Do(host, "tap DXB");
                    var filled = Shown(host, "Dubai International    #lblToAirportName");
                    // Same restriction step as in Search, since this search is run from the filled
                    // Book tab rather than by Search.
                    if (Do(host, "tap Find flights").Contains("(TravelRestrictionPage)"))
                        Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    var flights = Shown(host, day.ToString("ddd dd MMM") + " ");
                    // The same trip on the same day of a later month is a search of its own, kept beside the first.
                    var later = Enumerable.Range(1, 12).Select(m => day.AddMonths(m)).First(d => d.Day == day.Day);
                    BackHome(host);
                    Search(host, "Dubai International", later);
                    BackHome(host);
                    // Both searches go from ADD to DXB, so the list must keep them apart by date.
                    var both = Do(host, "tap Book", "tap Recent");

                    // A recent row reads departure code, arrival code, then the date in "ddd, dd
                    // MMM" form.
                    Assert.Contains("- ADD | DXB | " + day.ToString("ddd, dd MMM"), list);
                    Assert.Contains("(FlightBookingPage)", filled);
                    Assert.Contains("Bole International    #lblFromAirportName", filled);
                    Assert.Contains("Dubai International    #lblToAirportName", filled);
                    Assert.Contains(day.ToString("ddd, dd MMM yyyy") + "    #lblDepartureDate", filled);
                    Assert.Contains("(FlightAvailabilityPage)", flights);
                    Assert.Contains("button: Business", flights);
                    Assert.Contains("- ADD | DXB | " + later.ToString("ddd, dd MMM"), both);
                    Assert.Contains("- ADD | DXB | " + day.ToString("ddd, dd MMM"), both);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_passenger_form_shows_its_messages_takes_a_title_and_offers_a_remembered_profile()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(10);
                try
                {
                    Search(host, "Jomo Kenyatta International", day);
                    Do(host, "tap Economy");
                    Shown(host, "(PassengerDetailPage)");
                    // No name is entered and the email has no domain, so one Continue brings out
                    // both fields' messages.
                    var refused = Do(host, "tap Male", "type etyEmail sara@", "tap Continue");
                    // The title picker is opened by its entry and Mrs is chosen from its options.
                    var titled = Do(host, "tap entTitle", "tap lblMRS");
                    Do(host, "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567");
                    // The screen shows the toggle's tick under its label once tapped.
                    var remembered = Do(host, "tap Remember profile");
                    // Continue then leaves the form, showing the passenger info page.
                    var next = Do(host, "tap Continue");
                    // Next time, the kept profile is offered and fills the form.
                    BackHome(host);
                    Search(host, "Jomo Kenyatta International", day);
                    Do(host, "tap Economy");
                    // The offer appears on the passenger form of the next booking.
                    var offered = Shown(host, "Select from existing profile");
                    var profiles = Do(host, "tap Select from existing profile");
                    // Profiles are listed by name and email and picked by tapping the surname.
                    var filled = Do(host, "tap Bekele");
                    // The birth date changed and the profile remembered again: next time it fills the new date.
                    Do(host, "tap entryYear", "alert 1985", "tap entryMonth", "alert March", "tap entryDay", "alert 10", "tap Remember profile", "tap Continue");
                    BackHome(host);
                    Search(host, "Jomo Kenyatta International", day);
                    Do(host, "tap Economy");
                    Shown(host, "Select from existing profile");
                    // A third booking checks which birth date the kept profile now fills.
                    var changed = Do(host, "tap Select from existing profile", "tap Bekele");

                    Assert.Contains("entry #etryFirstName [First name]: \n  " + Resources.FirstNameIsRequired, refused);
                    Assert.Contains("entry #etyEmail [Email]: sara@\n  " + Resources.PleaseProvideAValidEmailAddress, refused);
                    Assert.Contains("(PassengerDetailPage)", refused);
                    Assert.Contains("entry #entTitle [Title]: Mrs", titled);
                    Assert.Contains("Remember profile\n  ✓", remembered);
                    Assert.Contains("(PassengerInfoPage)", next);
                    Assert.Contains("Select from existing profile", offered);
                    Assert.Contains("- Sara | Bekele | sara@example.com", profiles);
                    Assert.Contains("entry #etryFirstName [First name]: Sara", filled);
                    Assert.Contains("entry #entTitle [Title]: Mrs", filled);
                    // The first reuse fills the date first remembered; only the later run sees
                    // 1985.
                    Assert.Contains("entry #entryYear [Year]: 1990", filled);
                    // The date fields are listed day, month, year on this screen.
                    Assert.Contains("entry #entryDay [Day]: 10\n  entry #entryMonth [Month]: March\n  entry #entryYear [Year]: 1985", changed);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_upsell_upgrade_of_a_round_trip_is_taken()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(12);
                try
                {
                    // The return is four days after the outbound, to NBO and back.
                    RoundTrip(host, "Jomo Kenyatta International", day, day.AddDays(4));
                    // The price before the upgrade, taken from the summary, is the base the
                    // payment total is compared with.
                    var summary = Do(host, "tap Trip summary");
                    var extras = Do(host, "back", "tap Extras");
                    // The first Upgrade, on the extras page, opens the offer's page; the second,
                    // on that page, takes it.
                    var upsell = Do(host, "tap Upgrade");
                    var upgraded = Do(host, "tap Upgrade");
                    var payment = Do(host, "tap Continue");

                    // The upgrade offered is for the return leg, NBO to ADD.
                    Assert.Contains("Upgrade NBO-ADD to Business", extras);
                    Assert.Contains("(UpsellInformationPage)", upsell);
                    Assert.Contains("(ExtraServicesAllInOnePage)", upgraded);
                    Assert.Contains("<toast> " + Resources.ClassUpgradedSuccessfully, upgraded);
                    Assert.DoesNotContain("<dialog>", upgraded);
                    // Only the return segment changes cabin.
                    Assert.Equal(new[] { "Economy", "Business" }, Session().Segments.Select(s => s.Cabin));
                    // The offer's total is what the amount to pay rises by (each amount shown rounded up).
                    int Amount(string screen, string pattern) => int.Parse(Regex.Match(screen, pattern).Groups[1].Value.Replace(",", ""));
                    var offer = Amount(upsell, @"Total ([\d,]+) USD");
                    // Each shown amount is rounded up, so the difference may fall one short. For
                    // example, 500.2 and 120.5 show as 501 and 121, while their sum 620.7 shows as
                    // 621, a rise of 120, which is the offer minus one.
                    Assert.InRange(Amount(payment, @"USD ([\d,]+)") - Amount(summary, @"FLIGHTS: ([\d,]+) USD"), offer - 1, offer);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_round_trip_held_or_paid_by_card_lists_its_outbound_and_return_flights()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(14);
                // A round trip to Johannesburg paid as the actions say; returns its confirmation.
                string Book(params string[] pay)
                {
                    // Every call books a new round trip from Home, seven days long, so the held
                    // and the paid bookings are separate.
                    RoundTrip(host, "O. R. Tambo International", day, day.AddDays(7));
                    Do(host, "tap Continue to payment");
                    // The card choices must be shown before the payment actions are sent.
                    Shown(host, "Master card");
                    Do(host, pay);
                    // The confirmation is recognised by the return date's row, in the full "ddd,
                    // dd MMM yyyy" form.
                    return Shown(host, "- " + day.AddDays(7).ToString("ddd, dd MMM yyyy"));
                }
                // The confirmation's rows in order, each by its airports (the booking and the ticket layouts show them differently).
                string[] Legs(string screen) => screen.Split('\n').Where(l => l.StartsWith("    - ")).Select(l => string.Join("-", Regex.Matches(l, @"\b[A-Z]{3}\b"))).ToArray();
                try
                {
                    // The checkbox is ticked first, then pay later is chosen as the payment
                    // option.
                    var held = Book("tap checkbox", "tap Select payment options", "tap Book now pay later", "tap Continue");
                    BackHome(host);
                    // Card payments go through only while the backend's payments store accepts
                    // them; finally switches it back off for the other tests.
                    Backend.PaymentsStore.AcceptPayments = true;
                    var paid = Book("tap Visa", "tap [ ]", "tap Continue", "type \"First name\" Sara", "type \"Last name\" Bekele", "type \"Card number\" 4111111111111111",
                        "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia", "tap Pay");

                    Assert.Contains("your booking is on hold", held);
                    Assert.Equal(new[] { "ADD-JNB", "JNB-ADD" }, Legs(held));
                    Assert.Contains("(TicketConfirmationPage)", paid);
                    Assert.Equal(new[] { "ADD-JNB", "JNB-ADD" }, Legs(paid));
                }
                finally
                {
                    // Reset even when an assertion failed, because the flag is static and outlives
                    // this app.
                    Backend.PaymentsStore.AcceptPayments = false;
                    BackHome(host);
                }
            }
        }
    }
}
