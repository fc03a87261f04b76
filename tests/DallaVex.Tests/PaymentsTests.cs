using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Payments against the backend stand-in in-process: on the started app, a held booking's
    /// payment link opens its payment page, a card is declined (the default) with the app's
    /// message, a 3-D Secure card opens the bank's page, and an accepted payment tickets the
    /// booking and shows the confirmation; through the app's services, a booking held (hold and
    /// pay later) and a FlyGate order forwarded unpaid.
    /// </summary>
    public class PaymentsTests
    {
        static PaymentsTests()
        {
            Forms.Init(null, null);
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
        }

        static readonly ToastRecorder Toasts = new ToastRecorder();

        static Backend.Booking Held(string lastName)
        {
            var day = DateTime.Today.AddDays(30).AddHours(8);
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "HOLD", Fare = 410, Tax = 62 };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "LHR", FlightNumber = 700, Departure = day, Arrival = day.AddHours(8) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Type = "ADT", Title = "Mr", FirstName = "Dawit", LastName = lastName, Email = "dawit@example.com" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        /// <summary>
        /// On the started app: the payment link of a held booking (as the airline's email sends it)
        /// opens the app, the Home page takes it to the payment page of the booking, Visa is chosen
        /// and the card form filled in; returns the screen after Pay.
        /// </summary>
        static string PayHeldBookingByCard(AndroidHost.Host host, Backend.Booking booking, string cardNumber)
        {
            host.OpenLink($"https://dallavex.example/pay?pnr={booking.Pnr}&lastName={booking.Passengers[0].LastName}");
            host.Screen.Do("tap My Trips");
            var options = host.Screen.Do("tap Home");
            for (int i = 0; i < 100 && !options.Contains("Master card"); i++)
            {
                Thread.Sleep(100);
                options = host.Screen.Render();
            }
            Assert.Contains("(PaymentPage)", options);
            Assert.Contains("Visa", options);
            host.Screen.Do("tap Visa");
            Assert.Contains("(PaymentDetailPage)", host.Screen.Do("tap Continue"));
            foreach (var action in new[] { "type \"First name\" Dawit", "type \"Last name\" Bekele", "type \"Card number\" " + cardNumber, "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia" })
                Assert.DoesNotContain("! ", host.Screen.Do(action));
            return host.Screen.Do("tap Pay");
        }

        static string CurrentPage() => (Application.Current.MainPage as Shell)?.CurrentPage?.GetType().Name;

        [Fact]
        public void From_the_start_a_held_booking_paid_by_card_is_declined_and_a_3D_Secure_card_is_approved_on_the_banks_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    var booking = Held("Bekele");
                    var screen = PayHeldBookingByCard(host, booking, "4111111111111111");
                    Assert.Contains("<toast> The payment was declined.", screen);
                    Assert.Equal("PaymentDetailPage", CurrentPage());
                    Assert.False(booking.Ticketed);

                    // The same form with a card whose bank asks for 3-D Secure opens the bank's page.
                    Backend.PaymentsStore.SecureCards["4000000000003220"] = true;
                    host.Screen.Do("type \"Card number\" 4000000000003220");
                    host.Screen.Do("tap Pay");
                    for (int i = 0; i < 50 && CurrentPage() != "ThirdPartyAuthorizationWebViewPage"; i++)
                        Thread.Sleep(100);
                    Assert.Equal("ThirdPartyAuthorizationWebViewPage", CurrentPage());
                    var web = ((ContentPage)((Shell)Application.Current.MainPage).CurrentPage).FindByName<WebView>("PaymentRendererWebView");
                    var bankPage = ((UrlWebViewSource)web.Source).Url;
                    Assert.StartsWith(Keys.MicroServiceUrl.TrimEnd('/') + "/payment-3ds/V1.0/api/ThreeDSecure/Challenge?transactionId=3DS", bankPage);
                    Assert.Contains("amount=472", bankPage);
                    Assert.False(booking.Ticketed);

                    // The payer approves on the bank's page, which returns to the gateway's page; the
                    // app reads its fields and makes the second purchase call, which now tickets.
                    Backend.PaymentsStore.AcceptPayments = true;
                    var transactionId = bankPage.Split("transactionId=")[1].Split('&')[0];
                    var returned = host.Screen.Do($"open {Keys.MicroServiceUrl.TrimEnd('/')}/payment-3ds/V1.0/api/ThreeDSecure/approved?transactionId={transactionId}");
                    for (int i = 0; i < 50 && !returned.Contains("(TicketConfirmationPage)"); i++)
                    {
                        Thread.Sleep(100);
                        returned = host.Screen.Render();
                    }
                    Assert.Contains("(TicketConfirmationPage)", returned);
                    Assert.True(booking.Ticketed);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    Backend.PaymentsStore.SecureCards.Clear();
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_accepted_card_payment_tickets_the_held_booking_and_shows_the_confirmation()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                Backend.PaymentsStore.AcceptPayments = true;
                try
                {
                    var booking = Held("Bekele");
                    var screen = PayHeldBookingByCard(host, booking, "4111111111111111");
                    for (int i = 0; i < 50 && !screen.Contains("(TicketConfirmationPage)"); i++)
                    {
                        Thread.Sleep(100);
                        screen = host.Screen.Render();
                    }
                    Assert.Contains("(TicketConfirmationPage)", screen);
                    Assert.Contains("Booking reference: " + booking.Pnr, screen);
                    Assert.True(booking.Ticketed);
                    Assert.StartsWith("071", booking.Passengers[0].TicketNumber);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_menu_logs_in_to_the_travel_bank_and_shows_its_balance()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                Backend.PaymentsStore.TravelBankAccounts["dawit.bekele"] = new Backend.TravelBankAccount { Password = "Secret#1", FirstName = "Dawit", LastName = "Bekele", Balance = 350 };
                try
                {
                    host.Screen.Do("tap Menu");
                    Assert.Contains("(TravelBankPage)", host.Screen.Do("tap Travel bank"));
                    foreach (var action in new[] { "type \"User name\" dawit.bekele", "type Password wrong" })
                        host.Screen.Do(action);
                    Assert.Contains("<toast> The travel bank user name or password is wrong.", host.Screen.Do("tap Login"));
                    host.Screen.Do("type Password Secret#1");
                    var screen = host.Screen.Do("tap Login");
                    Assert.Contains("350 USD", screen);
                }
                finally
                {
                    Backend.PaymentsStore.TravelBankAccounts.Clear();
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public async Task Booking_is_held_and_keeps_its_time_to_ticket()
        {
            using (TestBackend.Start())
            {
                // A booking priced in the search session, not yet held: no PNR.
                var booking = Held("Bekele");
                Backend.Store.Bookings.TryRemove(booking.Pnr, out _);
                booking.Pnr = null; booking.SessionId = Guid.NewGuid().ToString("N");
                Backend.Store.Sessions[booking.SessionId] = booking;
                var cookies = new CookieSabreDataRequest { SabreCookies = new List<CookieSabreDataRequestKeyValues> { new CookieSabreDataRequestKeyValues { Key = Backend.Sabre.SessionKey, Value = booking.SessionId } } };
                IPaymentService payments = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));

                var options = await payments.GetBNPLPaymentOptionsAsync(Priority.UserInitiated, new GetPNPLOptionsRequest { holdOptionId = "BNPL_24Hrs", cookieSabreDataRequest = cookies }, "Bearer OAUTH-TOKEN");
                Assert.Equal("OK", options.StatusAPI, ignoreCase: true);
                var held = await payments.PurchaseBNPLAsync(Priority.UserInitiated, new PurchaseRequest { paymentRequired = false, holdOptionId = options.holdOptions[0].optionId, cookieSabreDataRequest = cookies }, "Bearer OAUTH-TOKEN");

                Assert.Equal("OK", held.StatusAPI, ignoreCase: true);
                Assert.False(held.pnr.IsTicketed);
                Assert.NotNull(held.pnr.timeToTicket);
                Assert.Equal(booking.Pnr, held.pnr.reloc);
                Assert.Equal("HOLD", Backend.Store.Bookings[held.pnr.reloc].Status);
            }
        }

        [Fact]
        public async Task FlyGate_order_forwarded_unpaid_shows_the_apps_declined_message_and_issues_no_ticket()
        {
            using (TestBackend.Start())
            {
                var booking = Held("Tesfaye");
                IBNPLPurchaseService payLater = new BNPLPurchaseService(new ApiBNPLPurchaseService(Keys.MicroServiceUrl));
                var found = await payLater.GetPNRForBNPLAsync(Priority.UserInitiated, new GetPNRBNPLRequest { PNR = booking.Pnr, LastName = "Tesfaye" }, "Bearer OAUTH-TOKEN");

                // A FlyGate order is opened; the bank's page sends the app back and the web page's
                // view model forwards the order and shows the answer.
                IPaymentService payments = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));
                var order = await payments.FlyGatePurchaseBNPLAsync(Priority.UserInitiated, new FloCashPurchaseRequest { PNR = booking.Pnr, cookieSabreDataRequest = found.CookieSabreDataRequest }, "Bearer OAUTH-TOKEN");
                Assert.Equal(1, order.status);
                var viewModel = new FlyGatePaymentWebViewViewModel { PNR = order.pnr, OrderId = order.customOrderCode };
                DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                lock (Toasts.Shown) Toasts.Shown.Clear();
                await viewModel.FlyGatePurchaseRedirect();

                lock (Toasts.Shown) Assert.Contains(Toasts.Shown, t => t.Contains("The payment was declined."));
                Assert.False(booking.Ticketed);
                Assert.Null(booking.Passengers[0].TicketNumber);
            }
        }
    }
}
