/*
 * Drives the manage-trip features end to end, either through the started app's screens or through
 * the app's own service classes against a backend host started on a free local URL. Each service
 * test starts the host in a using block and points Keys.MicroServiceUrl at it first, because the
 * services read that static when they are built. UI tests share one started app, so the static
 * helpers below chain actions, fail on any action whose screen starts with "! ", and return to
 * Home in a finally block so the next test starts from the same place. Bookings are seeded
 * straight into Backend.Store, and assertions then read the same objects back, so a change the app
 * makes through the backend is visible without another request. The second class reuses these
 * helpers through a using static for the exchange and refund request forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Manage trip against the backend stand-in in-process: each job from the started app (My Trips,
    /// the booking-reference messages, cancel and refund, change booking, a priced seat), then the
    /// rules the trip summary rests on through the app's services.
    /// </summary>
    public class ManageTripTests
    {
        // The headless Forms of the Android stand-in (the refund step's HUD and commands need it).
        static ManageTripTests() => Xamarin.Forms.Forms.Init(null, null);

        static Backend.Booking Booked(string lastName)
        {
            // Twenty days ahead at 09:00, arriving two hours later at 11:00, so the trip is always
            // upcoming whatever day the test runs.
            var day = DateTime.Today.AddDays(20).AddHours(9);
            // Fare 300 and tax 45 give the 345 total and the 195 refund (345 - 150) that the UI
            // tests expect; a fresh PNR from the store keeps each seeded booking distinct.
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45 };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, Email = "hana@example.com" });
            // Registering the booking under its PNR is what makes it retrievable by the backend; a
            // booking left out of the store would not be found.
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        /// <summary>
        /// Retrieving a trip stores it in the Akavache local cache, which is read back below to
        /// check what My Trips would list.
        /// </summary>
        [Fact]
        public async Task Booking_retrieved_by_PNR_and_last_name_is_saved_to_my_trips()
        {
            // A free port per test lets the host start without clashing with another test's host;
            // the trailing slash is trimmed only for the host, while the services get the URL as
            // returned.
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // Set before any service is created, since the services read the base URL when
                // they are built.
                Keys.MicroServiceUrl = url;
                var booking = Booked("Girma");

                // The PNR goes in lower case and the last name in upper case, so passing shows
                // that retrieval matches both regardless of case.
                var result = await new SaveMyTripReservation().SaveMyReservation(booking.Pnr.ToLower(), "GIRMA");

                Assert.Equal("OK", result.Item1);
                Assert.False(result.Item2);
                // Reads the list the save wrote under Keys.MyReservation; Single fails if the trip
                // was saved twice or not at all.
                var trips = await BlobCache.LocalMachine.GetObject<List<MyReservation>>(Keys.MyReservation);
                var trip = trips.Single(x => x.PNR == booking.Pnr);
                Assert.Equal("Girma", trip.LastName, ignoreCase: true);
                Assert.Equal("ADD", trip.DepartureAirport);
                Assert.Equal("NBO", trip.ArrivalAirport);
            }
        }

        /// <summary>
        /// Removing a trip whose price was never cached must not leave the price store in a state
        /// that stops the next trip's price from being saved.
        /// </summary>
        [Fact]
        public async Task A_trip_removed_before_any_price_was_kept_leaves_the_next_trips_price_saved()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                // Clears the cached total-price entry under its localized key, so the removal
                // below runs with no price kept at all.
                await BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey(Keys.TotalBookingPrice));
                // My Trips' remove of a trip whose price was never kept.
                await new DallaVex.Booking.MyReservationListViewModel().DeleteSelectedMyTripInfoAsync("NOPRCE", isTripPast: false);
                // Seeded only after the removal, so the save below is the first one since the
                // price entry was cleared.
                var booking = Booked("Girma");

                // A successful save also records the booking's price, which GetBookingPriceAsync
                // then lists by PNR.
                Assert.Equal("OK", (await new SaveMyTripReservation().SaveMyReservation(booking.Pnr, "GIRMA")).Item1);
                var prices = await new MyReservationTotalBookingPrice().GetBookingPriceAsync();
                Assert.Contains(prices, p => p.PNR == booking.Pnr);
            }
        }

        [Fact]
        public void From_the_start_the_My_Trips_tab_adds_a_seeded_booking_and_opens_its_trip_summary()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var screen = host.Screen;
                // Each action's screen is checked for the "! " marker the host uses for an action
                // it could not perform; this test checks the whole screen, while Do only checks
                // its start.
                foreach (var action in new[] { "tap My Trips", "tap Add trip", "type \"Booking reference\" BEKELE", "type \"Last name\" Bekele", "tap Continue", "pick MyReservationListView BEKELE" })
                    Assert.DoesNotContain("! ", screen.Do(action));

                // Rendering after the last action shows the trip summary page, its type name in
                // brackets, then its rows.
                var summary = screen.Render();
                Assert.Contains("(MyReservationTripSummaryPage)", summary);
                // The seeded BEKELE booking departs ADD at 08:00 for LHR; the row text must match
                // the host's rendering exactly.
                Assert.Contains("| ADD | 08:00 | LHR |", summary);
                // The passenger row shows last name/first name, then the ticket number the store
                // gave that passenger.
                Assert.Contains("Bekele/Abebe | " + Backend.Store.Bookings["BEKELE"].Passengers[0].TicketNumber, summary);
                Assert.Contains("btnCancelFlight", summary);
                // The ticket-number sheet lists every passenger, so the second passenger appears
                // there too.
                Assert.Contains("Bekele/Sara", screen.Do("tap Ticket numbers"));
                screen.Do("back");
                // The booking's total, shared out between its passengers, under Price details.
                Assert.Contains(string.Format("{0:n0} USD", Backend.Store.Bookings["BEKELE"].Total), screen.Do("tap Price details"));
                screen.Do("back");
                // Change seat first opens the list of passengers to pick from, before any seat
                // map.
                Assert.Contains("(PassengerListForChangeSeatMap)", screen.Do("tap Change seat"));
                // Called outside a finally block, so a failed assertion above leaves the app on
                // this page.
                BackHome(host);
            }
        }

        /// <summary>The screen once it shows text (the app answers the backend on other threads).</summary>
        internal static string Shown(AndroidHost.Host host, string text)
        {
            // Each loop renders afresh, because the app updates the screen on other threads when
            // backend answers arrive.
            var screen = host.Screen.Render();
            // Up to 100 polls 100 ms apart, about ten seconds; once the time runs out, the last
            // screen is returned whether or not it holds the text, so the caller's assertion
            // reports what was shown.
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            return screen;
        }

        /// <summary>
        /// The type name of the page on top in the Shell, or null when the main page is not a Shell
        /// or has no current page.
        /// </summary>
        internal static string CurrentPage() => (Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.Shell)?.CurrentPage?.GetType().Name;

        /// <summary>Performs the actions on the started app; each must be possible. Returns the last screen.</summary>
        internal static string Do(AndroidHost.Host host, params string[] actions)
        {
            // With no actions, null is returned.
            string screen = null;
            foreach (var action in actions)
            {
                screen = host.Screen.Do(action);
                // The failure message carries the action and the whole screen, so a failing step
                // shows what was on screen at that moment.
                Assert.False(screen.StartsWith("! "), action + "\n" + screen);
            }
            return screen;
        }

        /// <summary>Adds the booking in My Trips and opens its trip summary.</summary>
        internal static string OpenTrip(AndroidHost.Host host, string pnr, string lastName) =>
            Do(host, "tap My Trips", "tap Add trip", "type \"Booking reference\" " + pnr, "type \"Last name\" " + lastName, "tap Continue", "pick MyReservationListView " + pnr);

        /// <summary>
        /// Two errors on one form: a reference shorter than six characters is caught before any
        /// request, and a well-formed one the store does not hold is refused after the request.
        /// </summary>
        [Fact]
        public void From_the_start_a_booking_reference_not_six_letters_or_not_held_shows_the_apps_message()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // "BEKE" has four letters, so the length check fires and Continue does not
                    // leave the page.
                    var screen = Do(host, "tap My Trips", "tap Add trip", "type \"Booking reference\" BEKE", "type \"Last name\" Bekele", "tap Continue");
                    Assert.Contains(DallaVex.Shared.Resources.ValidBookingReferenceLengthIsSix, screen);

                    // ZZZZZZ passes the length check, reaches the backend and is not found there;
                    // the app answers with a toast and stays on the add-trip page.
                    screen = Do(host, "type \"Booking reference\" ZZZZZZ", "tap Continue");
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.ErrorWhileGettingTripDetails, screen);
                    Assert.Contains("(AddReservationPage)", screen);
                }
                finally
                {
                    // Run in finally so the shared app returns to Home even when an assertion
                    // above fails.
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Cancel_flight_quotes_the_refund_cancels_the_booking_and_keeps_the_refund_contact()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // Seeded after the app has started, which works because the backend looks bookings
                // up in the store at request time.
                var booking = Booked("Kebede");
                try
                {
                    OpenTrip(host, booking.Pnr, "Kebede");
                    // The fare paid less the cancellation fee: 300 + 45 - 150.
                    Assert.Contains("195.00 USD", Do(host, "tap btnCancelFlight"));
                    // The quote is shown again on the next step, with the same amount.
                    Assert.Contains("195.00 USD", Do(host, "tap Next"));

                    // Continue confirms the cancellation; the refund's contact form follows.
                    var screen = Do(host, "tap Continue");
                    Assert.Contains("(PaxContact)", screen);
                    // The backend sets Cancelled on the stored object, so the test reads it here
                    // without another retrieval.
                    Assert.True(booking.Cancelled);
                    // Title, country code and phone are filled in but no email is given, so Submit
                    // must show the email-required message instead of saving.
                    screen = Do(host, "tap entTitle", "tap Ms", "tap etyCountryCode", "tap Ethiopia", "type \"Phone number\" 911223344", "tap Submit");
                    Assert.Contains(DallaVex.Shared.Resources.EmailAddressIsRequired, screen);
                    Assert.Contains("Contact saved.", Do(host, "type Email hana@example.com", "tap Submit"));
                    // The backend keeps refund contacts keyed by PNR; the phone number is stored
                    // as typed, without the country code picked.
                    Assert.Equal("911223344", (string)Backend.ManageTripArea.RefundContacts[booking.Pnr]["PhoneNumber"]);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Change_booking_moves_the_booking_to_the_flight_chosen_and_asks_for_its_payment()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Haile");
                // Five days after the booked flight's date (20 days ahead), so the date checks at
                // the end can tell the old flight from the new one.
                var newDay = DateTime.Today.AddDays(25);
                try
                {
                    OpenTrip(host, booking.Pnr, "Haile");
                    // The "alert" action answers the open date picker with the date in yyyy-MM-dd
                    // form.
                    Assert.Contains("(FlightBookingPage)", Do(host, "tap btnChangeBooking", "tap lblDepartureDate", "alert " + newDay.ToString("yyyy-MM-dd")));
                    var screen = Do(host, "tap Find flights");
                    // The travel restriction page appears only in some runs; when it does, it is
                    // dismissed and the flow continues.
                    if (screen.Contains("(TravelRestrictionPage)"))
                        screen = Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    // Must hold after either path through the restriction page.
                    Assert.Contains("(ExchangeFlightAvailabilityPage)", screen);

                    // The flight list rows are labelled by day in "ddd dd MMM" form, so the row
                    // for the new date is picked by that text.
                    screen = Do(host, "pick list " + newDay.ToString("ddd dd MMM"));
                    Assert.Contains("(PaymentPage)", screen);
                    // What the exchange costs more than the booking is what the payment page charges.
                    Assert.Equal(Math.Round(booking.Exchange.Total - booking.Total, 2), Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount);
                    Do(host, "tap Visa", "tap [ ]", "tap Continue", "type \"First name\" Hana", "type \"Last name\" Haile", "type \"Card number\" 4111111111111111", "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia");
                    // Payments answer unpaid: the exchange's purchase is declined and the booking keeps its flight.
                    Assert.Contains("<toast> The payment was declined.", Do(host, "tap Pay"));
                    // Still the old departure date after the decline, so a declined payment leaves
                    // the booking's flight unchanged.
                    Assert.NotEqual(newDay, booking.Segments.Single().Departure.Date);
                    // Paid, the booking flies the flight chosen.
                    Backend.PaymentsStore.AcceptPayments = true;
                    // The same Pay on the same page, now with payments accepted.
                    Do(host, "tap Pay");
                    // The move happens only once payment succeeds, and only then does the single
                    // segment carry the new date.
                    Assert.Equal(newDay, booking.Segments.Single().Departure.Date);
                }
                finally
                {
                    // A static flag shared with other tests; it is reset in finally so later tests
                    // see payments declined again.
                    Backend.PaymentsStore.AcceptPayments = false;
                    BackHome(host);
                }
            }
        }

        /// <summary>
        /// Before any seat is picked, the Change seat page shows the booking's total from the fare
        /// and tax.
        /// </summary>
        [Fact]
        public void From_the_start_Change_seat_shows_the_bookings_total()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Alemu");
                try
                {
                    OpenTrip(host, booking.Pnr, "Alemu");
                    // The booking's price breakdown: fare and taxes, 300 + 45.
                    Assert.Contains("USD 345", Do(host, "tap Change seat"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Change_booking_s_nearby_airports_refreshed_list_the_departure_country_s_other_airports()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // Settings.Current is app-wide, so the old country code is kept here and restored
                // in finally.
                var settings = Settings.Current;
                var kept = settings.DefaultAirportCountryCode;
                try
                {
                    // The default airport's country (Kenya) is not the departure's (Addis Ababa, Ethiopia).
                    settings.DefaultAirportCountryCode = "KE";
                    OpenTrip(host, Booked("Haile").Pnr, "Haile");
                    // The refresh makes the nearby-airports list load again for the departure
                    // airport's country, not the default airport's.
                    var screen = Do(host, "tap btnChangeBooking", "tap lblFromAirportName", "tap NearByAirportPage", "refresh list");
                    // A listed row in the host's "- name | code" form shows an airport in the
                    // departure's country other than the departure itself.
                    Assert.Contains("- Bahir Dar | BJR", screen);
                }
                finally
                {
                    settings.DefaultAirportCountryCode = kept;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_priced_seat_chosen_on_the_trip_summary_goes_to_payment()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Booked("Alemu");
                try
                {
                    OpenTrip(host, booking.Pnr, "Alemu");
                    // Picking the passenger by first name opens that passenger's seat map.
                    Do(host, "tap Change seat", "pick PassengerSeatMapListView Hana");
                    // The seat map draws its seats after the page opens.
                    Shown(host, "#11C");
                    // Rows up to 12 are priced: the seat's price is asked before it is taken.
                    Assert.Contains("<alert> " + DallaVex.Shared.Resources.PremiumSeat + " / Price :25 USD", Do(host, "tap 11C"));
                    // Answering the price alert with the Select button takes the seat and returns
                    // to the passenger list with the price added.
                    var list = Do(host, "alert " + DallaVex.Shared.Resources.Select);
                    Assert.Contains("Hana | Alemu | 11C", list);
                    // The seat's 25 USD shows in the list as the amount to pay.
                    Assert.Contains("USD 25", list);
                    // A seat with a price leads to the payment page instead of being reserved at
                    // once.
                    Assert.Contains("(PaymentPage)", Do(host, "tap Continue to payment"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        /// <summary>Books one passenger ADD-NBO on the day from the Book tab and holds it to pay later: its confirmation shows.</summary>
        internal static void HoldNewBooking(AndroidHost.Host host, DateTime day, string firstName, string lastName, string email)
        {
            // The one-way search from ADD to NBO, with the date set through the date picker's
            // alert.
            Do(host, "tap Book", "tap lblOneWay", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International",
                "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Find flights");
            // The results arrive asynchronously, so it waits for the day's 08:00 flight to show
            // before tapping it.
            Shown(host, day.ToString("ddd dd MMM") + " 08:00");
            // Birth date fields are picker alerts, so the year, month and day are answered one at
            // a time; the email and phone fill the contact part.
            Do(host, "tap " + day.ToString("ddd dd MMM") + " 08:00", "tap Male", "type etryFirstName " + firstName, "type etrLastName " + lastName, "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                "type etyEmail " + email, "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
            // The payment methods appear only after the page has loaded its options.
            Shown(host, "Master card");
            // The checkbox must be ticked before Continue; the pay-later option holds the booking
            // without taking payment.
            Do(host, "tap checkbox", "tap Select payment options", "tap Book now pay later", "tap Continue");
        }

        /// <summary>Back to Home on the started app: the tab's pages popped, the Home tab shown.</summary>
        internal static void BackHome(AndroidHost.Host host)
        {
            // Run on the host's loop, because Shell navigation must happen on the app's UI thread.
            host.Loop.InvokeAsync(async () =>
            {
                // An alert a test before left open is answered with its last button.
                foreach (var dialog in Xamarin.Forms.Platform.Android.Headless.HeadlessPlatform.Dialogs.ToList())
                    Xamarin.Forms.Platform.Android.Headless.HeadlessPlatform.AnswerDialog(dialog, dialog.Buttons.LastOrDefault());
                var shell = (Xamarin.Forms.Shell)Xamarin.Forms.Application.Current.MainPage;
                // Counts down from the stack's size at the start, popping one modal page per pass
                // without animation.
                for (int i = shell.Navigation.ModalStack.Count; i > 0; i--)
                    await shell.Navigation.PopModalAsync(false);
                // Modals go first; then the current tab's navigation stack is popped to its root
                // page.
                await shell.Navigation.PopToRootAsync(false);
                // Selects the first section of the current Shell item, which is the Home tab.
                shell.CurrentItem.CurrentItem = shell.CurrentItem.Items[0];
            }).Result.Wait(TimeSpan.FromSeconds(10));
            // A render after navigating, so the next action starts from an up-to-date screen.
            host.Screen.Render();
        }

        /// <summary>
        /// A new service each call, built from Keys.MicroServiceUrl as it is now, so it always
        /// targets the current test's host.
        /// </summary>
        static Booking.IMyReservationService Trips() => new Booking.MyReservationService(new Booking.ApiMyReservationService(Keys.MicroServiceUrl));

        /// <summary>
        /// Retrieval by PNR and last name with a fixed bearer string; the answer carries the cookie
        /// data that later update requests send back.
        /// </summary>
        static async Task<InitializeSeatsMTOResponse> Retrieve(string pnr, string lastName) =>
            await Trips().InitializePassengerPNR(Fusillade.Priority.UserInitiated, new InitializeSeatsMTORequest { PNR = pnr, LastName = lastName }, "Bearer OAUTH-TOKEN");

        [Fact]
        public async Task Seat_changed_for_a_booking_shows_on_the_next_retrieval()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Tesfaye");
                var trip = await Retrieve(booking.Pnr, "Tesfaye");
                // The retrieval's cookie data goes back with the seat request, tying the change to
                // the booking just retrieved.
                var seat = new SeatSelectRequest
                {
                    cookieSabreDataRequest = trip.cookieSabreDataRequest,
                    seatOperations = new List<SeatOperation> { new SeatOperation { seatCode = "14C", passengerIndex = 1, selectedSegment = new SelectedSegment { origin = "ADD", destination = "NBO" } } }
                };

                // Each seat operation gets a result of its own; with one operation sent, Single
                // expects exactly one back.
                var answer = await Trips().ReserveSeatAsync(Fusillade.Priority.UserInitiated, seat, "Bearer OAUTH-TOKEN");

                Assert.True(answer.seatOperationResults.Single().successful);
                // A fresh retrieval, so the seat is read from what the backend stored, not from
                // the request just sent.
                var again = await Retrieve(booking.Pnr, "Tesfaye");
                Assert.Equal("14C", again.pnr.travelPartsAdditionalDetails.Single().passengers.Single().seat.seatCode);
            }
        }

        [Fact]
        public async Task Frequent_flyer_number_added_to_a_passenger_is_kept()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Alemu");
                var trip = await Retrieve(booking.Pnr, "Alemu");
                // The passenger object from the retrieval is changed and sent back whole, so the
                // other details stay as retrieved.
                var passenger = trip.pnr.passengers.Single();
                passenger.preferences.frequentFlyer = new List<FrequentFlyerInitializeSeats> { new FrequentFlyerInitializeSeats { airline = "MN", number = "MN123456" } };

                var answer = await Trips().PassnegerDetailUpdateMTO(Fusillade.Priority.UserInitiated, new Booking.PassengerDetailUpdateRequest
                {
                    PNR = booking.Pnr,
                    cookieSabreDataRequest = trip.cookieSabreDataRequest,
                    PassengersDetail = new Booking.PassengersDetailUpdateRequest { passengers = new List<PassengerInitializeSeats> { passenger } }
                }, "Bearer OAUTH-TOKEN");

                // The answer reports whether any user detail changed; adding a number must count
                // as a change.
                Assert.True(answer.anyUserChange);
                var again = await Retrieve(booking.Pnr, "Alemu");
                Assert.Equal("MN123456", again.pnr.passengers.Single().preferences.frequentFlyer.Single().number);
                Assert.Equal("MN", again.pnr.passengers.Single().preferences.frequentFlyer.Single().airline);
            }
        }

        [Fact]
        public async Task Exchange_starts_for_a_ticketed_booking_only()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Bekele");
                var exchange = new Booking.ExchangeService(new Booking.ApiExchangeService(url));

                // The seeded booking is ticketed and has one segment, so the exchange starts as
                // one way and names the booking's PNR as the reloc.
                var answer = await exchange.InitializeExchangeAsync(Fusillade.Priority.UserInitiated, new Booking.ExchangeInitializeRequest { PNR = booking.Pnr, lastName = "Bekele" }, "Bearer OAUTH-TOKEN");

                Assert.Equal("OK", answer.StatusAPI);
                Assert.Equal(TripTypeExch.OneWay, answer.TripType);
                Assert.Equal(booking.Pnr, answer.reloc);
                // Changed on the stored object, which the backend reads on the next request, so no
                // new booking is needed.
                booking.Ticketed = false;
                var refused = await exchange.InitializeExchangeAsync(Fusillade.Priority.UserInitiated, new Booking.ExchangeInitializeRequest { PNR = booking.Pnr, lastName = "Bekele" }, "Bearer OAUTH-TOKEN");
                // Any status other than "OK" counts as refused; the exact text is not checked.
                Assert.NotEqual("OK", refused.StatusAPI);
            }
        }

        [Fact]
        public async Task PNR_status_tells_a_held_booking_from_a_ticketed_one()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Tadesse");
                var status = new PNRStatusService(new Booking.ApiPNRStatusService(url));

                // Read while the seeded booking is still ticketed.
                var ticketed = await status.GetPNRStatusAsync(Fusillade.Priority.UserInitiated, new PNRStatusRequest { PNR = booking.Pnr });
                booking.Ticketed = false;
                // Read again after the stored booking is marked unticketed; both answers come from
                // the same PNR.
                var held = await status.GetPNRStatusAsync(Fusillade.Priority.UserInitiated, new PNRStatusRequest { PNR = booking.Pnr });

                // The two flags are opposite in each state: ticketed means not ready to be
                // ticketed, and held means ready.
                Assert.True(ticketed.TicketedStatus);
                Assert.False(ticketed.ReadyToBeTicketed);
                Assert.False(held.TicketedStatus);
                Assert.True(held.ReadyToBeTicketed);
            }
        }

        [Fact]
        public void From_the_start_the_booking_confirmation_adds_a_frequent_flyer_number_and_a_meal_to_the_passenger()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(21);
                try
                {
                    // A new booking held to pay later: its confirmation offers the passenger options.
                    HoldNewBooking(host, day, "Sara", "Mekonnen", "sara@example.com");
                    // The PNR of the new booking is read from the app's global flight details,
                    // which the booking flow filled in.
                    var pnr = Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                    // The lead passenger object of the stored booking, watched below for the meal
                    // update.
                    var passenger = Backend.Store.Bookings[pnr].Lead;

                    Assert.Contains("(MyTripOptionAddFrequentFlyer)", Do(host, "tap Add frequent flyer number", "tap Continue"));
                    // SAVE with no programme chosen must show the programme-required message and
                    // stay on the form.
                    Assert.Contains(DallaVex.Shared.Resources.FrequentFlyerProgramIsRequired, Do(host, "tap SAVE"));
                    var screen = Do(host, "tap etyFrequentFlyerProgram", "tap Miles & More", "type \"Frequent flyer number\" MM9988776", "tap SAVE");
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.FrequentFlyerSuccessfullyAdded, screen);
                    // Saving the frequent flyer number returns to the confirmation page, where the
                    // meal option is offered next.
                    Assert.Contains("(TicketConfirmationPage)", screen);
                    Do(host, "tap Update meal preference", "tap Continue", "tap etyMealRequest", "tap Vegetarian meal", "tap SAVE");
                    // The meal is saved asynchronously, so it waits until the backend has set it
                    // before retrieving.
                    TestBackend.Until(() => passenger.Meal != null).Wait();

                    // The next retrieval shows both.
                    var again = Task.Run(() => Retrieve(pnr, "Mekonnen")).Result.pnr.passengers.Single();
                    Assert.Equal("MM9988776", again.preferences.frequentFlyer.Single().number);
                    // The programme picked is sent by its code, not by the name shown.
                    Assert.Equal("LH", again.preferences.frequentFlyer.Single().airline);
                    // The meal is stored by the code the picker option maps to, not by the label
                    // shown.
                    Assert.Equal("VGML", again.preferences.specialPreferences.mealPreference);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Update_passenger_details_with_a_birth_date_on_the_booking_sends_the_passport_typed()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // A booking made with the passenger's birth date (1990-05-05), which the form shows by its day, month and year.
                    HoldNewBooking(host, DateTime.Today.AddDays(23), "Hana", "Desta", "hana@example.com");
                    var pnr = Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                    // Back to Home first, so My Trips opens from its root and shows the held
                    // booking under Upcoming.
                    BackHome(host);
                    // The held booking is already in My Trips after the booking flow, so no Add
                    // trip is needed.
                    var form = Do(host, "tap My Trips", "tap Upcoming", "pick MyReservationListView " + pnr, "tap Passenger details", "tap Update passenger details");
                    Assert.Contains("entry [Year of birth]: 1990", form);

                    // The booking's contact phone carries no country code: SAVE shows the field's message.
                    Assert.Contains(DallaVex.Shared.Resources.CountryCodeIsRequired, Do(host, "tap SAVE"));

                    // Country code, document type, issuing country and nationality are chosen from their pickers.
                    Do(host, "type Email hana.desta@example.com", "tap \"Country code\"", "pick Kenya", "tap \"Document type\"", "pick " + DallaVex.Shared.Resources.Passport,
                        "type \"Document number\" EP1234567", "tap \"Issuing country\"", "pick Ethiopia", "tap Nationality", "pick Kenyan",
                        "type \"Expiry day\" 15", "type \"Expiry month\" December", "type \"Expiry year\" " + DateTime.Today.AddYears(5).Year, "tap SAVE");
                    var updated = "<toast> " + DallaVex.Shared.Resources.PassengerDetailsSucessfullyUpdated;
                    // The toast can appear after SAVE has returned, so Shown waits for it before
                    // the check.
                    Assert.Contains(updated, Shown(host, updated));
                    Assert.Equal("hana.desta@example.com", Backend.Store.Bookings[pnr].Lead.Email);
                    // The nationality is stored by country code, not by the name picked.
                    Assert.Equal("KE", Backend.Store.Bookings[pnr].Lead.Nationality);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Change_seat_on_a_partner_operated_flight_takes_the_partners_booking_reference_and_reserves_the_seat()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // A booking seeded by the store with a flight operated by a partner.
                var booking = Backend.Store.Bookings["PARTNR"];
                // Cleared before and after, so a seat kept from an earlier run cannot affect what
                // the seat map or retrieval shows.
                booking.Lead.Seats.Clear();
                try
                {
                    OpenTrip(host, "PARTNR", "Wolde");
                    // The flight is operated by LH, one of the partners: its seat map comes from the partner.
                    var map = Do(host, "tap Change seat", "pick PassengerSeatMapListView Dawit");
                    Assert.Contains("Booking reference (LH)", map);
                    // The partner's seat map is drawn after the page opens, so it waits for a seat
                    // to show before tapping.
                    Shown(host, "#15A");
                    // Selecting a seat before the partner's booking reference is typed shows the
                    // required message and reserves nothing.
                    Assert.Contains(DallaVex.Shared.Resources.BookingReferenceIsRequired, Do(host, "tap 14A", "alert " + DallaVex.Shared.Resources.Select));

                    // With the partner's reference typed, selecting 15A reserves it at once and
                    // returns to the passenger list.
                    var list = Do(host, "type PNREntry LHREF1", "tap 15A", "alert " + DallaVex.Shared.Resources.Select);
                    Assert.Contains("Dawit | Wolde | 15A", list);
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.YourSeatHasBeenReserved, list);
                    // Read back from the backend: the seat the partner flow reserved is the
                    // passenger's seat on the booking's single part.
                    Assert.Equal("15A", Task.Run(() => Retrieve("PARTNR", "Wolde")).Result.pnr.travelPartsAdditionalDetails.Single().passengers.Single().seat.seatCode);
                }
                finally
                {
                    booking.Lead.Seats.Clear();
                    BackHome(host);
                }
            }
        }
    }
}

namespace DallaVex.Tests
{
    using static DallaVex.Tests.ManageTripTests;

    /// <summary>
    /// The exchange and refund request forms, from the menu's Contact us: what the user fills in reaches
    /// the backend, which records a request on the booking holding the ticket; the app shows the case id.
    /// </summary>
    public class ManageTripRequestFormsTests
    {
        /// <summary>Menu, Contact us (its section stays open from the last visit), Exchange or refund request, then the form.</summary>
        static string Form(AndroidHost.Host host, string form)
        {
            // The Contact us section keeps its open or closed state between visits, so the arrow
            // is tapped only when the menu does not already show the entry; tapping it when open
            // would close it.
            if (!Do(host, "tap Menu").Contains("Exchange or refund request"))
                Do(host, "tap arrowcontact");
            // Opens the request page, then the Exchange or Refund form named by the caller.
            return Do(host, "tap Exchange or refund request", "tap " + form);
        }

        /// <summary>
        /// The contact part both forms share: original travel date, email, country code, phone, the
        /// checkbox and Submit; returns the screen after Submit.
        /// </summary>
        static string Contact(AndroidHost.Host host, string date, string email) =>
            Do(host, "tap Orginal travel date", "alert " + date, "type Email " + email, "tap Country code", "pick Ethiopia", "type \"Phone number\" 911000000", "tap checkbox", "tap Submit");

        [Fact]
        public void From_the_start_the_exchange_request_form_is_recorded_on_the_booking_and_shows_its_case_id()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Backend.Store.Bookings["BEKELE"];
                // Cleared first, so the case id read below can only come from this run's request.
                booking.Requests.Clear();
                // The second passenger's ticket, showing that a ticket on the booking other than
                // the first one is accepted.
                var ticket = booking.Passengers[1].TicketNumber;
                try
                {
                    Form(host, "Exchange");
                    // The reference is typed in lower case and still finds the booking; the time
                    // and payment fields are answered through their alerts.
                    Do(host, "type \"Booking reference\" bekele", "type \"Ticket number\" " + ticket, "type \"Flight sector\" ADD-LHR", "tap New travel date", "alert " + DateTime.Today.AddDays(40).ToString("yyyy-MM-dd"),
                        "type \"Flight number\" ET700", "tap etySelectFlightTime", "alert Morning", "tap etyPaymentOption", "alert Credit card", "type \"Request description\" Move me a month on");
                    var screen = Contact(host, booking.Segments[0].Departure.ToString("yyyy-MM-dd"), "sara@example.com");

                    // The backend records requests on the booking keyed by kind and ticket; the
                    // value is the case id shown to the user.
                    var id = booking.Requests["EXCHANGE " + ticket];
                    // The resource string's {0} placeholder filled with the recorded id must match
                    // the app's message exactly.
                    Assert.Contains(DallaVex.Shared.Resources.YourExchangeRequestSubmittedWithCaseID.Replace("{0}", id), screen);
                    // Answering the message's OK returns to the exchange and refund page.
                    Assert.Contains("(ExchangeAndRefundPage)", Do(host, "alert OK"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_refund_request_form_finds_the_booking_by_ticket_and_name_and_shows_its_case_id()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Backend.Store.Bookings["DUBAIX"];
                booking.Requests.Clear();
                // The lead passenger's ticket is what the backend looks the booking up by.
                var ticket = booking.Lead.TicketNumber;
                try
                {
                    Form(host, "Refund");
                    // No booking reference: the app sends "-", the ticket finds the booking.
                    var screen = Do(host, "type \"Full name\" Yonas Tesfaye", "type \"Ticket number\" " + ticket, "type Remark Cannot travel");
                    screen = Contact(host, booking.Segments[0].Departure.ToString("yyyy-MM-dd"), "yonas@example.com");

                    // The case id recorded under "REFUND " and the ticket, put into the resource
                    // message, must be what the app shows.
                    Assert.Contains(DallaVex.Shared.Resources.YourRefundRequestSubmittedWithCaseID.Replace("{0}", booking.Requests["REFUND " + ticket]), screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_empty_refund_form_shows_the_apps_messages_and_a_ticket_the_booking_does_not_hold_is_refused()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // Two seeded bookings, both cleared below, so any request recorded by the backend
                // would show up in the checks at the end.
                var girma = Backend.Store.Bookings["GIRMAH"];
                var dubai = Backend.Store.Bookings["DUBAIX"];
                girma.Requests.Clear();
                dubai.Requests.Clear();
                try
                {
                    Form(host, "Refund");
                    // Submit on an empty form shows each required-field message at once, without
                    // sending anything.
                    var screen = Do(host, "tap Submit");
                    Assert.Contains(DallaVex.Shared.Resources.FullNameIsRequired, screen);
                    Assert.Contains(DallaVex.Shared.Resources.TicketNumberIsRequired, screen);
                    Assert.Contains(DallaVex.Shared.Resources.OriginalTravelDateIsRequired, screen);

                    // Girma's ticket under the booking reference DUBAIX.
                    Do(host, "type \"Full name\" Hana Girma", "type \"Booking reference\" DUBAIX", "type \"Ticket number\" " + girma.Lead.TicketNumber);
                    screen = Contact(host, girma.Segments[0].Departure.ToString("yyyy-MM-dd"), "hana@example.com");

                    // The app shows this resource message with the ticket number put in its {0}.
                    Assert.Contains(DallaVex.Shared.Resources.RefundRequestAlreadyExistsWithTicketNumber.Replace("{0}", girma.Lead.TicketNumber), screen);
                    // Neither booking gains a request, so the mismatched ticket and reference are
                    // refused before anything is recorded.
                    Assert.Empty(girma.Requests);
                    Assert.Empty(dubai.Requests);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }
    }
}
