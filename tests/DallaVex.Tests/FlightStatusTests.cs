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
    /// Flight status (by flight number, by route, detail, tracking), the seat map without a booking
    /// and bag tracking, through the app's own view models and pages against the backend stand-in
    /// in-process; an empty flight number shows the app's message.
    /// </summary>
    public class FlightStatusTests
    {
        static FlightStatusTests()
        {
            Forms.Init(null, null);
        }

        public FlightStatusTests()
        {
            // Other test classes register their own recorders: take the toasts back for each test.
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
        }

        static readonly ToastRecorder Toasts = new ToastRecorder();

        static T Find<T>(Element element) where T : Element =>
            element as T ?? ((IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(x => x != null);

        static int FlightOn(string origin, string destination) => Backend.Store.Schedule(origin, destination, DateTime.Today)[0].FlightNumber;

        [Fact]
        public async Task Status_by_flight_number_shows_the_flight_for_yesterday_today_and_tomorrow()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var no = FlightOn("ADD", "NBO");
                var viewModel = new FlightStatusByFlightNumberViewModel { FlightNumber = no.ToString() };

                await viewModel.FlightStatusByFlightNumberButton_Clicked();

                var tabs = pushed.Last<FlightStatusResultTabbedPage>();
                Assert.NotNull(tabs);
                var today = (FlightStatusResultToday)tabs.CurrentPage;
                await TestBackend.Until(() => today.ViewModel.FlightStatusSummaryList?.Count > 0);
                var flight = Assert.Single(today.ViewModel.FlightStatusSummaryList);
                // The summary prefixes the operating airline to the leg's airline-and-number.
                Assert.EndsWith("ET" + no, flight.flightNumber);
                Assert.Equal("ADD", flight.origin);
                Assert.Equal("NBO", flight.destination);
                var tomorrow = (FlightStatusResultTomorrow)tabs.Children[2];
                await TestBackend.Until(() => tomorrow.ViewModel.FlightStatusSummaryList?.Count > 0);
                Assert.Equal(Resources.NOT_DEPARTED.ToUpper(), Assert.Single(tomorrow.ViewModel.FlightStatusSummaryList).generalStatus);
            }
        }

        [Fact]
        public async Task Status_by_route_lists_the_flights_of_the_route_and_a_flight_opens_its_detail()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new FlightStatusByRouteViewModel
                {
                    DepartureAirportObj = new Airport { AirportCode = "ADD", AirportName = "Bole International" },
                    ArrivalAirportObj = new Airport { AirportCode = "DXB", AirportName = "Dubai International" },
                    DepartureAirport = "Bole International",
                    ArrivalAirport = "Dubai International",
                };

                viewModel.FlightStatusByRouteButtonClickedCommand.Execute(null);

                await TestBackend.Until(() => pushed.Last<FlightStatusResultTabbedPage>() != null);
                var tabs = pushed.Last<FlightStatusResultTabbedPage>();
                Assert.NotNull(tabs);
                var tomorrow = (FlightStatusResultTomorrow)tabs.Children[2];
                await TestBackend.Until(() => tomorrow.ViewModel.FlightStatusSummaryList?.Count > 0);
                var numbers = Backend.Store.Schedule("ADD", "DXB", DateTime.Today.AddDays(1)).Select(s => "ET" + s.FlightNumber).ToList();
                Assert.Equal(numbers, tomorrow.ViewModel.FlightDetailViewModelListByRoute.Select(f => f.flightNumber).ToList());
                Assert.Equal(2, tomorrow.ViewModel.FlightStatusSummaryList.Count);

                // A tap on the first flight opens its detail.
                var navigation = new NavigationPage(tabs);
                var list = Find<ListView>(tomorrow);
                list.NotifyRowTapped(0, ((ITemplatedItemsView<Cell>)list).TemplatedItems[0]);
                await TestBackend.Until(() => navigation.CurrentPage is FlightStatusResultDetailNew);
                var detail = Assert.IsType<FlightStatusResultDetailNew>(navigation.CurrentPage);
                var shown = Assert.Single(detail.FindByName<ListView>("FlightStatusListView").ItemsSource.Cast<FlightDetailViewModel>());
                Assert.Equal(numbers[0], shown.flightNumber);
                Assert.Equal("DXB", shown.destination);
            }
        }

        [Fact]
        public async Task Tracking_a_flight_subscribes_it_and_keeps_it_on_the_device()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                var before = Backend.Store.PushRegistrations.Count;
                var no = FlightOn("ADD", "LHR");
                var tomorrow = new FlightStatusResultTomorrow((await FlightByNumber(no)).TomorrowFlightStatusResponse);
                await TestBackend.Until(() => tomorrow.ViewModel.FlightStatusSummaryList?.Count > 0);
                var flight = Assert.Single(tomorrow.ViewModel.FlightStatusSummaryList);

                tomorrow.ViewModel.TrackingButtonCommand.Execute(flight);

                await TestBackend.Until(() => flight.TrackingText == Resources.UntrackFlight);
                Assert.Equal(Resources.UntrackFlight, flight.TrackingText);
                Assert.True(Backend.Store.PushRegistrations.Count > before);
                var saved = Assert.Single(await new MyFlightStatus().GetMyFlightStatusAsync());
                Assert.Equal("ET" + no, saved[0].flightNumber);
                // The tracking tab lists it.
                var tracking = new FlightStatusTrackingPage();
                await tracking.ViewModel.PrepareFlightStatusTracking();
                var list = tracking.FindByName<ListView>("FlightStatusTrackingListView");
                await TestBackend.Until(() => list.ItemsSource != null);
                Assert.Equal("ET" + no, Assert.Single(list.ItemsSource.Cast<FlightStatusTrackingViewModel>()).FlightNumber);
            }
        }

        static Task<BulkFlightStatusResponse> FlightByNumber(int no) =>
            new FlightStatusService(new ApiFlightStatusService()).FlightStatusByFlightNumberAsync(Fusillade.Priority.UserInitiated, new FlightStatusByFlightNoReq { FlightNo = no.ToString() }, "Bearer OAUTH-TOKEN");

        [Fact]
        public async Task Seat_map_of_a_flight_is_shown_without_a_booking()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var no = FlightOn("ADD", "FRA");
                var viewModel = new CheckAvailabilitySeatViewModel
                {
                    DepartureAirport = new Airport { AirportCode = "ADD", AirportName = "Bole International" },
                    DepartureAirportName = "Bole International",
                    ArrivalAirport = new Airport { AirportCode = "FRA", AirportName = "Frankfurt am Main" },
                    ArrivalAirportName = "Frankfurt am Main",
                    DepartureDate = DateTime.Today.AddDays(3).ToString("yyyy-MM-ddTHH:mm:ss"),
                    DepartureDateName = DateTime.Today.AddDays(3).ToString("ddd, dd MMM yyyy"),
                    FlightNumber = no.ToString(),
                };

                viewModel.SubmitCheckSeatWithOutBookingClickedCommand.Execute(null);

                await TestBackend.Until(() => pushed.Last<SeatMapPage>() != null);
                var page = pushed.Last<SeatMapPage>();
                Assert.NotNull(page);
                Assert.Equal(no, page.ViewModel.SeatMapInformationList.segmentSeatMaps[0].segment.flight.flightNumber);
                Assert.Contains(page.ViewModel.SeatMapInformationList.segmentSeatMaps[0].seatMap.cabins[0].seatRows.SelectMany(r => r.seats), s => s.code == "10A" && s.available);
            }
        }

        [Fact]
        public async Task A_bag_is_tracked_by_tag_and_flight_and_kept_in_the_recent_searches()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                var no = FlightOn("ADD", "JNB");
                var viewModel = new BagTrackingViewModel { BagTagNumber = "123456", FlightNumber = no.ToString(), SelectedDepartureDate = DateTime.Today };

                viewModel.BagTrakingCommand.Execute(null);

                await TestBackend.Until(() => pushed.Last<BagTrackingStatus>() != null);
                var status = pushed.Last<BagTrackingStatus>();
                Assert.NotNull(status);
                Assert.Equal("123456", status.ViewModel.BagTagNumber);
                var recent = new RecentBagTrackingViewModel();
                await recent.Initialize();
                Assert.Equal("123456", Assert.Single(recent.SavedTrackingList).currentBagStatus.bagDetails.bagTagNumber);
            }
        }

        [Fact]
        public async Task A_bag_on_no_known_flight_shows_the_app_message()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new BagTrackingViewModel { BagTagNumber = "123456", FlightNumber = "12", SelectedDepartureDate = DateTime.Today };

                viewModel.BagTrakingCommand.Execute(null);

                await TestBackend.Until(() => Toasts.Shown.Contains(Resources.ThereIsNoAvailableBagInfo));
                Assert.Contains(Resources.ThereIsNoAvailableBagInfo, Toasts.Shown);
                Assert.Null(pushed.Last<BagTrackingStatus>());
            }
        }

        [Fact]
        public async Task Empty_flight_number_shows_the_app_message_and_asks_nothing()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new FlightStatusByFlightNumberViewModel { FlightNumber = "" };

                await viewModel.FlightStatusByFlightNumberButton_Clicked();

                Assert.Contains(Resources.FlightNumberIsRequired, viewModel.GetErrors(nameof(viewModel.FlightNumber)).Cast<string>());
                Assert.Null(pushed.Last<FlightStatusResultTabbedPage>());
            }
        }

        [Fact]
        public async Task Unknown_flight_number_shows_the_service_message()
        {
            using (TestBackend.Start())
            using (var pushed = new Navigation())
            {
                var viewModel = new FlightStatusByFlightNumberViewModel { FlightNumber = "999999" };

                await viewModel.FlightStatusByFlightNumberButton_Clicked();

                Assert.Null(pushed.Last<FlightStatusResultTabbedPage>());
                Assert.Contains(Toasts.Shown, t => t != null && t.Contains("999999"));
            }
        }

        [Fact]
        public void Flight_status_by_number_from_the_started_app_menu()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    host.Screen.Do("tap Menu");
                    if (!host.Screen.Shows("Flight status"))
                        host.Screen.Do("tap arrowflight");
                    host.Screen.Do("tap Flight status");
                    Assert.Contains(Resources.FlightNumberIsRequired, host.Screen.Do("tap Search"));

                    var no = FlightOn("ADD", "NBO");
                    host.Screen.Do("type etrFlightNumber " + no);
                    host.Screen.Do("tap Search");
                    for (int i = 0; i < 100 && !host.Screen.Shows(no + " | "); i++)
                        System.Threading.Thread.Sleep(100);
                    var screen = host.Screen.Render();
                    Assert.Contains("(FlightStatusResultToday)", screen);
                    Assert.Contains(no + " | ", screen);
                }
                finally
                {
                    host.Loop.InvokeAsync(() => (Application.Current.MainPage as Shell)?.Navigation.PopToRootAsync(false)).Wait();
                }
            }
        }
    }
}
