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
    /// Manage trip: retrieve a booking by PNR and last name through the service the Add page calls
    /// (SaveMyTripReservation) against the backend stand-in in-process; the not-found branch; the
    /// six-character booking-reference rule.
    /// </summary>
    public class ManageTripTests
    {
        // The headless Forms of the Android stand-in (the refund step's HUD and commands need it).
        static ManageTripTests() => Xamarin.Forms.Forms.Init(null, null);

        static Backend.Booking Booked(string lastName)
        {
            var day = DateTime.Today.AddDays(20).AddHours(9);
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45 };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, Email = "hana@example.com" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        [Fact]
        public async Task Booking_retrieved_by_PNR_and_last_name_is_saved_to_my_trips()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Girma");

                var result = await new SaveMyTripReservation().SaveMyReservation(booking.Pnr.ToLower(), "GIRMA");

                Assert.Equal("OK", result.Item1);
                Assert.False(result.Item2);
                var trips = await BlobCache.LocalMachine.GetObject<List<MyReservation>>(Keys.MyReservation);
                var trip = trips.Single(x => x.PNR == booking.Pnr);
                Assert.Equal("Girma", trip.LastName, ignoreCase: true);
                Assert.Equal("ADD", trip.DepartureAirport);
                Assert.Equal("NBO", trip.ArrivalAirport);
            }
        }

        [Fact]
        public void From_the_start_the_My_Trips_tab_adds_a_seeded_booking_and_opens_its_trip_summary()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var screen = host.Screen;
                foreach (var action in new[] { "tap My Trips", "tap Add trip", "type \"Booking reference\" BEKELE", "type \"Last name\" Bekele", "tap Continue", "pick MyReservationListView BEKELE" })
                    Assert.DoesNotContain("! ", screen.Do(action));

                var summary = screen.Render();
                Assert.Contains("(MyReservationTripSummaryPage)", summary);
                Assert.Contains("| ADD | 08:00 | LHR |", summary);
                Assert.Contains("Bekele/Abebe | " + Backend.Store.Bookings["BEKELE"].Passengers[0].TicketNumber, summary);
                Assert.Contains("btnCancelFlight", summary);
                Assert.Contains("Bekele/Sara", screen.Do("tap Ticket numbers"));
                screen.Do("back");
                // The booking's total, shared out between its passengers, under Price details.
                Assert.Contains(string.Format("{0:n0} USD", Backend.Store.Bookings["BEKELE"].Total), screen.Do("tap Price details"));
                screen.Do("back");
                Assert.Contains("(PassengerListForChangeSeatMap)", screen.Do("tap Change seat"));
                BackHome(host);
            }
        }

        /// <summary>Performs the actions on the started app; each must be possible. Returns the last screen.</summary>
        internal static string Do(AndroidHost.Host host, params string[] actions)
        {
            string screen = null;
            foreach (var action in actions)
            {
                screen = host.Screen.Do(action);
                Assert.False(screen.StartsWith("! "), action + "\n" + screen);
            }
            return screen;
        }

        /// <summary>Adds the booking in My Trips and opens its trip summary.</summary>
        internal static string OpenTrip(AndroidHost.Host host, string pnr, string lastName) =>
            Do(host, "tap My Trips", "tap Add trip", "type \"Booking reference\" " + pnr, "type \"Last name\" " + lastName, "tap Continue", "pick MyReservationListView " + pnr);

        [Fact]
        public void From_the_start_a_booking_reference_not_six_letters_or_not_held_shows_the_apps_message()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var screen = Do(host, "tap My Trips", "tap Add trip", "type \"Booking reference\" BEKE", "type \"Last name\" Bekele", "tap Continue");
                    Assert.Contains(DallaVex.Shared.Resources.ValidBookingReferenceLengthIsSix, screen);

                    screen = Do(host, "type \"Booking reference\" ZZZZZZ", "tap Continue");
                    Assert.Contains("<toast> " + DallaVex.Shared.Resources.ErrorWhileGettingTripDetails, screen);
                    Assert.Contains("(AddReservationPage)", screen);
                }
                finally
                {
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
                var booking = Booked("Kebede");
                try
                {
                    OpenTrip(host, booking.Pnr, "Kebede");
                    // The fare paid less the cancellation fee: 300 + 45 - 150.
                    Assert.Contains("195.00 USD", Do(host, "tap btnCancelFlight"));
                    Assert.Contains("195.00 USD", Do(host, "tap Next"));

                    // Continue confirms the cancellation; the refund's contact form follows.
                    var screen = Do(host, "tap Continue");
                    Assert.Contains("(PaxContact)", screen);
                    Assert.True(booking.Cancelled);
                    screen = Do(host, "tap entTitle", "tap Ms", "tap etyCountryCode", "tap Ethiopia", "type \"Phone number\" 911223344", "tap Submit");
                    Assert.Contains(DallaVex.Shared.Resources.EmailAddressIsRequired, screen);
                    Assert.Contains("Contact saved.", Do(host, "type Email hana@example.com", "tap Submit"));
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
                var newDay = DateTime.Today.AddDays(25);
                try
                {
                    OpenTrip(host, booking.Pnr, "Haile");
                    Assert.Contains("(FlightBookingPage)", Do(host, "tap btnChangeBooking", "tap lblDepartureDate"));
                    // The calendar is the CalleTo activity; the user picks the new day in it.
                    var calendar = host.Activities.OfType<Calleto.CalleToActivity>().Last();
                    host.Loop.InvokeAsync(() => calendar.Answer(Newtonsoft.Json.JsonConvert.SerializeObject(new DallaVex.Shared.Models.ETCalendarResoponseModel { DepartureDateTime = newDay, DateSelectionMode = DallaVex.Shared.Models.DateSelectionMode.OnlyDepartureDate }))).Wait();
                    var screen = Do(host, "tap Find flights");
                    if (screen.Contains("(TravelRestrictionPage)"))
                        screen = Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    Assert.Contains("(ExchangeFlightAvailabilityPage)", screen);

                    screen = Do(host, "pick list " + newDay.ToString("ddd dd MMM"));
                    Assert.Contains("(PaymentPage)", screen);
                    // The exchange's new price is what the payment page charges.
                    Assert.Equal(booking.Exchange.Total, Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount);
                    Do(host, "tap Visa", "tap [ ]", "tap Continue", "type \"First name\" Hana", "type \"Last name\" Haile", "type \"Card number\" 4111111111111111", "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia");
                    // Payments answer unpaid: the exchange's purchase is declined and the booking keeps its flight.
                    Assert.Contains("<toast> The payment was declined.", Do(host, "tap Pay"));
                    Assert.NotEqual(newDay, booking.Segments.Single().Departure.Date);
                    // Paid, the booking flies the flight chosen.
                    Backend.PaymentsStore.AcceptPayments = true;
                    Do(host, "tap Pay");
                    Assert.Equal(newDay, booking.Segments.Single().Departure.Date);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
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
                    Do(host, "tap Change seat", "pick PassengerSeatMapListView Hana");
                    // The seat map draws its seats after the page opens.
                    TestBackend.Until(() => host.Screen.Render().Contains("#11C")).Wait();
                    // Rows up to 12 are priced: the seat's price is asked before it is taken.
                    Assert.Contains("<alert> " + DallaVex.Shared.Resources.PremiumSeat + " / Price :25 USD", Do(host, "tap 11C"));
                    var list = Do(host, "alert " + DallaVex.Shared.Resources.Select);
                    Assert.Contains("Hana | Alemu | 11C", list);
                    Assert.Contains("USD 25", list);
                    Assert.Contains("(PaymentPage)", Do(host, "tap Continue to payment"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        /// <summary>Back to Home on the started app: the tab's pages popped, the Home tab shown.</summary>
        internal static void BackHome(AndroidHost.Host host)
        {
            host.Loop.InvokeAsync(async () =>
            {
                // An alert a test before left open is answered with its last button.
                foreach (var dialog in Xamarin.Forms.Platform.Android.Headless.HeadlessPlatform.Dialogs.ToList())
                    Xamarin.Forms.Platform.Android.Headless.HeadlessPlatform.AnswerDialog(dialog, dialog.Buttons.LastOrDefault());
                var shell = (Xamarin.Forms.Shell)Xamarin.Forms.Application.Current.MainPage;
                for (int i = shell.Navigation.ModalStack.Count; i > 0; i--)
                    await shell.Navigation.PopModalAsync(false);
                await shell.Navigation.PopToRootAsync(false);
                shell.CurrentItem.CurrentItem = shell.CurrentItem.Items[0];
            }).Result.Wait(TimeSpan.FromSeconds(10));
            host.Screen.Render();
        }

        [Fact]
        public async Task Unknown_PNR_gives_the_apps_not_found_message()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var result = await new SaveMyTripReservation().SaveMyReservation("ZZZZZZ", "NOBODY");

                Assert.Equal(DallaVex.Shared.Resources.ErrorWhileGettingTripDetails, result.Item1);
            }
        }

        [Fact]
        public async Task Booking_added_in_my_trips_opens_its_trip_summary_with_the_PNR()
        {
            using (TestBackend.Start())
            using (var navigation = new Navigation())
            {
                var booking = Booked("Girma");
                // What the app's PageServiceHandler answers when the summary is not yet on top.
                IsPageAlreadyPushedAtTheTopEventHandler notOnTop = (s, e) => Task.FromResult(false);
                PageService.GetPageServiceInstance.IsPageAlreadyPushedAtTheTopEvent += notOnTop;

                new Booking.AddReservationViewModel { PNR = booking.Pnr, LastName = "Girma" }.AddReservationContinueButton_Clicked();
                var list = new Booking.MyReservationListViewModel();
                await TestBackend.Until(() => (BlobCache.LocalMachine.GetObject<List<MyReservation>>(Keys.MyReservation).Catch(Observable.Return<List<MyReservation>>(null)).Wait() ?? new List<MyReservation>()).Any(x => x.PNR == booking.Pnr));
                await list.PrepareMyReservationList();
                list.SelectedFutureTrip = list.MyReservationFutureList.Single(x => x.PNR == booking.Pnr);
                await list.ShowSelectedTripDetail(false, new Xamarin.Forms.ListView());
                PageService.GetPageServiceInstance.IsPageAlreadyPushedAtTheTopEvent -= notOnTop;

                var summary = navigation.Last<Booking.MyReservationTripSummaryPage>();
                Assert.NotNull(summary);
                var trip = (Booking.MyReservationTripSummaryViewModel)summary.BindingContext;
                await TestBackend.Until(() => trip.TripSummerySegmentList?.Count > 0);
                Assert.Equal(booking.Pnr, trip.PNR);
                Assert.NotNull(trip.TripSummerySegmentList);
                Assert.Equal("ADD", trip.TripSummerySegmentList.First().DepartureAriport);
            }
        }

        static Booking.IMyReservationService Trips() => new Booking.MyReservationService(new Booking.ApiMyReservationService(Keys.MicroServiceUrl));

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
                var seat = new SeatSelectRequest
                {
                    cookieSabreDataRequest = trip.cookieSabreDataRequest,
                    seatOperations = new List<SeatOperation> { new SeatOperation { seatCode = "12C", passengerIndex = 1, selectedSegment = new SelectedSegment { origin = "ADD", destination = "NBO" } } }
                };

                var answer = await Trips().ReserveSeatAsync(Fusillade.Priority.UserInitiated, seat, "Bearer OAUTH-TOKEN");

                Assert.True(answer.seatOperationResults.Single().successful);
                var again = await Retrieve(booking.Pnr, "Tesfaye");
                Assert.Equal("12C", again.pnr.travelPartsAdditionalDetails.Single().passengers.Single().seat.seatCode);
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
                var passenger = trip.pnr.passengers.Single();
                passenger.preferences.frequentFlyer = new List<FrequentFlyerInitializeSeats> { new FrequentFlyerInitializeSeats { airline = "MN", number = "MN123456" } };

                var answer = await Trips().PassnegerDetailUpdateMTO(Fusillade.Priority.UserInitiated, new Booking.PassengerDetailUpdateRequest
                {
                    PNR = booking.Pnr,
                    cookieSabreDataRequest = trip.cookieSabreDataRequest,
                    PassengersDetail = new Booking.PassengersDetailUpdateRequest { passengers = new List<PassengerInitializeSeats> { passenger } }
                }, "Bearer OAUTH-TOKEN");

                Assert.True(answer.anyUserChange);
                var again = await Retrieve(booking.Pnr, "Alemu");
                Assert.Equal("MN123456", again.pnr.passengers.Single().preferences.frequentFlyer.Single().number);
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

                var answer = await exchange.InitializeExchangeAsync(Fusillade.Priority.UserInitiated, new Booking.ExchangeInitializeRequest { PNR = booking.Pnr, lastName = "Bekele" }, "Bearer OAUTH-TOKEN");

                Assert.Equal("OK", answer.StatusAPI);
                Assert.Equal(TripTypeExch.OneWay, answer.TripType);
                Assert.Equal(booking.Pnr, answer.reloc);
                booking.Ticketed = false;
                var refused = await exchange.InitializeExchangeAsync(Fusillade.Priority.UserInitiated, new Booking.ExchangeInitializeRequest { PNR = booking.Pnr, lastName = "Bekele" }, "Bearer OAUTH-TOKEN");
                Assert.NotEqual("OK", refused.StatusAPI);
            }
        }

        [Fact]
        public async Task Cancel_and_refund_quotes_then_cancels_the_booking()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Kebede");
                var refund = new Booking.Services.CancelAndRefund.CancelAndRefundService(new Booking.Services.CancelAndRefund.ApiCancelAndRefundService(url));

                var init = await refund.InitializationAsync(Fusillade.Priority.UserInitiated, booking.Pnr, "Bearer OAUTH-TOKEN");
                Assert.Equal("OK", init.StatusAPI);
                Assert.True(init.RefundIsApplicable);
                var quote = await refund.CancellationAsync(Fusillade.Priority.UserInitiated, new Booking.Models.CancelAndRefund.CancelAndRefundCancelRequest { cookieSabreDataRequest = init.CookieSabreDataRequest }, "Bearer OAUTH-TOKEN");
                Assert.Equal("OK", quote.StatusAPI);
                Assert.Equal(345 - 150, quote.totalRefund.subElements.Single(x => x.label == "REFUND_SUMMARY").price.alternatives[0][0].amount);
                Assert.NotNull(await Retrieve(booking.Pnr, "Kebede").ContinueWith(t => t.Result.pnr));

                // The refund step as the app runs it: the quote is shown, Continue confirms the cancellation.
                var step = new Booking.ViewModels.CancelAndRefund.CancelAndRefundPaymentViewModel { CookieDataRequest = init.CookieSabreDataRequest, CancelAndRefundCancelResponse = quote, PNR = booking.Pnr, LastName = "Kebede", RefundIsApplicable = false };
                await step.CancelAndRefundPaymentDisplay();
                Assert.Equal("195.00 USD", step.RefundSummary);

                step.ContinueCommand.Execute(null);
                for (int i = 0; i < 50 && !step.IsCancelSuccess; i++) await Task.Delay(100);

                Assert.True(step.IsCancelSuccess);
                Assert.Null((await Retrieve(booking.Pnr, "Kebede")).pnr);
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

                var ticketed = await status.GetPNRStatusAsync(Fusillade.Priority.UserInitiated, new PNRStatusRequest { PNR = booking.Pnr });
                booking.Ticketed = false;
                var held = await status.GetPNRStatusAsync(Fusillade.Priority.UserInitiated, new PNRStatusRequest { PNR = booking.Pnr });

                Assert.True(ticketed.TicketedStatus);
                Assert.False(ticketed.ReadyToBeTicketed);
                Assert.False(held.TicketedStatus);
                Assert.True(held.ReadyToBeTicketed);
            }
        }

        class BookingReference : BaseViewModel
        {
            // The rules AddReservationViewModel puts on PNR.
            [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
            [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "ValidBookingReferenceLengthIsSix", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
            [LetterOnly]
            public string PNR { get; set; }
        }

        [Fact]
        public void Booking_reference_must_be_six_characters()
        {
            var form = new BookingReference();
            Assert.False(form.ValidateProperty("ABCDE", nameof(BookingReference.PNR)));
            Assert.Contains(DallaVex.Shared.Resources.ValidBookingReferenceLengthIsSix, form.GetErrors(nameof(BookingReference.PNR)).Cast<string>());
            Assert.True(form.ValidateProperty("ABCDEF", nameof(BookingReference.PNR)));
        }
    }
}
