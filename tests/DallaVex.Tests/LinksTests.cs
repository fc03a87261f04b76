/*
 * Drives the app from its start through StartedApp and the helpers imported from ManageTripTests.
 * It checks the first-run pages, the About update offer, the fare filter title, links opened into
 * the app and the push registration. Each test starts its own StartedApp in a using block, so it
 * is disposed at the end. Each also puts shared state back in a finally block: the
 * Settings.Current values it touched, the Book tab's passenger counts and the Home page.
 * Settings.Current is static and is read again by the next test.
 */
using System;
using System.Linq;
using DallaVex.Shared;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// The start's first run and background work, and links opened from outside, each from the
    /// start in AndroidHost against the backend in-process.
    /// </summary>
    public class LinksTests
    {
        [Fact]
        public void The_first_start_shows_the_walkthrough_with_the_privacy_policy_then_Home()
        {
            using (var app = new StartedApp())
            {
                // FirstStart is read from the StartedApp type rather than the instance. Its first
                // entry must hold both the walkthrough and the privacy policy popup, and its last
                // entry must begin with the Home header.
                Assert.Contains("(WalkthroughDisplayPage)", StartedApp.FirstStart[0]);
                Assert.Contains("(PrivacyPolicyPopupPage)", StartedApp.FirstStart[0]);
                Assert.StartsWith("== Home (Home)", StartedApp.FirstStart.Last());
            }
        }

        [Fact]
        public void From_the_start_About_offers_the_update_the_version_check_recommends()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // BackHome sits in finally so that a failed assertion still leaves the app on Home
                // for the next test.
                try
                {
                    // The app (1.0 in its manifest) is behind the backend's latest version.
                    var about = Do(host, "tap Menu", "tap About");
                    Assert.Contains("A new version of the app is available.", about);
                    // The expected label joins the resource text and the backend's
                    // LatestAppVersion, so a change to either moves the expectation with it.
                    Assert.Contains("button: " + Resources.UpgradeTo + " " + Backend.StartArea.LatestAppVersion, about);
                    // The upgrade opens the app's download page the version check names.
                    Assert.Contains("<opened> " + Keys.MicroServiceUrl.TrimEnd('/') + "/pages/download", Do(host, "tap " + Resources.UpgradeTo + " " + Backend.StartArea.LatestAppVersion));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_fare_filter_is_titled_from_the_departure_airport_chosen()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // The three top-destination settings are saved before the steps so that finally
                // can put them back in one tuple assignment.
                var (code, name, shortName) = (Settings.Current.TopDestinationAirportCode, Settings.Current.TopDestinationAirportName, Settings.Current.TopDestinationAirportShortName);
                try
                {
                    // With no airport picked yet, the filter page is titled with Addis Ababa as
                    // the origin and the destination tapped under Show More.
                    Assert.Contains("== From Addis Ababa to Heathrow (FiltersPage)", Do(host, "tap Show More", "tap Heathrow", "tap Filters"));
                    Do(host, "tap Bole International", "pick list Dubai International");
                    // Shown is passed the new title's text, and the screen it returns must name
                    // the newly picked departure.
                    Assert.Contains("== From Dubai to Heathrow (FiltersPage)", Shown(host, "From Dubai"));
                }
                finally
                {
                    (Settings.Current.TopDestinationAirportCode, Settings.Current.TopDestinationAirportName, Settings.Current.TopDestinationAirportShortName) = (code, name, shortName);
                    Settings.Current.IsDefaultAirportUpdated = false;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_Home_a_booking_search_link_fills_the_Book_tab()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var day = DateTime.Today.AddDays(20);
                    // The link carries the route, a one-way journey, a date 20 days ahead in
                    // yyyy-MM-dd form, and counts of 2 adults and 1 child. The asserts below check
                    // that each value reaches the Book tab.
                    host.OpenLink($"https://dallavex.example/book?origin=ADD&destination=JNB&journeyType=OneWay&date={day:yyyy-MM-dd}&ADT=2&CHD=1");
                    var screen = Shown(host, "O. R. Tambo International");
                    Assert.Contains("(FlightBookingPage)", screen);
                    Assert.Matches("Bole International +#lblFromAirportName", screen);
                    Assert.Matches("O. R. Tambo International +#lblToAirportName", screen);
                    // The date is compared in the form's display format under Resources.Culture,
                    // so a change of culture alters the expected text in the same way.
                    Assert.Contains(day.ToString("ddd, dd MMM yyyy", Resources.Culture), screen);
                    Assert.Contains("2 Adults", screen);
                    Assert.Contains("1 Child", screen);
                }
                finally
                {
                    BackHome(host);
                    // The link left 2 adults and 1 child on the Book tab. Passengers is called
                    // with 1 and 0 so the next test starts from those counts.
                    BookingFlowTests.Passengers(host, 1, 0);
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_ticketed_bookings_web_payment_link_says_it_is_already_paid_and_keeps_its_passengers()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Ticket numbers are read from the seeded BEKELE booking before the link is
                    // opened, so the end of the test can show they still belong to its original
                    // passengers.
                    var tickets = Backend.Store.Bookings["BEKELE"].Passengers.Select(p => p.TicketNumber).ToList();
                    // The sebrejson parameter is a JSON array of key/value pairs naming the
                    // booking reference. It is escaped with Uri.EscapeDataString so its quotes and
                    // brackets survive in the query.
                    host.OpenLink("https://dallavex.example/pay?type=web&sebrejson=" + Uri.EscapeDataString("[{\"Key\":\"PNR\",\"Value\":\"BEKELE\"}]"));
                    Assert.Contains("(PassengerDetailPage)", Shown(host, "(PassengerDetailPage)"));
                    // Other names typed for its two passengers: the booking is paid, so they are not taken.
                    Do(host, "tap Male", "type etryFirstName Abebe", "type etrLastName Tesfa", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail abebe@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue",
                        "tap Female", "type etryFirstName Sara", "type etrLastName Tesfa", "tap entryYear", "alert 1991", "tap entryMonth", "alert May", "tap entryDay", "alert 5", "type etyEmail sara@example.com", "tap Continue");
                    Assert.Contains("<alert> Error has occured / Booking BEKELE is already paid and ticketed.", Do(host, "tap Continue to payment"));
                    Do(host, "alert OK", "tap Close", "alert Yes");
                    // After closing, the trip still lists its stored passenger names next to the
                    // captured tickets, so the names typed on the payment form were not saved.
                    Assert.Contains("Bekele/Abebe | " + tickets[0], OpenTrip(host, "BEKELE", "Bekele"));
                    Assert.Contains("Bekele/Sara | " + tickets[1], Do(host, "tap Ticket numbers"));
                }
                finally
                {
                    // The web payment link can leave DynamicPaymentFromWeb on, so it is cleared
                    // here for later tests.
                    Settings.Current.DynamicPaymentFromWeb = false;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void The_device_is_registered_for_pushes_at_the_start_and_the_settings_switch_subscribes_it()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var channel = Settings.Current.ChannelId;
                // The start itself must fill ChannelId, and the backend must already hold a
                // registration whose DeviceId matches it.
                Assert.NotEmpty(channel);
                Assert.Contains(Backend.Store.PushRegistrations, x => (string)x["DeviceId"] == channel);
                try
                {
                    // The first tap on the switch comes before the count is taken. The
                    // registration counted as new is therefore the one made by the second tap,
                    // which turns the switch on.
                    Do(host, "tap Menu", "tap Settings", "tap notificationSwitch");
                    int before = Backend.Store.PushRegistrations.Count;
                    Assert.Contains("switch #notificationSwitch: on", Do(host, "tap notificationSwitch"));
                    // Polls every 100 ms, at most 50 times (about 5 seconds), and stops as soon as
                    // the registration count grows.
                    for (int i = 0; i < 50 && Backend.Store.PushRegistrations.Count == before; i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(channel, (string)Backend.Store.PushRegistrations.Last()["DeviceId"]);
                }
                finally
                {
                    // The switch was left on, so IsNotificationNotEnabled is set back to 1.
                    Settings.Current.IsNotificationNotEnabled = 1;
                    BackHome(host);
                }
            }
        }
    }
}
