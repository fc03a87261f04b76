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
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Payments against the backend stand-in in-process: on the started app, a held booking's
    /// payment link opens its payment page, a card is declined (the default) with the app's
    /// message, a 3-D Secure card opens the bank's page, and an accepted payment tickets the
    /// booking and shows the confirmation; the payment page's other methods (from its payment
    /// options list) go through their billing forms to the gateway's page, the travel bank pays
    /// from its balance, and a new booking is held to pay later and paid by its link; through the
    /// app's services, a booking held (hold and pay later) and a FlyGate order forwarded unpaid.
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
            var options = OpenPaymentLink(host, booking.Pnr, booking.Passengers[0].LastName);
            Assert.Contains("Visa", options);
            host.Screen.Do("tap Visa");
            Assert.Contains("(PaymentDetailPage)", host.Screen.Do("tap Continue"));
            FillCard(host, cardNumber);
            return host.Screen.Do("tap Pay");
        }

        /// <summary>The card page's form filled in with this card number.</summary>
        static void FillCard(AndroidHost.Host host, string cardNumber)
        {
            foreach (var action in new[] { "type \"First name\" Dawit", "type \"Last name\" Bekele", "type \"Card number\" " + cardNumber, "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia" })
                Assert.DoesNotContain("! ", host.Screen.Do(action));
        }

        /// <summary>
        /// The payment link of a held booking (as the airline's email sends it) opens the app, and
        /// the Home page takes it to the payment page of the booking; returns that page once its
        /// options show.
        /// </summary>
        static string OpenPaymentLink(AndroidHost.Host host, string pnr, string lastName)
        {
            host.OpenLink($"https://dallavex.example/pay?pnr={pnr}&lastName={lastName}");
            var options = Shown(host, "Master card");
            Assert.Contains("(PaymentPage)", options);
            return options;
        }


        /// <summary>
        /// On the gateway's page its web view shows (its address and links), the payer follows the
        /// link of the result ("approved" or "declined"); returns the screen once the app has answered.
        /// </summary>
        internal static string OnGatewayPage(AndroidHost.Host host, string result)
        {
            var page = Shown(host, "link: " + result + " ");
            Assert.Contains("(ThirdPartyAuthorizationWebViewPage)", page);
            var link = System.Text.RegularExpressions.Regex.Match(page, "link: " + result + " (\\S+)").Groups[1].Value;
            Assert.NotEmpty(link);
            var screen = host.Screen.Do("open " + link);
            for (int i = 0; i < 50 && CurrentPage() == "ThirdPartyAuthorizationWebViewPage" && !screen.Contains("<toast>") && !screen.Contains("[alert"); i++)
            {
                Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            return page + "\n" + screen;
        }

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
                    host.Screen.Do("type \"Card number\" 4000000000003220");
                    // The bank's page shows in the web view: its address and its links.
                    var bankPage = host.Screen.Do("tap Pay");
                    Assert.Contains("(ThirdPartyAuthorizationWebViewPage)", bankPage);
                    Assert.Contains("web #PaymentRendererWebView: " + Keys.MicroServiceUrl.TrimEnd('/') + "/payment-3ds/V1.0/api/ThreeDSecure/Challenge?transactionId=3DS", bankPage);
                    Assert.Contains("amount=472", bankPage);
                    Assert.False(booking.Ticketed);

                    // The payer approves on the bank's page, which returns to the gateway's page; the
                    // app reads its fields and makes the second purchase call, which now tickets.
                    Backend.PaymentsStore.AcceptPayments = true;
                    var returned = host.Screen.Do("open " + System.Text.RegularExpressions.Regex.Match(bankPage, "link: approved (\\S+)").Groups[1].Value);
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
                try
                {
                    host.Screen.Do("tap Menu");
                    Assert.Contains("(TravelBankPage)", host.Screen.Do("tap Travel bank"));
                    foreach (var action in new[] { "type \"User name\" selam.travel", "type Password wrong" })
                        host.Screen.Do(action);
                    Assert.Contains("<toast> The travel bank user name or password is wrong.", host.Screen.Do("tap Login"));
                    host.Screen.Do("type Password Secret#1");
                    var screen = host.Screen.Do("tap Login");
                    Assert.Contains("500 USD\n", screen);
                    Assert.DoesNotContain("button: Login", screen);
                    Assert.DoesNotContain("Total price", screen);
                }
                finally
                {
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_method_from_the_payment_options_list_fills_its_billing_form_and_is_paid_on_the_gateways_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // UnionPay: the billing form (email and country), then the gateway's page, where
                    // the payer declines: the app shows the answer and nothing is ticketed.
                    var booking = Held("Bekele");
                    OpenPaymentLink(host, booking.Pnr, "Bekele");
                    var list = host.Screen.Do("tap Select payment options");
                    Assert.Contains("(PaymentMethodsCollectionView)", list);
                    Assert.All(new[] { "Paypal", "UnionPay", "Drarevia pay", "Alipay", "Travel bank" }, m => Assert.Contains("- " + m, list));
                    Assert.DoesNotContain("Book now pay later", list);
                    host.Screen.Do("tap UnionPay");
                    Assert.Contains("(UnionPayBillingAddressPage)", host.Screen.Do("tap Continue"));
                    Assert.Contains("entry [Email]: dawit@example.com", ManageTripTests.Do(host, "tap Country", "tap Ethiopia"));
                    host.Screen.Do("tap Continue");
                    var declined = OnGatewayPage(host, "declined");
                    Assert.Contains("/payment-gateway/V1.0/api/Gateway/Pay?transactionId=GW", declined);
                    Assert.Contains("&method=UP", declined);
                    Assert.Contains("<toast> The bank declined the payment.", declined);
                    Assert.False(booking.Ticketed);
                    ManageTripTests.BackHome(host);

                    // Alipay (TelveRia): its billing form asks for what is missing, and once filled
                    // the gateway's page approves the payment: the booking is ticketed.
                    Backend.PaymentsStore.AcceptPayments = true;
                    booking = Held("Tesfaye");
                    OpenPaymentLink(host, booking.Pnr, "Tesfaye");
                    ManageTripTests.Do(host, "tap Select payment options", "tap Alipay");
                    Assert.Contains("(TelveRiaBillingAddressPage)", host.Screen.Do("tap Continue"));
                    Assert.Contains("<toast> Full name is required", host.Screen.Do("tap Continue"));
                    ManageTripTests.Do(host, "type \"Full name\" Dawit Tesfaye", "type Email dawit@example.com", "tap Country code", "tap Ethiopia", "type \"Phone number\" 911234567",
                        "type \"Street address\" Bole Road 12", "type City Addis Ababa", "tap Country", "tap Ethiopia", "tap Continue");
                    var approved = OnGatewayPage(host, "approved");
                    Assert.Contains("(TicketConfirmationPage)", approved);
                    Assert.Contains("Booking reference: " + booking.Pnr, approved);
                    Assert.True(booking.Ticketed);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_travel_bank_chosen_on_the_payment_page_pays_the_held_booking_from_its_balance()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                Backend.PaymentsStore.TravelBankAccounts["dawit.bekele"] = new Backend.TravelBankAccount { Password = "Secret#1", FirstName = "Dawit", LastName = "Bekele", Balance = 1000 };
                try
                {
                    var booking = Held("Bekele");
                    OpenPaymentLink(host, booking.Pnr, "Bekele");
                    ManageTripTests.Do(host, "tap Select payment options", "tap Travel bank");
                    Assert.Contains("(TravelBankPage)", host.Screen.Do("tap Continue"));
                    var account = ManageTripTests.Do(host, "type \"User name\" dawit.bekele", "type Password Secret#1", "tap Login");
                    Assert.Contains("1,000 USD", account);
                    Assert.Contains(" 472 USD", account);

                    Assert.Contains("<toast> The payment was declined.", host.Screen.Do("tap Pay"));
                    Assert.False(booking.Ticketed);
                    Backend.PaymentsStore.AcceptPayments = true;
                    host.Screen.Do("tap Pay");
                    var paid = Shown(host, "(TicketConfirmationPage)");
                    Assert.Contains("Booking reference: " + booking.Pnr, paid);
                    Assert.True(booking.Ticketed);
                    Assert.Equal(528, Backend.PaymentsStore.TravelBankAccounts["dawit.bekele"].Balance);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    Backend.PaymentsStore.TravelBankAccounts.TryRemove("dawit.bekele", out _);
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_travel_bank_too_low_for_the_held_booking_pays_the_share_on_its_slider_and_a_card_the_rest()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                Backend.PaymentsStore.TravelBankAccounts["hana.bekele"] = new Backend.TravelBankAccount { Password = "Secret#1", FirstName = "Hana", LastName = "Bekele", Balance = 500 };
                try
                {
                    var booking = Held("Bekele");
                    booking.Fare = 1535;  // USD 1,597 with its taxes, as IAD-FRA in Business
                    OpenPaymentLink(host, booking.Pnr, "Bekele");
                    ManageTripTests.Do(host, "tap Select payment options", "tap Travel bank", "tap Continue");
                    var account = ManageTripTests.Do(host, "type \"User name\" hana.bekele", "type Password Secret#1", "tap Login");
                    Assert.Contains("500 USD", account);
                    Assert.Contains(" 1,597 USD", account);
                    Assert.Contains("  Visa\n", account);
                    Assert.Contains("Remaining amount\n  1,297\n", host.Screen.Do("type slider 300"));

                    var card = ManageTripTests.Do(host, "tap Visa", "tap Pay");
                    Assert.Contains("(PaymentDetailPage)", card);
                    Assert.Contains("USD 1,297", card);
                    // A Mastercard number where Visa was chosen is refused by the card's pattern and not sent.
                    FillCard(host, "5105105105105100");
                    Backend.PaymentsStore.AcceptPayments = true;
                    Assert.Contains("<toast> Please check your card number or length", host.Screen.Do("tap Pay"));
                    Assert.Equal("PaymentDetailPage", CurrentPage());
                    Assert.False(booking.Ticketed);
                    host.Screen.Do("type \"Card number\" 4111111111111111");
                    host.Screen.Do("tap Pay");
                    Assert.Contains("Booking reference: " + booking.Pnr, Shown(host, "(TicketConfirmationPage)"));
                    Assert.True(booking.Ticketed);
                    Assert.Equal(200, Backend.PaymentsStore.TravelBankAccounts["hana.bekele"].Balance);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    Backend.PaymentsStore.TravelBankAccounts.TryRemove("hana.bekele", out _);
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_travel_bank_page_shown_again_after_its_card_page_keeps_the_booking_pages_below_it()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // A new booking from the Book tab (USD 580) with the travel bank (500 USD): its card
                    // page opened for the rest and closed; back from the travel bank page then leaves
                    // it for the booking's pages, not for a second travel bank page.
                    BookToPaymentOptions(host, DateTime.Today.AddDays(10));
                    ManageTripTests.Do(host, "tap Travel bank", "tap Continue", "type \"User name\" selam.travel", "type Password Secret#1", "tap Login");
                    Assert.Contains("(PaymentDetailPage)", ManageTripTests.Do(host, "tap Visa", "tap Pay"));
                    Assert.Contains("(TravelBankPage)", host.Screen.Do("back"));
                    host.Screen.Do("back");
                    Assert.Contains(CurrentPage(), new[] { "PaymentPage", "PassengerInfoPage" });
                }
                finally
                {
                    DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
                    ManageTripTests.BackHome(host);
                }
            }
        }

        /// <summary>
        /// From Home: a one-way trip searched, its first flight and a passenger entered, on to the
        /// payment page; then the terms ticked and the method chosen from the payment options list
        /// (which must offer holding the booking), and Continue; returns the screen it ends on.
        /// </summary>
        static string BookAndChoose(AndroidHost.Host host, DateTime day, string method)
        {
            var list = BookToPaymentOptions(host, day);
            Assert.Contains("- Book now pay later", list);
            Assert.Contains("- Pay at agent", list);
            ManageTripTests.Do(host, "tap " + method, "tap Continue");
            return Shown(host, "(TicketConfirmationPage)");
        }

        /// <summary>
        /// From Home: a one-way trip searched, its first flight and a passenger entered, on to the
        /// payment page; the terms ticked and the payment options list opened, which is returned.
        /// </summary>
        static string BookToPaymentOptions(AndroidHost.Host host, DateTime day)
        {
            ManageTripTests.Do(host, "tap Book", "tap lblOneWay", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International",
                "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Find flights");
            Shown(host, day.ToString("ddd dd MMM") + " 08:00");
            host.Screen.Do("tap " + day.ToString("ddd dd MMM") + " 08:00");
            Shown(host, "(PassengerDetailPage)");
            ManageTripTests.Do(host, "tap Male", "type etryFirstName Sara", "type etrLastName Bekele", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                "type etyEmail sara@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue", "tap Continue to payment");
            Shown(host, "Master card");
            return ManageTripTests.Do(host, "tap checkbox", "tap Select payment options");
        }

        [Fact]
        public void From_the_start_a_new_booking_held_to_pay_later_is_paid_by_its_payment_link_and_one_to_pay_at_an_office_stays_unpaid()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(10);
                try
                {
                    // Book now, pay later: the booking is held, unpaid, and the confirmation says so.
                    Assert.Contains("Booking confirmation", BookAndChoose(host, day, "Book now pay later"));
                    var pnr = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                    var booking = Backend.Store.Bookings[pnr];
                    Assert.Equal("HOLD", booking.Status);
                    Assert.False(booking.Ticketed);
                    ManageTripTests.BackHome(host);

                    // Later, its payment link: PayPal, approved on the gateway's page, tickets it.
                    Backend.PaymentsStore.AcceptPayments = true;
                    OpenPaymentLink(host, pnr, "Bekele");
                    ManageTripTests.Do(host, "tap Select payment options", "tap Paypal", "tap Continue");
                    var paid = OnGatewayPage(host, "approved");
                    Assert.Contains("&method=PAYPAL", paid);
                    Assert.Contains("(TicketConfirmationPage)", paid);
                    Assert.True(booking.Ticketed);
                    Backend.PaymentsStore.AcceptPayments = false;
                    ManageTripTests.BackHome(host);

                    // Pay at an office: the booking is kept, held and unpaid, to be paid there.
                    Assert.Contains("Booking confirmation", BookAndChoose(host, day, "Pay at agent"));
                    var atOffice = Backend.Store.Bookings[BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR];
                    Assert.NotSame(booking, atOffice);
                    Assert.Equal("HOLD", atOffice.Status);
                    Assert.False(atOffice.Ticketed);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    ManageTripTests.BackHome(host);
                }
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
