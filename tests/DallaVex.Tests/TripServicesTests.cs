/*
 * Exercises trip services in two ways: full runs on the started app driven through
 * ManageTripTests.Do script commands, and direct calls on view models and service clients against
 * a backend started by Start. Each test seeds a booking with Booked into Backend.Store and then
 * checks both what the user sees (screen text, alerts, toasts) and what the backend's
 * TripServicesArea recorded. Toasts, DependencyService registrations, Application.Current and
 * Keys.MicroServiceUrl are shared by every test. Start, and the finally blocks of the UI tests,
 * reset them so that one test's leftovers cannot satisfy another test's waits or assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Services around a booked trip, through the app's own view models, pages and services against
    /// the backend stand-in in-process: pre-order a meal, book an airport service time slot, get and
    /// add a flat-fee upgrade offer, the service-request list; then the rules they rest on.
    /// </summary>
    public class TripServicesTests
    {
        /// <summary>
        /// Field initializers run before a static constructor body, so Toasts already holds its
        /// recorder when it is registered here, before any test runs.
        /// </summary>
        static TripServicesTests()
        {
            Forms.Init(null, null);
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
            // The phone's locale (the Droid head registers its own).
            DependencyService.Register<ILocalize, InvariantLocale>();
        }

        /// <summary>
        /// Returns the invariant culture, so number formatting such as "{0:n0}" gives the same
        /// separators on every machine. SetLocale ignores what it is given, and the device path is
        /// the temp folder.
        /// </summary>
        class InvariantLocale : ILocalize
        {
            public System.Globalization.CultureInfo GetCurrentCultureInfo() => System.Globalization.CultureInfo.InvariantCulture;
            public void SetLocale(System.Globalization.CultureInfo ci) { }
            public string GetDevicePath() => System.IO.Path.GetTempPath();
        }

        /// <summary>
        /// Every read or clear of Shown in this class locks the list itself, so waits and
        /// assertions never see it while Start is emptying it.
        /// </summary>
        static readonly ToastRecorder Toasts = new ToastRecorder();

        /// <summary>
        /// Seeds a confirmed, ticketed booking with one segment departing at 14:00 three days from
        /// today, stores it under a fresh PNR and returns the same object. Tests can therefore read
        /// fields that the app's requests changed on it. A cabin of "Business" gives booking class
        /// C; any other cabin gives Y.
        /// </summary>
        static Backend.Booking Booked(string cabin, string lastName = "Girma")
        {
            var day = DateTime.Today.AddDays(3).AddHours(14);
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 900, Tax = 187, Email = "hana@example.com" };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "LHR", FlightNumber = 700, Departure = day, Arrival = day.AddHours(8), Cabin = cabin, BookingClass = cabin == "Business" ? "C" : "Y" });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, Email = "hana@example.com", TicketNumber = "0712345678901" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        /// <summary>
        /// The URL is picked first. The backend is started on it without its trailing slash, while
        /// Keys.MicroServiceUrl keeps the slash for service clients built afterwards. Callers
        /// dispose the returned backend through a using block.
        /// </summary>
        static Backend.RunningBackend Start()
        {
            var url = TestBackend.FreeUrl();
            var backend = Backend.BackendHost.Start(url.TrimEnd('/'));
            Keys.MicroServiceUrl = url;
            // The colours App.xaml gives the pages on the phone.
            Application.Current = new Application();
            // Each pair is a resource key and a hex colour, converted with Color.FromHex into the
            // fresh application's resource dictionary.
            foreach (var (key, hex) in new[] { ("WindowBackground", "#F5F5F5"), ("etColor", "#2E7D32"), ("lightGreen", "#66BB6A"), ("emphasizedTextColor", "#212121"), ("disabledTextColor", "#9E9E9E") })
                Application.Current.Resources[key] = Color.FromHex(hex);
            // Emptying the list makes a later wait on Shown.Count > 0 depend only on toasts raised
            // in the current test.
            lock (Toasts.Shown) Toasts.Shown.Clear();
            // Tests on the started app put the phone's toast provider in the recorder's place.
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
            return backend;
        }

        /// <summary>Opens an entry of the menu's Services section on the started app.</summary>
        static string Services(AndroidHost.Host host, string item)
        {
            // When the menu's screen text already lists the item, it is tapped directly; otherwise
            // arrowservice is tapped first to show it. The screen text after the final tap is
            // returned.
            if (!ManageTripTests.Do(host, "tap Menu").Contains(item))
                ManageTripTests.Do(host, "tap arrowservice");
            return ManageTripTests.Do(host, "tap " + item);
        }

        [Fact]
        public void From_the_start_Pre_order_meal_from_the_menu_orders_the_meal_chosen()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Business", "Alemu");
                try
                {
                    Assert.Contains("(PreOrderMealPage)", Services(host, "Pre order meal"));
                    // Searching with empty fields must bring up the required-reference message
                    // before any real search is made.
                    Assert.Contains(DallaVex.Shared.Resources.BookingReferenceIsRequired, ManageTripTests.Do(host, "tap btnSearch"));
                    var screen = ManageTripTests.Do(host, "type etrPNR " + booking.Pnr, "type etrLastName Alemu", "tap btnSearch", "pick list ADD - LHR");
                    Assert.Contains("Grilled fish", screen);
                    screen = ManageTripTests.Do(host, "tap Grilled fish", "tap Select", "tap Confirm");

                    Assert.Contains(DallaVex.Shared.Resources.YourMealSelectionIsConfirmed, screen);
                    // Single fails unless the confirmation produced exactly one meal record for
                    // this PNR. The stored value and the meal name written back to the lead
                    // passenger are checked separately.
                    Assert.Equal(102, Backend.TripServicesArea.Meals[booking.Pnr].Single().Value);
                    Assert.Equal("Grilled fish", booking.Lead.Meal);
                    ManageTripTests.Do(host, "alert OK");
                }
                finally
                {
                    // Returning home in finally keeps the next UI test's starting screen the same,
                    // even when an assertion above failed.
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Airport_services_from_the_menu_book_a_massage_time_slot()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Business", "Alemu");
                try
                {
                    Assert.Contains("(AirportServicesPage)", Services(host, "Airport services"));
                    var screen = ManageTripTests.Do(host, "type AddPnrEntry_MealOrder " + booking.Pnr, "type etrLastName Alemu", "tap Search", "pick AirportServicesPaxList HANA ALEMU", "pick collection Massage");
                    Assert.Contains("(AvailableTimeSlotPage)", screen);
                    // Takes the first line of the slot page that starts with "- ", drops that
                    // marker and keeps the text before the first '|'. For example, "- 10:00-11:00
                    // | free" yields "10:00-11:00", which is then picked by name.
                    var slot = screen.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("- ")).Substring(2).Split('|')[0].Trim();
                    // btnConfirm is tapped twice, and the success message is expected only on the
                    // screen that follows the second tap.
                    screen = ManageTripTests.Do(host, "pick AirportServicesVailableTimeSlots " + slot, "tap btnConfirm", "tap btnConfirm");

                    Assert.Contains(DallaVex.Shared.Resources.YourLoungeSelectionIsSuccessful, screen);
                    ManageTripTests.Do(host, "alert OK");
                    var kept = Backend.TripServicesArea.AirportSelections[booking.Pnr].Single();
                    // The stored service type is upper case even though the list shows "Massage",
                    // and the hour range must equal the slot text that was picked.
                    Assert.Equal("MASSAGE", (string)kept["Service_Type"]);
                    Assert.Equal(slot, (string)kept["Hour_Range"]);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Upgrade_from_the_trip_summary_is_priced_in_miles_and_PlusGrade_from_the_menu_opens_the_offer()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Economy", "Alemu");
                try
                {
                    // A member signs in from the menu, then opens the trip.
                    var balance = Backend.Store.Members["ET100000001"].Miles;
                    ManageTripTests.Do(host, "tap Menu", "tap selroRiaLabel", "type entyUserName ET100000001", "type entyPassword Pass1234", "tap btnLogin");
                    ManageTripTests.BackHome(host);
                    var screen = ManageTripTests.OpenTrip(host, booking.Pnr, "Alemu");
                    // The price comes from the backend's own rule for this segment rather than a
                    // literal, so the expected text follows any change to that rule.
                    var miles = Backend.TripServicesArea.UpgradeMiles(booking.Segments[0]);
                    Assert.Contains(string.Format("{0:n0} Miles", miles), ManageTripTests.Do(host, "tap Upgrade"));
                    screen = ManageTripTests.Do(host, "pick FlightUpgradeList ET700");
                    Assert.Contains("(FlatFreeUpgradePaymentPage)", screen);
                    Assert.Contains(string.Format("{0:n0} Miles", balance - miles), screen);
                    // The toast is matched in the screen text with its "<toast> " prefix.
                    // Separately, segment 1 must be listed among the booking's pending upgrades.
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.YouDontHaveEnoughMilesForTheUpgrade, ManageTripTests.Do(host, "tap chkTermsAndConditions", "tap Pay"));
                    Assert.Contains(1, Backend.TripServicesArea.PendingUpgrades[booking.Pnr]);
                    ManageTripTests.BackHome(host);

                    ManageTripTests.Do(host, "tap Menu");
                    // Booking reference and last name are typed into the bid form, and the opened
                    // web page's URL must carry the PNR as a query value.
                    screen = ManageTripTests.Do(host, "tap PlusGrade", "type entyBookingReference " + booking.Pnr, "type entyLastName Alemu", "tap Submit");
                    Assert.Contains("(PlusGradeWebViewPage)", screen);
                    Assert.Contains("plusgrade?pnr=" + booking.Pnr, screen);
                }
                finally
                {
                    // Restores the recorder, then clears the signed-in user and updates the page
                    // service on the app's loop, waiting for completion so the sign-in does not
                    // carry into later tests.
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    host.Loop.InvokeAsync(() => { new Account().ClearUserInformation(); PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public async Task Without_an_email_on_file_the_meal_order_asks_for_one_and_keeps_it()
        {
            using (Start())
            using (var navigation = new Navigation())
            {
                var booking = Booked("Business");
                // Both the booking's and the passenger's emails are cleared, so confirming the
                // meal must lead to the email page instead of the alert.
                booking.Email = null;
                booking.Passengers[0].Email = null;
                new PreOrderMealViewModel { PNR = booking.Pnr, LastName = "Girma" }.SearchMealCommand.Execute(null);
                await TestBackend.Until(() => navigation.Last<PreOrderEligiblePaxPage>() != null);
                // The shared save request is filled once eligible passengers load. The test waits
                // for its first entry before choosing meal 101 on it, because setting the field
                // any earlier would index an empty list.
                var save = PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave;
                await TestBackend.Until(() => save.SaveMealReq?.Count > 0);
                save.SaveMealReq[0].MealID = 101;
                navigation.Last<PreOrderEligiblePaxPage>().ViewModel.ConfirmButtonCommand.Execute(null);
                await TestBackend.Until(() => navigation.Last<PreOrderMealEmailPage>() != null);
                var emailPage = navigation.Last<PreOrderMealEmailPage>();
                Assert.NotNull(emailPage);

                emailPage.ViewModel.Email = "hana.girma@example.com";
                emailPage.ViewModel.EmailConfirmAndSendCommand.Execute(null);
                await TestBackend.Until(() => navigation.Alerts.Count > 0);

                // The alert, the email written back to the passenger and the meal name stored for
                // meal 101 together show the order went through with the new address.
                Assert.Contains(DallaVex.Shared.Resources.YourMealSelectionIsConfirmed, navigation.Alerts);
                Assert.Equal("hana.girma@example.com", booking.Passengers[0].Email);
                Assert.Equal("Doro wat with injera", booking.Passengers[0].Meal);
            }
        }

        [Fact]
        public async Task Economy_booking_gets_the_apps_not_business_class_message()
        {
            using (Start())
            using (var navigation = new Navigation())
            {
                var booking = Booked("Economy");
                new PreOrderMealViewModel { PNR = booking.Pnr, LastName = "Girma" }.SearchMealCommand.Execute(null);
                // Waits for any toast under the lock, then requires the not-business-class message
                // and no navigation to the passenger page.
                await TestBackend.Until(() => { lock (Toasts.Shown) return Toasts.Shown.Count > 0; });

                Assert.Contains(DallaVex.Shared.Resources.FlightNotBusinessClass, Toasts.Shown);
                Assert.Null(navigation.Last<PreOrderEligiblePaxPage>());
            }
        }

        [Fact]
        public async Task Economy_booking_without_status_is_not_qualified_for_airport_services()
        {
            using (Start())
            using (var navigation = new Navigation())
            {
                var booking = Booked("Economy");
                // The airport search uses the same booking shape as the meal test, but is refused
                // with its own qualification message.
                new AirportServicesViewModel { PNR = booking.Pnr, LastName = "Girma" }.SearchMealCommand.Execute(null);
                await TestBackend.Until(() => { lock (Toasts.Shown) return Toasts.Shown.Count > 0; });

                Assert.Contains(DallaVex.Shared.Resources.SorryThisBookingIsNotQualifiedForAirportFacilities, Toasts.Shown);
                Assert.Null(navigation.Last<AirportServicesPaxListPage>());
            }
        }

        [Fact]
        public async Task Upgrade_offer_priced_in_miles_is_added_to_the_booking()
        {
            using (Start())
            {
                var booking = Booked("Economy");
                // The typed wrapper is used through its interface, so the test calls the same
                // members the app uses.
                IFlatFreeUpgradeService upgrades = new FlatFreeUpgradeService(new ApiFlatFreeUpgradeService(Keys.MicroServiceUrl));

                var offers = await upgrades.GetPNRDetailAsync(Fusillade.Priority.UserInitiated, new FlightUpgradeRequest { PNR = booking.Pnr, LastName = "Girma" }, "Bearer OAUTH-TOKEN");

                Assert.Equal("ClientDownload", offers.StatusAPI);
                var part = offers.upgradeOffers.Single().travelPartUpgradeOffers.Single();
                Assert.Equal("ADD", part.travelPart.origin);
                // The single alternative price must be in the miles currency and equal the
                // backend's computed price for the segment.
                var miles = part.totalPrice.alternatives.Single().Single();
                Assert.Equal("FFCURRENCY", miles.currency);
                Assert.Equal(Backend.TripServicesArea.UpgradeMiles(booking.Segments[0]), miles.amount);

                // Adds the first offer by its code, passing back the cookie data from the offer
                // response and the departure formatted to seconds with no zone.
                var added = await upgrades.AddUpgradeOffersAsync(Fusillade.Priority.UserInitiated, new AddUpgradeOfferRequest
                {
                    CookieSabreDataRequest = offers.cookieSabreDataRequest,
                    upgradeOfferOperations = new List<UpgradeOfferOperation> { new UpgradeOfferOperation { code = offers.upgradeOffers[0].code, offerSelected = true, selectedTravelPart = new SelectedTravelPart1 { origin = "ADD", destination = "LHR", departure = part.travelPart.departure.ToString("yyyy-MM-ddTHH:mm:ss") } } },
                }, "Bearer OAUTH-TOKEN");

                Assert.True(added.upgradeOfferOperationResults.Single().successful);
                // A successful result must also leave segment 1 pending on the booking in the
                // backend.
                Assert.Contains(1, Backend.TripServicesArea.PendingUpgrades[booking.Pnr]);
            }
        }

        [Fact]
        public async Task Business_class_booking_has_no_upgrade_offer()
        {
            using (Start())
            {
                var booking = Booked("Business");
                var offers = await new FlatFreeUpgradeService(new ApiFlatFreeUpgradeService(Keys.MicroServiceUrl)).GetPNRDetailAsync(Fusillade.Priority.UserInitiated, new FlightUpgradeRequest { PNR = booking.Pnr, LastName = "Girma" }, "Bearer OAUTH-TOKEN");

                // A business booking gets an ERROR status and a null offer list rather than an
                // empty one.
                Assert.Equal("ERROR", offers.StatusAPI);
                Assert.Null(offers.upgradeOffers);
            }
        }

        [Fact]
        public async Task PlusGrade_bid_on_a_business_booking_shows_the_apps_not_eligible_message()
        {
            using (Start())
            using (var navigation = new Navigation())
            {
                var booking = Booked("Business");
                new PlusGradePageViewModel { BookingReferenceNo = booking.Pnr, LastName = "Girma" }.SubmitPlusGradeButtonCommand.Execute(null);
                await TestBackend.Until(() => navigation.Alerts.Count > 0);

                Assert.Contains(DallaVex.Shared.Resources.FlightNotEligibleForPlusGrade, navigation.Alerts);
                Assert.Null(navigation.Last<PlusGradeWebViewPage>());
            }
        }

        [Fact]
        public async Task Service_request_list_is_read_from_the_backend()
        {
            using (Start())
            {
                // Emptying the Akavache local cache forces the list to be fetched from the running
                // backend rather than returned from an earlier run's stored copy.
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                var list = await new ServiceRequestService(new ApiServiceRequestService(Keys.MicroServiceUrl)).GetServiceRequestAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                Assert.Contains(list.ServiceRequestList, s => s.Code == "WCHR");
                // Besides the wheelchair code, a meal code must be present and typed as a meal
                // request.
                Assert.Contains(list.ServiceRequestList, s => s.Code == "VGML" && s.RequestType == RequestType.Meal);
            }
        }
    }
}
