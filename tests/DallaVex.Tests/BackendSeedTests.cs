/*
 * Drives the started app through text commands against bookings that Backend seeds (DUBAIX,
 * KEBEDE, FLOWNK) and against requests posted straight to the booking service, then checks
 * screens, toasts and the stored booking state. The seat test reads the payment gateway's page
 * with its own HttpClient and then checks that a declined payment leaves the seat lists empty; the
 * web-link test builds a booking over HTTP and hands its cookie list to the app through OpenLink.
 * Tests that log in log out again on the host's loop in their finally block, and tests that change
 * shared booking state reset it there, because the app's global booking state and login outlive a
 * single test.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// The backend stand-in's answers worked out from the request and its seed data, each from the
    /// started app: a manage-trip payment priced at what it pays (a priced seat), the trip summary's
    /// Check in for a booking due to fly, a promo code on the Book tab, the corporate fare's
    /// documents page from a web payment link, and the seeded bookings'
    /// paths (frequent-flyer check-in and a boarding pass to a typed address, a member's past trips,
    /// the flown booking refused at check-in, a ticketed booking's payment link, recent activity).
    /// </summary>
    public class BackendSeedTests
    {
        [Fact]
        public void From_the_start_a_priced_seat_on_the_trip_summary_is_charged_its_price_and_not_kept_when_declined()
        {
            // A seat that has a price sends the booking to payment charged only for that seat.
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Backend.Store.Bookings["DUBAIX"];
                try
                {
                    // Not due to fly for a month: no Check in on its trip summary.
                    Assert.DoesNotContain("button: Check in", OpenTrip(host, "DUBAIX", "Tesfaye"));
                    // Picks the second passenger in the seat map list, then waits for row 11 to
                    // show before tapping seat 11C.
                    Do(host, "tap Change seat", "pick PassengerSeatMapListView Yonas");
                    Shown(host, "#11C");
                    Do(host, "tap 11C", "alert " + DallaVex.Shared.Resources.Select, "tap Continue to payment");
                    Shown(host, "Master card");
                    Do(host, "tap [ ]", "tap Select payment options", "tap Paypal", "tap Continue");
                    // The gateway's page asks for the seat's price, not the booking's.
                    for (int i = 0; i < 50 && CurrentPage() != "ThirdPartyAuthorizationWebViewPage"; i++)
                        System.Threading.Thread.Sleep(100);
                    // The WebView's source URL is fetched here with a separate HttpClient, so the
                    // assert reads the gateway's reply text rather than what the app renders.
                    var web = ((ContentPage)((Shell)Application.Current.MainPage).CurrentPage).FindByName<WebView>("PaymentRendererWebView");
                    using (var http = new System.Net.Http.HttpClient())
                        Assert.Contains("Pay 25 USD to DallaVex with PAYPAL.", http.GetStringAsync(((UrlWebViewSource)web.Source).Url).Result);
                    // Before the gateway answers, the seat is not yet assigned to the lead
                    // passenger.
                    Assert.Empty(booking.Lead.Seats);
                    // Declined there (payments answer unpaid): the seat is not kept.
                    PaymentsTests.OnGatewayPage(host, "declined");
                    // After the decline both the seats awaiting payment and the lead's seats are
                    // empty, so nothing of the chosen seat remains on the booking.
                    Assert.Empty(booking.SeatsToPay);
                    Assert.Empty(booking.Lead.Seats);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_trip_summary_of_a_booking_due_to_fly_checks_it_in()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Assert.Contains("button: Check in", OpenTrip(host, "KEBEDE", "Kebede"));
                    // The tab of the same name comes first.
                    Do(host, "tap Check in [2]");
                    // Shown is given the PNR line with its #lblPnr marker, so the passenger list
                    // for this booking is on screen before the asserts search it.
                    var passengers = Shown(host, "KEBEDE    #lblPnr");
                    Assert.Contains("(CheckInPassengerListPage)", passengers);
                    Assert.Contains("KEBEDE/ABEBE", passengers);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_promo_code_on_the_Book_tab_discounts_the_fare()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(9);
                try
                {
                    // A promo code typed on the Book tab rides along with a one-way ADD-NBO search
                    // nine days out.
                    Do(host, "tap Book", "tap lblOneWay", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International",
                        "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "type entryPromotionalCode SAVE10", "tap Find flights");
                    Shown(host, day.ToString("ddd dd MMM") + " 08:00");
                    // Tapping the 08:00 flight goes through host.Screen.Do directly, and the
                    // passenger page is then awaited with Shown.
                    host.Screen.Do("tap " + day.ToString("ddd dd MMM") + " 08:00");
                    Shown(host, "(PassengerDetailPage)");
                    Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
                    Shown(host, "Master card");
                    // The payment page charges the fare less a tenth, with its taxes.
                    var fare = Math.Round(Backend.StartArea.DayFare("ADD", "NBO", "Economy", day, false).Fare * 0.9, 2);
                    var total = Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                    // The precision of 2 compares both totals rounded to two decimals, so a
                    // cent-level difference still fails.
                    Assert.Equal(fare + Backend.Store.TaxFor(fare), total, 2);
                }
                finally
                {
                    // The Book tab keeps the code for the next search: cleared.
                    BackHome(host);
                    // Typing nothing into the field empties it.
                    Do(host, "tap Book", "type entryPromotionalCode");
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_a_web_payment_link_the_corporate_fare_held_to_pay_at_an_office_asks_for_its_documents()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The web site books a passenger on the corporate fare (ETG05) and hands the payment to the app with its cookie list.
                    string cookies;
                    using (var http = new System.Net.Http.HttpClient())
                    {
                        // Each call posts a JSON body to the booking service under MicroServiceUrl
                        // and parses the reply, blocking on .Result so the steps run in order.
                        Func<string, string, Newtonsoft.Json.Linq.JObject> post = (path, body) => Newtonsoft.Json.Linq.JObject.Parse(http.PostAsync(DallaVex.Shared.Keys.MicroServiceUrl + "flightbooking-bookingapi/" + path,
                            new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result);
                        // A one-way ADD-NBO search nine days out for one adult with the corporate
                        // code ETG05; its reply carries the cookie data every later request must
                        // send back.
                        var search = post("V1.0/api/Availability/Search", "{itineraryParts:[{from:{code:'ADD'},to:{code:'NBO'},when:{date:'" + DateTime.Today.AddDays(9).ToString("yyyy-MM-dd") + "'}}],passengers:{ADT:1},promoCodes:['ETG05'],cabinClass:1}");
                        // The session text opens a JSON object holding the search's cookie data
                        // and ends in a comma, so each later body only appends its own fields and
                        // the closing brace.
                        var session = "{CookieSabreDataRequest:" + search["CookieSabreDataRequest"] + ",";
                        // "$.." searches the whole reply, and the first shoppingBasketHashCode
                        // found selects the outbound flight.
                        post("V1.0/api/Availability/SelectFlight", session + "OutGoingShoppingBasketHashCode:" + search.SelectTokens("$..shoppingBasketHashCode").First() + "}");
                        // The passenger step's reply holds the cookie list, written on one line by
                        // Formatting.None so it fits in a query string.
                        cookies = post("V2.0/api/Passanger/AddPassangerInfo", session + "passengers:[{passengerDetails:{firstName:'Sara',lastName:'Bekele'},passengerInfo:{type:'ADT'}}]}")
                            .SelectToken("CookieSabreDataRequest.SabreCookies").ToString(Newtonsoft.Json.Formatting.None);
                    }
                    // The cookie list is escaped into the sebrejson parameter, and type=web marks
                    // the link as a web booking to finish in the app.
                    host.OpenLink("https://dallavex.example/pay?type=web&sebrejson=" + Uri.EscapeDataString(cookies));
                    Shown(host, "(PassengerDetailPage)");
                    Do(host, "tap Female", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
                    Shown(host, "Master card");
                    // Hold and pay later is the option that, for this fare, leads to the page
                    // asking for the agreement letter.
                    Do(host, "tap [ ]", "tap Select payment options", "tap Hold and pay later", "tap Continue");
                    Assert.Contains("button: Upload agreement letter", Shown(host, "(SFTAPage)"));
                }
                finally
                {
                    // The promo code stays applied in the app's booking state: cleared for the next booking.
                    Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsPromoCodeApplied = false;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_member_checks_in_by_frequent_flyer_number_and_emails_the_boarding_pass_to_an_address_typed()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // KEBEDE, flying today, carries ET100000001 and no e-mail address.
                    Do(host, "tap checkInButton", "tap Frequent flyer", "tap etyFrequentFlyerProgram", "pick DrareviaMile");
                    // The program is picked first, then the number and last name; the rest moves
                    // past the passenger choice, the carry question and seat selection to the
                    // final check-in button.
                    Do(host, "tap Frequent flyer", "type etyFrequentFlyerNo ET100000001", "type etyLastName Kebede", "tap Check in [2]", "pick PassengerListView KEBEDE/ABEBE",
                        "tap btnContinue", "tap btnNotCarrying", "tap Skip seat selection");
                    Do(host, "tap btnCheckIn");
                    Assert.Contains("(BoardingPassPage)", Shown(host, "(BoardingPassPage)"));
                    Do(host, "tap Email boarding pass");
                    Assert.Contains("(BoardingPassEmailInput)", Shown(host, "(BoardingPassEmailInput)"));
                    // The typed address is added for the chosen passenger, and the toast
                    // confirming the e-mail comes from the app's resources.
                    Do(host, "pick \"Select passenger's name\" Mr Kebede/Abebe", "type \"Enter email\" abebe@example.com", "tap submiteBtn");
                    // Shown is given only the toast's opening words, while the assert checks the
                    // whole resource text.
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.Theboardingpassesaresenttoalltheemailaddressesfoundinthebooking, Shown(host, "<toast> The boarding passes"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_member_logged_in_finds_the_flown_booking_in_past_trips()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Logs in as the member whose number the seeded bookings carry.
                    Do(host, "tap Menu", "tap selroRiaLabel", "type entyUserName ET100000001", "type entyPassword Pass1234", "tap btnLogin");
                    BackHome(host);
                    // My Trips was made before the login: pulled down, its past trips are the member's.
                    Do(host, "tap My Trips", "tap Past", "refresh MyReservationListView");
                    // The past trip line shows the PNR, the passenger in LAST/FIRST form and the
                    // route.
                    Assert.Contains("- FLOWNK | KEBEDE/ABEBE  | ADD | DXB", Shown(host, "FLOWNK"));
                }
                finally
                {
                    // Runs on the host's loop and waits for it, clearing the stored user and
                    // signalling logout, so the next test starts logged out.
                    host.Loop.InvokeAsync(() => { new DallaVex.Shared.Account().ClearUserInformation(); DallaVex.Shared.PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_flown_booking_is_refused_at_check_in_and_its_trip_summary_offers_no_change()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The PNR toggle switches the lookup to booking reference; "[2]" taps the
                    // second Check in, past the tab.
                    Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber FLOWNK", "type entyLastName Kebede", "tap Check in [2]");
                    Assert.Contains("<toast> This flight has already departed and can no longer be checked in.", Shown(host, "<toast> This flight"));
                    BackHome(host);
                    OpenTrip(host, "FLOWNK", "Kebede");
                    // The summary is read once its Ticket numbers button shows, so the absent
                    // buttons below are not just still loading.
                    var summary = Shown(host, "button: Ticket numbers");
                    Assert.Contains("(MyReservationTripSummaryPage)", summary);
                    foreach (var change in new[] { "button: Change seat", "button: Change booking", "button: Cancel flight" })
                        Assert.DoesNotContain(change, summary);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_a_payment_link_a_ticketed_booking_shows_that_it_is_paid()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The link carries the PNR and last name of a booking that is already
                    // ticketed.
                    host.OpenLink("https://dallavex.example/pay?pnr=DUBAIX&lastName=Tesfaye");
                    var screen = Shown(host, "<toast> Booking DUBAIX");
                    Assert.Contains("<toast> Booking DUBAIX is already paid and ticketed.", screen);
                    // The app shows the toast instead of opening the payment page.
                    Assert.DoesNotContain("(PaymentPage)", screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_members_recent_activity_lists_only_flights_flown_as_ET()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Do(host, "tap Menu", "tap selroRiaLabel", "type entyUserName ET100000001", "type entyPassword Pass1234", "tap btnLogin");
                    // FLOWNK's ADD-DXB is credited; KEBEDE's ADD-NBO, still to fly, is not.
                    Do(host, "tap AndroidBtnRecentActivity");
                    var screen = Shown(host, " ADD-DXB");
                    // The expected flight number is read from the seeded FLOWNK booking's first
                    // segment rather than fixed in the test.
                    Assert.Contains("ET" + Backend.Store.Bookings["FLOWNK"].Segments[0].FlightNumber + " ADD-DXB", screen);
                    Assert.DoesNotContain("ADD-NBO", screen);
                }
                finally
                {
                    // Logs out on the host's loop as the past trips test does, so the member is
                    // not left signed in.
                    host.Loop.InvokeAsync(() => { new DallaVex.Shared.Account().ClearUserInformation(); DallaVex.Shared.PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
                    BackHome(host);
                }
            }
        }
    }
}
