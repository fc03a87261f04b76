/*
 * Tests booking in two ways. Some tests call the app's view models and services directly against a
 * backend started in-process for the length of a using block. Others drive the started app
 * (StartedApp) through host.Screen.Do steps ("tap", "type", "alert", "open", "back"), each of
 * which returns the rendered screen as text for the assertions to search. Everything these tests
 * share is static: the selected flight details, the Sabre cookies, the Akavache cache,
 * Settings.Current, Application.Current and the DependencyService registrations. So a test sets
 * what it reads first, and puts back what later tests rely on; the tests run one at a time.
 * Asynchronous navigation and saves are waited out by bounded polling loops, and each started-app
 * test ends on Home through BackHome in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Booking from the started app (Book tab one way, round trip and multi-city to the passenger
    /// details, the extras and the price to the payment page, Home's cheapest-fare cards opening a
    /// search), then the rules and branches under them through the app's view models against the
    /// backend stand-in in-process.
    /// </summary>
    public class BookingTests
    {
        /// <summary>
        /// Runs once, before this class's first test, and initializes Xamarin.Forms with no Android
        /// activity or bundle passed.
        /// </summary>
        static BookingTests()
        {
            Forms.Init(null, null);
        }

        /// <summary>
        /// A command started with Execute(null) returns before its asynchronous work ends. This
        /// waits while IsBusy is set, in steps of 50 ms for at most 100 steps (about 5 s). If the
        /// view model is still busy at that point it returns without failing, and the assertions
        /// that follow report the problem.
        /// </summary>
        static async Task Settle(BaseViewModel viewModel)
        {
            for (int i = 0; i < 100 && viewModel.IsBusy; i++)
                await Task.Delay(50);
        }

        [Fact]
        public async Task Search_shows_the_available_flights_for_the_route_and_date_asked()
        {
            using (TestBackend.Start())
            {
                var day = DateTime.Today.AddDays(5);
                // AvailableFlightViewModel takes its search from this shared singleton, not from
                // its constructor. Assigning a new instance discards whatever an earlier test
                // selected.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails
                {
                    DepartureAirport = new Airport { AirportCode = "ADD" },
                    ArrivalAirport = new Airport { AirportCode = "NBO" },
                    DepartureDate = day,
                    TripType = TripType.OneWay,
                    NumberOfAdult = 1,
                    BookingClass = CabinClassResponse.ECONOMY,
                };
                var viewModel = new AvailableFlightViewModel();

                await viewModel.SearchAvailableFlight(false, 0);

                Assert.NotEmpty(viewModel.AvailableFlights);
                // The first segment's origin and the last segment's destination are checked, so a
                // connecting itinerary also passes as long as its ends are ADD and NBO.
                Assert.All(viewModel.AvailableFlights, flight =>
                {
                    Assert.Equal(day, flight.departure.Date);
                    Assert.Equal("ADD", flight.itineraryPart.segments.First().origin);
                    Assert.Equal("NBO", flight.itineraryPart.segments.Last().destination);
                    Assert.NotEmpty(flight.brandOffers);
                    Assert.All(flight.brandOffers, offer => Assert.Equal("Economy", offer.cabinClass));
                });
            }
        }

        [Fact]
        public async Task Passenger_details_without_a_first_name_are_refused_with_the_app_message()
        {
            var submitted = new List<PassengerDetailsViewModel>();
            // With the first-passenger and date-of-birth rules switched off, the names are the
            // only thing left to validate. OnPassengerDetailsSubmit records each submission that
            // passes.
            var viewModel = new PassengerDetailsViewModel
            {
                IsThisTheFirstPassenger = false,
                IsDateOfBirthRequired = false,
                LastName = "Bekele",
                OnPassengerDetailsSubmit = vm => submitted.Add(vm),
            };

            viewModel.SubmitPassangerInfoCommand.Execute(null);
            // The refusal is reported twice: nothing reaches OnPassengerDetailsSubmit, and Errors
            // holds the resource message under the "FirstName" key.
            await Settle(viewModel);

            Assert.Empty(submitted);
            Assert.Contains(DallaVex.Shared.Resources.FirstNameIsRequired, viewModel.Errors["FirstName"]);

            // The padding shows that the submitted first name is trimmed: " Sara " with its spaces
            // reaches the callback as "Sara".
            viewModel.FirstName = "  Sara ";
            viewModel.SubmitPassangerInfoCommand.Execute(null);
            await Settle(viewModel);

            Assert.Single(submitted);
            Assert.Equal("Sara", submitted[0].FirstName);
        }

        [Fact]
        public async Task A_recent_search_is_kept_and_offered_again()
        {
            var departure = DateTime.Today.AddDays(9);
            IRecentSearchedFlight store = new RecentSearchedFlight();
            // The device store is emptied first, so Assert.Single below sees only this test's
            // entry. The ?? covers a null result from GetRecentFlightAsync.
            foreach (var old in await store.GetRecentFlightAsync() ?? new List<RecentSearchedFlight>())
                await store.Delete(old.Id);
            await store.SaveRecentFlightAsync(new RecentSearchedFlight
            {
                Id = "ADD-JNB-test", DepartureAirportCode = "ADD", ArrivalAirportCode = "JNB", DepartureAirportName = "Addis Ababa", ArrivalAirportName = "Johannesburg",
                DepartureDate = departure, ReturnDate = departure, NumberOfAdult = 2, TripType = TripType.OneWay, BookingClass = "ECONOMY", SearchedDate = DateTime.UtcNow,
            });
            var viewModel = new RecentFlightListViewModel();

            // PrepareRecentFlight reads the same device store back. No backend is started for this
            // test.
            await viewModel.PrepareRecentFlight();

            var recent = Assert.Single(viewModel.RecentSearchedFlightList);
            Assert.Equal("ADD", recent.DepartureAirportCode);
            Assert.Equal("JNB", recent.ArrivalAirportCode);
            // Only the date part is compared, whatever time of day the stored value carries.
            Assert.Equal(departure, recent.DepartureDate.Date);
            Assert.Equal(2, recent.NumberOfAdult);
        }

        [Fact]
        public async Task A_flight_found_can_be_selected_and_its_passengers_added_but_not_without_a_name()
        {
            using (TestBackend.Start())
            {
                var day = DateTime.Today.AddDays(6);
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails
                {
                    DepartureAirport = new Airport { AirportCode = "ADD" }, ArrivalAirport = new Airport { AirportCode = "DXB" },
                    DepartureDate = day, TripType = TripType.OneWay, NumberOfAdult = 1, BookingClass = CabinClassResponse.BOTH,
                };
                var search = new AvailableFlightViewModel();
                await search.SearchAvailableFlight(false, 0);
                var offer = search.AvailableFlights.First().brandOffers.First();
                // The cookies that the search left in SabreCookieGlobalVariables go with each
                // request, so the selection and both passenger posts reach the same backend
                // session as the search.
                var cookies = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies };
                IBookingService booking = new BookingService(new ApiBookingService());

                var selected = await booking.SelectFlightAsync(Fusillade.Priority.UserInitiated, new SelectFlightRequest { OutGoingShoppingBasketHashCode = offer.shoppingBasketHashCode, CookieSabreDataRequest = cookies }, "Bearer OAUTH-TOKEN");
                // The first post has only a last name. The backend answers it with MessageAPI set
                // and does not count that passenger, so the complete post that follows ends with
                // exactly one adult (ADT).
                var refused = await booking.PostPassengerInformationAsync(Fusillade.Priority.UserInitiated, new PassengerRequest
                {
                    CookieSabreDataRequest = cookies,
                    passengers = { new DallaVex.Booking.Passenger { passengerDetails = new PassengerDetails { lastName = "Bekele" }, passengerInfo = new PassengerInfoRequest { type = "ADT" } } },
                }, "Bearer OAUTH-TOKEN");
                var added = await booking.PostPassengerInformationAsync(Fusillade.Priority.UserInitiated, new PassengerRequest
                {
                    CookieSabreDataRequest = cookies,
                    passengers = { new DallaVex.Booking.Passenger { passengerDetails = new PassengerDetails { firstName = "Sara", lastName = "Bekele" }, passengerInfo = new PassengerInfoRequest { type = "ADT" } } },
                }, "Bearer OAUTH-TOKEN");

                // The first alternative of the total is priced above zero once the flight's offer
                // is selected by its shoppingBasketHashCode.
                Assert.True(selected.total.alternatives.First().First().amount > 0);
                Assert.Equal("First and last names are required.", refused.MessageAPI);
                Assert.Equal(1, added.passengers.ADT);
            }
        }

        [Fact]
        public async Task Unknown_home_airport_shows_the_service_message_and_no_fares()
        {
            var url = TestBackend.FreeUrl();
            // A backend of its own at a free address, with any trailing slash removed for the
            // host. Keys.MicroServiceUrl is the app's static service address, so the next line
            // points the app's calls at this backend.
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.TopDestinationAirportCode = "QQQ";
                // The app caches the fares for an hour under one key, whatever the airport.
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                // QQQ is the home airport the view model loads fares for; the backend does not
                // know it.
                var viewModel = new CheapestFaresViewModel();

                await viewModel.LoadCheapestFaresList();

                // The fares list stays empty and the backend's message is shown, naming the
                // airport that was asked for.
                Assert.Empty(viewModel.CheapestFaresList);
                Assert.Contains("QQQ", viewModel.Message);
                // The started app's later tests (Show more) search from the home airport again.
                Settings.Current.TopDestinationAirportCode = "ADD";
            }
        }

        /// <summary>The app's cache with each entry written two days ago, so each read is due a refresh.</summary>
        sealed class AgedCache : Akavache.InMemoryBlobCache, Akavache.IBlobCache
        {
            /// <summary>
            /// Re-listing IBlobCache on the class lets this explicit implementation replace the
            /// base class's GetCreatedAt for any call made through the interface. Each creation
            /// time comes back two days earlier, while a null time stays null. Calls made on the
            /// class itself still reach the base implementation.
            /// </summary>
            IObservable<DateTimeOffset?> Akavache.IBlobCache.GetCreatedAt(string key) => GetCreatedAt(key).Select(at => at?.AddDays(-2));
        }

        /// <summary>
        /// Loads once from the backend into a cache whose entries are each due a refresh, then again with the
        /// backend gone, so the refresh behind the cached value fails at once; answers a third load.
        /// </summary>
        static async Task<T> LoadedAfterAFailedRefresh<T>(Func<Func<Task<T>>> service)
        {
            // The process-wide cache is saved here and put back in finally, so later tests do not
            // read from the aged cache.
            var cache = Akavache.BlobCache.LocalMachine;
            Akavache.BlobCache.LocalMachine = new AgedCache();
            try
            {
                Func<Task<T>> load;
                using (TestBackend.Start())
                {
                    // The service is built while the backend runs, and the returned load function
                    // is kept for all three calls. The first call fills the aged cache from the
                    // backend.
                    load = service();
                    await load();
                }
                // The backend has been disposed by now. Because every entry counts as due a
                // refresh, this call's refresh goes to a backend that is gone.
                await load();
                // The pause lets whatever the failed refresh does to the cache finish before the
                // third load reads from it.
                await Task.Delay(1000);
                // This result is what the callers assert on. It is non-empty only if the entry
                // written by the first load is still answered after the failure.
                return await load();
            }
            finally
            {
                Akavache.BlobCache.LocalMachine = cache;
            }
        }

        [Fact]
        public async Task Cheapest_fares_due_a_refresh_stay_cached_when_the_refresh_fails()
        {
            var request = new LowestFareSearchRequest { cabinClass = 1, Airport = "ADD", TripType = TripType.OneWay };
            var kept = await LoadedAfterAFailedRefresh<LowestFareSearchResponse>(() =>
            {
                var fares = new CheapestFaresService(new CheapestFaresApiService());
                return () => fares.GetAllCheapestFares(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
            });

            // Fares are still there after the failed refresh.
            Assert.NotEmpty(kept.lowestFareSearches);
        }

        [Fact]
        public async Task Titles_due_a_refresh_stay_cached_when_the_refresh_fails()
        {
            var kept = await LoadedAfterAFailedRefresh<TitlesResponse>(() =>
            {
                var titles = new TitleService(new ApiTitleService());
                return () => titles.GetTitlesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            });

            // The same check, on the titles service.
            Assert.NotEmpty(kept.lstTitleDetail);
        }

        /// <summary>The colours the page's view model reads from App.xaml.</summary>
        static void AppResources()
        {
            // A bare Application replaces the current one, so its Resources hold only the keys set
            // here. When a started app exists, HostSession sets Application.Current back to the
            // headless platform's application before the next test that uses it.
            Application.Current = new Application();
            Application.Current.Resources["etColor"] = Color.FromHex("#2E7D32");
            Application.Current.Resources["lightGreen"] = Color.FromHex("#8BC34A");
            Application.Current.Resources["emphasizedTextColor"] = Color.FromHex("#212121");
        }

        [Fact]
        public async Task Search_without_a_departure_airport_shows_the_app_message()
        {
            var toasts = new ToastRecorder();
            // The recorder replaces the registered IToastNotifier, so the app's toasts are
            // captured in toasts.Shown. HostSession registers the phone's notifier again for the
            // started-app tests.
            DependencyService.RegisterSingleton<IToastNotifier>(toasts);
            AppResources();
            using (TestBackend.Start())
            {
                // Only the arrival airport is set. The search stops at its first missing field and
                // toasts the departure airport's resource message.
                var viewModel = new FlightBookingPageViewModel
                {
                    ArrivalAirport = new Airport { AirportCode = "NBO", AirportShortName = "Nairobi" },
                };

                await viewModel.SearchAvailableFlightAsync();

                Assert.Contains(DallaVex.Shared.Resources.DepartureAirportIsRequired, toasts.Shown);
            }
        }

        [Fact]
        public async Task A_search_from_the_booking_page_finds_the_flights_asked_and_is_kept_as_a_recent_search()
        {
            var toasts = new ToastRecorder();
            DependencyService.RegisterSingleton<IToastNotifier>(toasts);
            AppResources();
            using (TestBackend.Start())
            {
                // The recent-search store is emptied so that the single entry found at the end can
                // only come from this search.
                IRecentSearchedFlight store = new RecentSearchedFlight();
                foreach (var old in await store.GetRecentFlightAsync() ?? new List<RecentSearchedFlight>())
                    await store.Delete(old.Id);
                var day = DateTime.Today.AddDays(4);
                var viewModel = new FlightBookingPageViewModel
                {
                    DepartureAirport = new Airport { AirportCode = "ADD", AirportShortName = "Addis Ababa" },
                    ArrivalAirport = new Airport { AirportCode = "NBO", AirportShortName = "Nairobi" },
                    TripType = TripType.OneWay,
                    DepartureDate = day,
                    DepartureDateLong = day.ToString("ddd, dd MMM yyyy"),
                    BookingClass = DallaVex.Shared.Resources.Economy,
                };

                // What an earlier flow left selected must not pass for this search's result.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
                // The empty details set on the line above have ArrivalAirport null until this
                // search writes its own details. Awaiting this call does not wait for that write,
                // so the loop below polls for it, at most 50 times at 100 ms each.
                await viewModel.SearchAvailableFlightAsync();
                // The page's search goes on without being awaited (async void) until the results page opens.
                for (int i = 0; i < 50 && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport == null; i++)
                    await Task.Delay(100);
                // If the search never wrote its details, the failure message lists each error
                // tracked through App Center: its "Method" value and at most 700 characters of its
                // exception text. Math.Min keeps Substring inside shorter texts.
                Assert.True("NBO" == BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport?.AirportCode, string.Join("\n", Microsoft.AppCenter.Crashes.Crashes.TrackedErrors.Select(e => e.Value?["Method"] + ": " + (e.Key?.ToString() ?? "").Substring(0, Math.Min(700, (e.Key?.ToString() ?? "").Length)))));
                // A fresh availability view model reads the details the booking page wrote, the
                // same way the results page does.
                var availability = new AvailableFlightViewModel();
                await availability.SearchAvailableFlight(false, 0);

                Assert.NotEmpty(availability.AvailableFlights);
                Assert.All(availability.AvailableFlights, flight => Assert.Equal(day, flight.departure.Date));
                List<RecentSearchedFlight> kept = null;
                // The recent search is saved without being awaited too. The store is polled until
                // it holds an entry, for at most about 5 s.
                for (int i = 0; i < 50 && (kept == null || kept.Count == 0); i++)
                {
                    await Task.Delay(100);
                    kept = await store.GetRecentFlightAsync();
                }
                var recent = Assert.Single(kept);
                Assert.Equal("ADD", recent.DepartureAirportCode);
                Assert.Equal("NBO", recent.ArrivalAirportCode);
            }
        }

        /// <summary>
        /// From Home: the Book tab, one way, the airports from the picker, the day from the CalleTo
        /// calendar, Find flights (agreeing to the travel restriction shown for the route) and the
        /// first flight of the day tapped (a round trip when returnDay is given: both dates from the
        /// calendar, then the first return flight tapped too); returns the screens of the search steps.
        /// </summary>
        static List<string> OpenPassengerDetails(AndroidHost.Host host, DateTime day, DateTime? returnDay = null)
        {
            // Select with host.Screen.Do runs the steps in order, and ToList makes them run now.
            // Each step adds the screen shown after it.
            var screens = new[] { "tap Book", returnDay == null ? "tap lblOneWay" : "tap lblRoundTrip" }.Select(host.Screen.Do).ToList();
            // The Book tab keeps what an earlier search picked; while no airport is picked, Find
            // flights first shows the app's message.
            screens.Add(screens.Last().Contains("Where from") ? host.Screen.Do("tap Find flights") : null);
            screens.AddRange(new[] { "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International" }.Select(host.Screen.Do));
            // ... and while no date is picked, the date's message.
            screens.Add(screens.Last().Contains(DallaVex.Shared.Resources.SelectDepart + "    #lblDepartureDate") ? host.Screen.Do("tap Find flights") : null);
            // The alert answers the open calendar. For a round trip it gives both dates separated
            // by a space, since the return part starts with a space; for one way that part is null
            // and adds nothing.
            screens.AddRange(new[] { "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd") + returnDay?.ToString(" yyyy-MM-dd"), "tap Find flights" }.Select(host.Screen.Do));
            // The travel restriction page shows only for some routes. When it does, its option is
            // ticked and it is continued past.
            if (screens.Last().Contains("(TravelRestrictionPage)"))
                screens.AddRange(new[] { "tap lblTravelRestrictionInActive", "tap continueButton" }.Select(host.Screen.Do));
            var screen = screens.Last();
            // Polls every 100 ms, for at most 100 tries, until the results show the departure day
            // in "ddd dd MMM" form (abbreviated weekday, day, abbreviated month).
            for (int i = 0; i < 100 && !screen.Contains(day.ToString("ddd dd MMM")); i++)
            {
                Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            screens.Add(screen);
            host.Screen.Do("tap " + day.ToString("ddd dd MMM"));
            // For one way, the returnDay check ends this loop at once, with no render. For a round
            // trip, each test renders into screen until the return page shows "- " followed by the
            // return day, so screen holds the last render.
            for (int i = 0; returnDay != null && i < 100 && !(screen = host.Screen.Render()).Contains("- " + returnDay.Value.ToString("ddd dd MMM")); i++)
                Thread.Sleep(100);
            // Adds the return list and then the screen after the return flight is tapped. This
            // makes screens[Count - 2] the return list for the round-trip test.
            if (returnDay != null)
                screens.AddRange(new[] { screen, host.Screen.Do("tap " + returnDay.Value.ToString("ddd dd MMM")) });
            // Waits for the passenger details page for at most about 10 s, without failing. The
            // callers assert on the page that is open.
            for (int i = 0; i < 100 && CurrentPage() != "PassengerDetailPage"; i++)
                Thread.Sleep(100);
            return screens;
        }


        [Fact]
        public void From_the_start_the_Book_tab_finds_the_flights_asked_and_a_flight_tapped_opens_the_passenger_details()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(3);
                try
                {
                    var screens = OpenPassengerDetails(host, day);

                    // Null entries, for message steps that were skipped, are checked as empty
                    // text.
                    Assert.All(screens, s => Assert.DoesNotContain("! ", s ?? ""));
                    // The messages are checked only when the Book tab opened with nothing picked,
                    // which is what produced those steps.
                    if (screens[2] != null)
                        Assert.Contains("<toast> " + DallaVex.Shared.Resources.DepartureAirportIsRequired, screens[2]);
                    if (screens[7] != null)
                        Assert.Contains("<toast> " + DallaVex.Shared.Resources.DepartureDateIsRequired, screens[7]);
                    // The calendar is the CalleTo activity; the user picks the day in it.
                    Assert.Contains("<calendar> date", screens[8]);
                    Assert.Contains("(FlightAvailabilityPage)", screens.Last());
                    Assert.Contains(day.ToString("ddd dd MMM"), screens.Last());
                    Assert.Equal("PassengerDetailPage", CurrentPage());
                    // The search is kept on the device and offered again under Recent.
                    var recentScreens = new[] { "back", "back", "tap Recent" }.Select(host.Screen.Do).ToList();
                    var recent = recentScreens.Last();
                    Assert.True(recent.Contains("(RecentFlightList)"), string.Join("\n-----\n", recentScreens));
                    // A recent row reads as origin, destination and the departure day in "ddd, dd
                    // MMM" form.
                    Assert.True(recent.Contains("ADD | NBO | " + day.ToString("ddd, dd MMM")), recent);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_round_trip_lists_the_return_flights_after_the_outbound_one_and_books_both()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(5);
                var returnDay = day.AddDays(4);
                try
                {
                    var screens = OpenPassengerDetails(host, day, returnDay);

                    Assert.True(CurrentPage() == "PassengerDetailPage", string.Join("\n-----\n", screens));
                    Assert.Contains("<calendar> departure and return dates", screens[8]);
                    Assert.All(screens, s => Assert.DoesNotContain("! ", s ?? ""));
                    // The return leg's page lists the flights of the return day.
                    Assert.Contains("(FlightAvailabilityPage)", screens[screens.Count - 2]);
                    Assert.Contains("- " + returnDay.ToString("ddd dd MMM"), screens[screens.Count - 2]);
                    // The shared details hold one selected flight for each leg in order: the
                    // outbound flight from ADD on the day, then the return flight from NBO on the
                    // return day.
                    var flights = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList;
                    Assert.Equal(new[] { "ADD", "NBO" }, flights.Select(f => f.itineraryPart.segments.First().origin));
                    Assert.Equal(new[] { day, returnDay }, flights.Select(f => f.departure.Date));
                    // Both legs are selected in the booking of the search.
                    var session = SabreCookieGlobalVariables.SabreCookies.Single(c => c.Key == Backend.Sabre.SessionKey).Value;
                    // The backend session found through the session cookie has one segment for
                    // each leg, in the same order.
                    Assert.Equal(new[] { "ADD", "NBO" }, Backend.Store.Sessions[session].Segments.Select(s => s.Origin));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_cheapest_fare_card_on_Home_opens_its_months_and_days_and_a_day_searches_its_flights()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Home lists the cheapest fares from the home airport; a card opens its months,
                    // a month its days, and a day the booking page filled for that day.
                    var screens = new List<string> { Shown(host, "Jomo Kenyatta International"), host.Screen.Do("tap Jomo Kenyatta International") };
                    // List rows start with "    - " (four spaces, a dash, a space: six
                    // characters), so Substring(6) drops that prefix and the first " | " column is
                    // the month name. For example, "    - <month> <year> | USD ..." yields
                    // "<month> <year>".
                    var month = screens.Last().Split('\n').First(l => l.StartsWith("    - ")).Substring(6).Split(" | ")[0];
                    screens.Add(host.Screen.Do("tap " + month));
                    // On the month's page, the second column of the first day row is the fare, and
                    // tapping that fare opens the booking page for its day.
                    var fare = screens.Last().Split('\n').First(l => l.StartsWith("    - ")).Split(" | ")[1];
                    screens.Add(host.Screen.Do("tap " + fare));
                    // The day is worked out as the first of the parsed month plus the row's
                    // two-digit day number minus one. The row is looked up again on the days page
                    // (screens[2]) by its fare text. For example, a row starting "    - 07" gives
                    // the first of the month plus six days.
                    var day = DateTime.ParseExact(month, "MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(int.Parse(screens[2].Split('\n').First(l => l.Contains(fare)).Substring(6, 2)) - 1);
                    host.Screen.Do("tap Find flights");
                    if (host.Screen.Render().Contains("(TravelRestrictionPage)"))
                        new[] { "tap lblTravelRestrictionInActive", "tap continueButton" }.Select(host.Screen.Do).ToList();
                    screens.Add(Shown(host, day.ToString("ddd dd MMM")));

                    Assert.All(screens, s => Assert.DoesNotContain("! ", s));
                    Assert.Contains("Best fares from Addis Ababa", screens[0]);
                    Assert.Contains("(CheapestFaresInMonthPage)", screens[1]);
                    Assert.Contains("(CheapestFaresDailyPage)", screens[2]);
                    // The card filled the booking page: the destination label and the departure
                    // day, in "ddd, dd MMM yyyy" form.
                    Assert.Contains("Jomo Kenyatta International    #lblToAirportName", screens[3]);
                    Assert.Contains(day.ToString("ddd, dd MMM yyyy") + "    #lblDepartureDate", screens[3]);
                    Assert.Contains("(FlightAvailabilityPage)", screens[4]);
                    Assert.Contains(day.ToString("ddd dd MMM"), screens[4]);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_one_way_fare_filter_on_Home_searches_a_days_fare_one_way_at_its_amount()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Home's default-airport dialog switches the fare cards to one-way fares. The
                    // finally switches them back to round trip, because the setting stays for
                    // later tests.
                    Do(host, "tap Change default airport", "tap One way", "tap Done");
                    // The first month and its cheapest day (mid-week: not a whole dollar), from Home's card.
                    var month = Do(host, "tap O. R. Tambo International").Split('\n').First(l => l.StartsWith("    - ")).Substring(6).Split(" | ");
                    var book = Do(host, "tap " + month[0], "tap " + month[1], "tap Find flights");
                    if (book.Contains("(TravelRestrictionPage)"))
                        book = Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    var flights = Shown(host, "Economy | ");

                    // With the one-way filter, the booking page it opens does not ask for a return
                    // date.
                    Assert.DoesNotContain(DallaVex.Shared.Resources.ReturnDateIsRequired, book);
                    Assert.Contains("(FlightAvailabilityPage)", flights);
                    // Characters from the fifth onward of the tapped day's text must show as the
                    // economy price, followed by " | USD", on the flights page.
                    Assert.Contains("Economy | " + month[1].Substring(4) + " | USD", flights);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                    Do(host, "tap Change default airport", "tap Round trip", "tap Done");
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_flyouts_Cheapest_fares_lists_the_fares_from_the_home_airport()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Home's card shows O. R. Tambo's fare. The regex below takes its digits and
                    // commas, so the same figure can be checked on the flyout's page.
                    var home = Shown(host, "O. R. Tambo International\n  From\n");
                    // The flyout's route creates the page by its type (Shell GoToAsync).
                    if (!Do(host, "tap Menu").Contains("Cheapest fares"))
                        Do(host, "tap arrowflight");
                    Do(host, "tap Cheapest fares");
                    var fares = Shown(host, "Jomo Kenyatta International | USD ");
                    var months = Do(host, "tap Jomo Kenyatta International");
                    Assert.Contains("(CheapestFaresPage)", fares);
                    Assert.Contains("Jomo Kenyatta International | USD ", fares);
                    // Rounded up as Home shows the same fare.
                    Assert.Contains("O. R. Tambo International | USD " + System.Text.RegularExpressions.Regex.Match(home, @"O\. R\. Tambo International\n  From\n  ([\d,]+) USD").Groups[1].Value + "\n", fares);
                    // A destination lists its months from Home's fare summaries.
                    Assert.Contains(DateTime.Today.AddDays(1).ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + " | USD ", months);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_multi_city_trip_books_every_leg_and_opens_the_passenger_details()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(5);
                try
                {
                    // Two legs are filled in: ADD to NBO on the day, then NBO back to ADD three
                    // days later. The steps run in order, and the screen after each one is kept.
                    var screens = new[] { "tap Book", "tap Multi-city", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International", "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Add another flight", "tap Add another flight", "tap departureAirportLabel", "tap Jomo Kenyatta International", "tap arrivalAirportLabel", "tap Bole International", "tap departureDateLabel", "alert " + day.AddDays(3).ToString("yyyy-MM-dd"), "tap Continue" }.Select(host.Screen.Do).ToList();
                    // Each leg's flights, then the next leg's once one is tapped.
                    foreach (var leg in new[] { day, day.AddDays(3) })
                    {
                        // Each leg's list is awaited by polling for its day, then its flight is
                        // tapped, so every leg adds two screens: the list and the screen after the
                        // tap.
                        var screen = screens.Last();
                        for (int i = 0; i < 100 && !screen.Contains(leg.ToString("ddd dd MMM")); i++)
                        {
                            Thread.Sleep(100);
                            screen = host.Screen.Render();
                        }
                        screens.AddRange(new[] { screen, host.Screen.Do("tap " + leg.ToString("ddd dd MMM")) });
                    }
                    for (int i = 0; i < 100 && CurrentPage() != "PassengerDetailPage"; i++)
                        Thread.Sleep(100);

                    Assert.True(CurrentPage() == "PassengerDetailPage", string.Join("\n-----\n", screens));
                    Assert.All(screens, s => Assert.DoesNotContain("! ", s));
                    // The 17 setup screens plus four leg screens make 21. So [Count - 6] is index
                    // 15, the screen after the second leg's date is answered, and [Count - 2] is
                    // the second leg's list.
                    Assert.DoesNotContain("<toast>", screens[screens.Count - 6]);
                    Assert.Contains("Nairobi (NBO) | Addis Ababa (ADD) | " + day.AddDays(3).ToString("dd MMMM yyyy"), screens[screens.Count - 6]);
                    Assert.Contains("(MultiCityFlightAvailabilityPage)", screens[screens.Count - 2]);
                    // Every leg is selected in the booking of the search.
                    var session = SabreCookieGlobalVariables.SabreCookies.Single(c => c.Key == Backend.Sabre.SessionKey).Value;
                    Assert.Equal(new[] { "ADD", "NBO" }, Backend.Store.Sessions[session].Segments.Select(s => s.Origin));
                    // The backend session keeps one segment per leg, with each leg's day.
                    Assert.Equal(new[] { day, day.AddDays(3) }, Backend.Store.Sessions[session].Segments.Select(s => s.Departure.Date));
                    // The trip summary's heading names each leg's airports.
                    var summary = Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Trip summary");
                    Assert.Contains("== Trip summary (ContentPage) ==", summary);
                    Assert.Contains("\n  ADD - NBO, NBO - ADD\n", summary);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_multi_city_booking_held_to_pay_later_is_listed_in_My_Trips_with_its_airports()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(28);
                try
                {
                    // The shared helper opens the payment page for a multi-city booking whose
                    // second leg is three days after the first.
                    PaymentPageTests.OpenPaymentPage(host, day, day.AddDays(3), multiCity: true);
                    // The terms are ticked and the pay-later option is chosen, so the booking is
                    // held with a PNR and no payment.
                    Do(host, "tap checkbox", "tap Select payment options", "tap Book now pay later", "tap Continue");
                    var pnr = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                    ManageTripTests.BackHome(host);
                    var trips = Do(host, "tap My Trips", "tap Upcoming");

                    // The row shows the first leg's airports.
                    Assert.Contains(" | ADD | NBO | " + day.ToString("ddd, dd MMM yyyy"), trips.Split('\n').Single(l => l.Contains(pnr)));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                    // The Book tab keeps the trip type last picked, so it is switched off
                    // multi-city before the next test.
                    Do(host, "tap Book", "tap lblRoundTrip");
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_passenger_entered_goes_through_the_extras_and_the_price_breakdown_to_the_payment_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    OpenPassengerDetails(host, DateTime.Today.AddDays(4));
                    // Day, month and year, the country code: the pickers the fields open.
                    var screens = new[] { "tap Male", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue" }.Select(host.Screen.Do).ToList();
                    Assert.All(screens, s => Assert.DoesNotContain("! ", s));
                    // Index 11 is the screen after Ethiopia is picked. The country code entry then
                    // shows +251.
                    Assert.Contains("entry #etyCountryCode [Country code]: +251", screens[11]);
                    Assert.Contains("Bekele/Sara", screens.Last());

                    var extras = host.Screen.Do("tap Extras");
                    // A seat from the flight's seat map (row 12 is charged), then one extra bag.
                    var seats = new[] { "tap Seat selection", "tap Bekele/Sara" }.Select(host.Screen.Do).ToList();
                    // Waits for seat 12C on the seat map, picks it, confirms it and continues,
                    // then waits until the extras page is back. The resulting entries are [2]
                    // through [6].
                    seats.AddRange(new[] { Shown(host, "#12C"), host.Screen.Do("tap 12C"), host.Screen.Do("tap OK"), host.Screen.Do("tap ContinueButton"), Shown(host, "(ExtraServicesAllInOnePage)") });
                    var bag = new[] { "tap Extra baggage", "tap stepper", "tap Add to cart" }.Select(host.Screen.Do).ToList();
                    // After one bag is added to the cart, the cart page is awaited by its "Update
                    // cart" text and then left.
                    bag.AddRange(new[] { Shown(host, "Update cart"), host.Screen.Do("back") });
                    host.Screen.Do("tap Continue");
                    var payment = Shown(host, "(PaymentPage)");

                    Assert.Contains("(ExtraServicesAllInOnePage)", extras);
                    Assert.All(seats.Concat(bag), s => Assert.DoesNotContain("! ", s));
                    // seats[3] is the popup shown when the seat is tapped. It names the seat and
                    // its 25 USD charge.
                    Assert.Contains("(SeatConfirmationPopupPage) --\n  12C\n  25 USD", seats[3]);
                    Assert.Contains("Bekele/Sara | 12C", seats[4]);
                    // bag[2], after Add to cart, shows the total of 90 USD for one extra bag.
                    Assert.Contains("Total : 90 USD", bag[2]);
                    Assert.Contains("(PaymentPage)", payment);
                    // The passenger is kept against the session of this search.
                    var session = SabreCookieGlobalVariables.SabreCookies.Single(c => c.Key == Backend.Sabre.SessionKey).Value;
                    var passenger = Assert.Single(Backend.Store.Sessions[session].Passengers);
                    Assert.Equal("Sara", passenger.FirstName);
                    Assert.Equal("12C", passenger.Seats[0]);
                    // The price breakdown the payment page gets: the flight, and the seat and the bag as extras.
                    var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                    var extrasPrice = details.ProductBreakdowns.Single(p => p.label == "ancillary");
                    // The ancillary breakdown sums the seat and the bag: 25 + 90 = 115.
                    Assert.Equal(25 + 90, extrasPrice.total.alternatives.First().First().amount);
                    // The total the app got is the backend session's own total.
                    Assert.Equal(Backend.Store.Sessions[session].Total, details.TotalPrice.alternatives.First().First().amount);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_airport_picker_names_its_groups_collapses_them_and_removes_a_recent_airport()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var picked = Do(host, "tap Book", "tap lblFromAirportName", "tap Bole International");
                    var picker = Do(host, "tap lblFromAirportName");
                    var recentClosed = Do(host, "tap Recently selected");
                    var recentOpen = Do(host, "tap Recently selected");
                    var allClosed = Do(host, "tap All airports");
                    var allOpen = Do(host, "tap All airports");
                    // Its own Delete button: each recent airport listed before it has one.
                    var removed = Do(host, "tap Delete [" + picker.Substring(0, picker.IndexOf("- Bole International")).Split("button: Delete").Length + "]");
                    // Its star marks Bahir Dar a favourite: the favourites tab lists it, and its star there takes it off.
                    var favourites = Do(host, "tap ★ [" + removed.Substring(0, removed.IndexOf("- Bahir Dar")).Split("button: ★").Length + "]", "tap FavoritesAirportPage");
                    // On the favourites tab, the only star takes Bahir Dar off the list. Switching
                    // to the A-Z tab and back shows the empty favourites list.
                    var noFavourite = Do(host, "tap ★", "tap AZAirportPage", "tap FavoritesAirportPage");

                    Assert.Contains("Bole International    #lblFromAirportName", picked);
                    // An open group shows the caret-down glyph, and a collapsed one shows
                    // caret-up, as the screens of the next taps confirm.
                    Assert.Contains("- Recently selected | " + FontAwesome.FACaretDown, picker);
                    Assert.Contains("- Bole International | ADD | ★ | Delete", picker);
                    Assert.Contains("- All airports | " + FontAwesome.FACaretDown, picker);
                    Assert.Contains("- Recently selected | " + FontAwesome.FACaretUp, recentClosed);
                    Assert.DoesNotContain("- Bole International", recentClosed);
                    Assert.Contains("- Bole International | ADD | ★ | Delete", recentOpen);
                    Assert.Contains("- All airports | " + FontAwesome.FACaretUp, allClosed);
                    Assert.DoesNotContain("- Bahir Dar", allClosed);
                    Assert.Contains("- Bahir Dar | BJR", allOpen);
                    // Removed from the recent ones, it is listed with all airports.
                    Assert.DoesNotContain("- Bole International | ADD | ★ | Delete", removed);
                    // Once removed from the recent airports, Bole International is listed after
                    // the All airports header, among all airports.
                    Assert.True(removed.IndexOf("- Bole International | ADD | ★") > removed.IndexOf("- All airports"), removed);
                    Assert.Contains("- Bahir Dar | BJR | ★", favourites);
                    Assert.DoesNotContain("- Bole International", favourites);
                    Assert.Contains("No favorite airport found", noFavourite);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }
    }
}
