/*
 * Drives the flight status, schedule, seat map and bag features from end to end. Most tests start
 * the app with StartedApp, reach a page through FromMenu, feed actions to host.Screen.Do and read
 * back the rendered screen text. PickDay answers the phone calendar and Until polls for
 * asynchronous results. Expected values are read from Backend.Store, so the assertions follow
 * whatever flights the store holds for a route and day. Each of these tests ends in BackHome so
 * the next one starts from Home, while the first two tests call view models directly and record
 * their toasts and pushed pages instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DallaVex.FlightStatus;
using DallaVex.Shared;
using DallaVex.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Flight status (by flight number, by route, each day, detail, tracking), the flight schedule,
    /// the seat map without a booking, bag tracking and recent bag searches, baggage tracing: each
    /// driven from the started app's menu against the backend stand-in in-process; then the error
    /// paths through the app's own view models.
    /// </summary>
    public class FlightStatusTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, so Xamarin.Forms is initialized before
        /// any view model or DependencyService call made by the tests.
        /// </summary>
        static FlightStatusTests()
        {
            Forms.Init(null, null);
        }

        // The error paths record the app's toasts (the started app keeps the phone's provider).
        static readonly ToastRecorder Toasts = new ToastRecorder();

        /// <summary>
        /// Returns the first flight in today's schedule for the route, so tests follow the store's
        /// data instead of fixed numbers; a route with no flight today makes the indexing throw and
        /// fails the test.
        /// </summary>
        static int FlightOn(string origin, string destination) => Backend.Store.Schedule(origin, destination, DateTime.Today)[0].FlightNumber;

        [Fact]
        public async Task A_bag_on_no_known_flight_shows_the_app_message()
        {
            // Routes every toast the view model shows into the shared recorder; Shown accumulates
            // over the class's tests, which is why the assertions look for a message with Contains
            // rather than comparing the whole list.
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
            // Both the backend and the Navigation recorder are disposed when the block ends, even
            // if an assertion throws; pushed records the pages the view model navigates to.
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new BagTrackingViewModel { BagTagNumber = "123456", FlightNumber = "12", SelectedDepartureDate = DateTime.Today };

                viewModel.BagTrakingCommand.Execute(null);

                // The command is started through ICommand.Execute, which hands back no task to
                // await, so the test waits for the toast to appear before asserting on it.
                await TestBackend.Until(() => Toasts.Shown.Contains(Resources.ThereIsNoAvailableBagInfo));
                Assert.Contains(Resources.ThereIsNoAvailableBagInfo, Toasts.Shown);
                // No status page may have been pushed: the message is shown instead of navigating,
                // not alongside it.
                Assert.Null(pushed.Last<BagTrackingStatus>());
            }
        }

        [Fact]
        public async Task Unknown_flight_number_shows_the_service_message()
        {
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new FlightStatusByFlightNumberViewModel { FlightNumber = "999999" };

                // The click handler is awaited directly, so its toast and any navigation are done
                // when it returns and no polling is needed.
                await viewModel.FlightStatusByFlightNumberButton_Clicked();

                Assert.Null(pushed.Last<FlightStatusResultTabbedPage>());
                // The message comes from the service rather than a fixed resource string, so the
                // only thing asserted about it is that it quotes the number asked for.
                Assert.Contains(Toasts.Shown, t => t != null && t.Contains("999999"));
            }
        }

        [Fact]
        public void From_the_start_flight_status_by_flight_number_shows_the_flight_and_an_empty_number_the_apps_message()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    FromMenu(host, "arrowflight", "Flight status");
                    // Search with no number entered stays on the form and shows the
                    // required-number message; Do returns the screen as rendered after the action.
                    Assert.Contains(Resources.FlightNumberIsRequired, host.Screen.Do("tap Search"));

                    var no = FlightOn("ADD", "NBO");
                    host.Screen.Do("type etrFlightNumber " + no);
                    host.Screen.Do("tap Search");
                    // The result loads asynchronously, so Until polls the rendered screen until a
                    // row starting with the flight number and a bar appears.
                    var screen = Until(host, x => x.Contains(no + " | "));
                    Assert.Contains("(FlightStatusResultToday)", screen);
                    Assert.Contains(no + " | ", screen);
                }
                finally
                {
                    // Runs even when an assertion fails, returning the app to Home so the next
                    // test's FromMenu starts from the same place.
                    ManageTripTests.BackHome(host);
                }
            }
        }

        /// <summary>Opens a flyout entry of the started app's menu (its section expanded when needed).</summary>
        static void FromMenu(AndroidHost.Host host, string section, string item)
        {
            host.Screen.Do("tap Menu");
            // The section's open state carries over between visits, so its header is tapped only
            // when the item isn't already visible.
            if (!host.Screen.Shows(item))
                host.Screen.Do("tap " + section);
            host.Screen.Do("tap " + item);
        }

        /// <summary>The user picks a day in the phone's calendar (the CalleTo activity the app opened).</summary>
        static void PickDay(AndroidHost.Host host, DateTime day, DateTime? back = null)
        {
            // Last picks the calendar activity started most recently, which is the one opened by
            // the latest date tap.
            var calendar = host.Activities.OfType<Calleto.CalleToActivity>().Last();
            // The answer is given on the host's loop and waited for, so the app has handled the
            // chosen dates before the next screen action; a single-date pick sends the same day as
            // its return date.
            host.Loop.InvokeAsync(() => calendar.Answer(Newtonsoft.Json.JsonConvert.SerializeObject(new DallaVex.Shared.Models.ETCalendarResoponseModel { DepartureDateTime = day, ReturnDateTime = back ?? day }))).Wait();
        }

        /// <summary>
        /// Null when the main page is not a Shell or has no current page, which the Until
        /// predicates treat as not done yet.
        /// </summary>
        static string CurrentPage => (Application.Current.MainPage as Shell)?.CurrentPage?.GetType().Name;

        static string Until(AndroidHost.Host host, Func<string, bool> done)
        {
            // Checks up to 101 renders spaced 100 ms apart (about ten seconds) and returns the
            // last render even when done never held, so the caller's asserts report what was
            // actually on screen.
            var screen = host.Screen.Render();
            for (int i = 0; i < 100 && !done(screen); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            return screen;
        }

        [Fact]
        public void From_the_start_check_seat_map_shows_the_seats_of_the_flight_asked_without_a_booking()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    FromMenu(host, "arrowflight", "Check seat map");
                    Assert.Contains(Resources.DepartureAirportIsRequired, host.Screen.Do("tap Check seats"));

                    var day = DateTime.Today.AddDays(3);
                    // The through flight: two legs, so the app lists them and the user picks one.
                    var no = Backend.Store.Through("ADD", "IAD", day)[0].FlightNumber;
                    // ToList runs the taps at once and in order; Select alone is lazy, so without
                    // it the taps would run only when Assert.All enumerates them, after the
                    // calendar had already been answered.
                    var screens = new[] { "tap DepartureAirportButton", "tap Bole International", "tap ArrivalAirportButton", "tap Washington Dulles International", "tap DepartureDateButton" }.Select(host.Screen.Do).ToList();
                    PickDay(host, day);
                    screens.Add(host.Screen.Do("type FlightNumberEntry " + no));
                    // The calendar step has no entry here because PickDay returns no screen; the
                    // typing step was added after it.
                    Assert.All(screens, x => Assert.DoesNotContain("! ", x));
                    host.Screen.Do("tap Check seats");
                    // The two legs make the app show a segment list first; also waiting for IAD
                    // ensures the list has been filled, not just opened.
                    var list = Until(host, x => CurrentPage == "SeatWithoutBookingSegementListPage" && x.Contains("IAD"));
                    // The list shows the through flight's second leg from FRA to IAD, so the
                    // connection is made in Frankfurt.
                    Assert.Contains("FRA | Frankfurt am Main | - | IAD | Washington Dulles International", list);
                    host.Screen.Do("tap Washington Dulles International");
                    // Tapping the Dulles row picks the FRA to IAD leg; the wait ends once the seat
                    // map page has rendered a seat.
                    var screen = Until(host, x => CurrentPage == "SeatMapPage" && x.Contains("#10A"));
                    var page = Assert.IsType<SeatMapPage>((Application.Current.MainPage as Shell).CurrentPage);
                    // The seat map must belong to the flight number typed and to the leg picked,
                    // whose origin is FRA.
                    Assert.Equal(no, page.ViewModel.currentSeatMapInformation.segment.flight.flightNumber);
                    Assert.Equal("FRA", page.ViewModel.currentSeatMapInformation.segment.origin);
                    Assert.Contains("#10A", screen);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_flight_schedule_by_route_and_date_shows_the_week_out_and_back()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    FromMenu(host, "arrowflight", "Flight schedule");
                    Assert.Contains(Resources.DepartureAirportIsRequired, host.Screen.Do("tap Search"));

                    var day = DateTime.Today.AddDays(2);
                    // The array is built before Select runs, so the date button's text is read
                    // from the form as first opened: the default date, one hour from now, in the
                    // button's format.
                    var screens = new[] { "tap From", "tap Bole International", "tap To", "tap Heathrow", "tap " + host.Screen.Nodes.First(n => n.Kind == "button" && n.Text == DateTime.Now.AddHours(1).ToString("ddd, dd MMM yyyy")).Text }.Select(host.Screen.Do).ToList();
                    // A round trip, going out on day and coming back three days later; the return
                    // schedule checked below is read for that later day.
                    PickDay(host, day, day.AddDays(3));
                    screens.Add(host.Screen.Do("tap Search"));
                    Assert.All(screens, x => Assert.DoesNotContain("! ", x));
                    // Until only waits for the page here; the Equal below fails the test if the
                    // page never came.
                    var screen = Until(host, x => CurrentPage == "FlightScheduleDetailPage");
                    Assert.Equal("FlightScheduleDetailPage", CurrentPage);
                    // The first flight in the store's schedule for each direction and day gives
                    // the departure time that must appear: the outbound one on the detail page,
                    // the return one after switching to the return schedule.
                    var out1 = Backend.Store.Schedule("ADD", "LHR", day)[0];
                    Assert.Contains(out1.Departure.ToString("HH:mm"), screen);
                    var back = Backend.Store.Schedule("LHR", "ADD", day.AddDays(3))[0];
                    Assert.Contains(back.Departure.ToString("HH:mm"), host.Screen.Do("tap ReturnScheduleButton"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_flight_status_by_route_shows_each_day_a_flights_detail_and_tracks_it()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Clears the local cache so no tracked flight or cached status from an earlier
                    // test shows up here.
                    Akavache.BlobCache.LocalMachine.InvalidateAll().Wait();
                    // Counted beforehand, so the later check sees new registrations regardless of
                    // how many earlier tests made.
                    var before = Backend.Store.PushRegistrations.Count;
                    FromMenu(host, "arrowflight", "Flight status");
                    host.Screen.Do("tap Route");
                    Assert.Contains(Resources.DepartureAirportIsRequired, host.Screen.Do("tap Search"));

                    var screens = new[] { "tap From", "tap Bole International", "tap To", "tap Dubai International", "tap Search" }.Select(host.Screen.Do).ToList();
                    Assert.All(screens, x => Assert.DoesNotContain("! ", x));
                    // The route search lands on the Today tab; waiting for it ensures the day tabs
                    // exist before they are tapped.
                    Until(host, x => x.Contains("(FlightStatusResultToday)"));
                    // Rows label flights with ET before the store's flight numbers; tapping
                    // tomorrow[1] below needs at least two flights that day.
                    var tomorrow = Backend.Store.Schedule("ADD", "DXB", DateTime.Today.AddDays(1)).Select(f => "ET" + f.FlightNumber).ToList();
                    var screen = host.Screen.Do("tap Tomorrow");
                    Assert.All(tomorrow, f => Assert.Contains(f, screen));
                    // Yesterday's flights have landed, so that tab shows an Arrived status.
                    Assert.Contains("Arrived", host.Screen.Do("tap Yesterday"));
                    host.Screen.Do("tap Tomorrow");

                    // A flight tapped opens its detail.
                    screen = host.Screen.Do("tap " + tomorrow[1]);
                    Assert.Contains("(FlightStatusResultDetailNew)", screen);
                    Assert.Contains(tomorrow[1], screen);
                    host.Screen.Do("back");

                    // Track flight subscribes the flight and the Tracking flight tab lists it.
                    Assert.Contains(Resources.UntrackFlight, host.Screen.Do("tap Track flight"));
                    // Tracking registers with the backend for push notifications, which raises the
                    // store's count; the button's label has meanwhile changed to the untrack text.
                    Assert.True(Backend.Store.PushRegistrations.Count > before);
                    host.Screen.Do("back");
                    Assert.Contains("(FlightStatusTrackingPage)", host.Screen.Do("tap Tracking flight"));
                    // The tracking list loads after its tab opens, so the row for the first of
                    // tomorrow's flights is waited for.
                    Assert.Contains(tomorrow[0] + " |", Until(host, x => x.Contains(tomorrow[0] + " |")));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_bag_is_tracked_by_tag_and_flight_and_kept_in_the_recent_searches()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Cleared so that Recent, checked at the end, lists only this test's search.
                    Akavache.BlobCache.LocalMachine.InvalidateAll().Wait();
                    FromMenu(host, "arrowbaggage", "Baggage tracking");
                    Assert.Contains(Resources.BagTagNumberIsRequired, host.Screen.Do("tap Track"));

                    var no = FlightOn("ADD", "JNB");
                    // Tapping the date row opens the phone calendar, with the app's request
                    // serialized into the activity's RequestDate.
                    var screens = new[] { "type etrBagTagNumber 4071234567", "type etrFlightNumber " + no, "tap FlightDateSelectionStack" }.Select(host.Screen.Do).ToList();
                    // The calendar runs back over the year a bag is tracked for, down to the month a year ago.
                    var calendar = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DallaVex.Shared.Models.ETCalendarRequestModel>>(host.Activities.OfType<Calleto.CalleToActivity>().Last().RequestDate);
                    // One of the first request's months must have the current month's number one
                    // year back, the oldest month offered.
                    Assert.Contains(calendar[0].CalendarRequestModels, m => m.Months.MonthYear == DateTime.Today.AddYears(-1).Year && m.Months.MonthValue == DateTime.Today.Month);
                    // Yesterday's flight, landed by now.
                    PickDay(host, DateTime.Today.AddDays(-1));
                    screens.Add(host.Screen.Do("tap Track"));
                    Assert.All(screens, x => Assert.DoesNotContain("! ", x));
                    // The status page appears only after the backend answers, so the wait ends
                    // when its page marker renders.
                    var screen = Until(host, x => x.Contains("(BagTrackingStatus)"));
                    Assert.Contains("ADD - JNB", screen);
                    Assert.Contains("ET" + no, screen);
                    // The flight has landed: the bag's last status is its delivery at the destination.
                    Assert.Contains("DELIVERED", screen);
                    screen = host.Screen.Do("tap Details");
                    Assert.Contains("(BagTrackingStatusDetail)", screen);
                    Assert.Contains("Addis Ababa (ADD) | ET" + no, screen);
                    host.Screen.Do("back");
                    // The two backs leave the detail and status pages for the tracking form, whose
                    // Recent tab keeps the tag, flight and route just searched.
                    host.Screen.Do("back");
                    Assert.Contains("4071234567 | ET" + no + " | ADD - JNB", host.Screen.Do("tap Recent"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_baggage_tracing_opens_the_airlines_tracing_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    FromMenu(host, "arrowbaggage", "Baggage tracing");
                    // Rendered once, without polling, so the https address and the cleared busy
                    // state must already hold when the page opens.
                    var screen = host.Screen.Render();
                    Assert.Contains("(BaggageTrackingWebView)", screen);
                    Assert.Contains("web #baggageTrackingWebView: https://", screen);
                    // The page loaded: its busy indicator clears.
                    Assert.DoesNotContain("busy", screen);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }
    }
}
