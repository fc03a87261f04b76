using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Payments, through the app's own payment services and view models against the backend
    /// stand-in in-process: a booking held (hold and pay later), a held booking paid later by card
    /// and ticketed once the payment is accepted, and the declined answer (the default) showing the
    /// app's message.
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

        static PurchaseRequest CardPurchase(CookieSabreDataRequest cookies, double amount) => new PurchaseRequest
        {
            paymentRequired = true,
            cookieSabreDataRequest = cookies,
            payment = new List<PaymentRequest>
            {
                new PaymentRequest { type = "CREDIT_CARD", id = "1", amount = new AmountRequest { amount = amount, currency = "USD" },
                    number = "4111111111111111", cvc = "123", holderName = "Dawit Bekele", expirationDate = "2030-01", cardCode = "VI" }
            }
        };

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
        public async Task Held_booking_paid_later_is_ticketed_when_the_payment_is_accepted()
        {
            using (TestBackend.Start())
            {
                Backend.PaymentsStore.AcceptPayments = true;
                try
                {
                    var booking = Held("Bekele");
                    IBNPLPurchaseService payLater = new BNPLPurchaseService(new ApiBNPLPurchaseService(Keys.MicroServiceUrl));

                    var found = await payLater.GetPNRForBNPLAsync(Priority.UserInitiated, new GetPNRBNPLRequest { PNR = booking.Pnr, LastName = "BEKELE" }, "Bearer OAUTH-TOKEN");
                    Assert.Equal(booking.Pnr, found.pnr.reloc);
                    var paid = await payLater.PurchaseBNPLAsync(Priority.UserInitiated, CardPurchase(found.CookieSabreDataRequest, booking.Total), "Bearer OAUTH-TOKEN");

                    Assert.Equal("OK", paid.StatusAPI, ignoreCase: true);
                    Assert.True(paid.pnr.IsTicketed);
                    Assert.Equal(booking.Pnr, paid.pnr.reloc);
                    Assert.StartsWith("071", booking.Passengers[0].TicketNumber);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                }
            }
        }

        [Fact]
        public async Task Unpaid_answer_shows_the_apps_message_and_issues_no_ticket()
        {
            using (TestBackend.Start())
            {
                var booking = Held("Tesfaye");
                IBNPLPurchaseService payLater = new BNPLPurchaseService(new ApiBNPLPurchaseService(Keys.MicroServiceUrl));
                var found = await payLater.GetPNRForBNPLAsync(Priority.UserInitiated, new GetPNRBNPLRequest { PNR = booking.Pnr, LastName = "Tesfaye" }, "Bearer OAUTH-TOKEN");
                var declined = await payLater.PurchaseBNPLAsync(Priority.UserInitiated, CardPurchase(found.CookieSabreDataRequest, booking.Total), "Bearer OAUTH-TOKEN");
                Assert.NotEqual("OK", declined.StatusAPI, StringComparer.OrdinalIgnoreCase);

                // A FlyGate order is opened; the bank's page sends the app back and the web page's
                // view model forwards the order and shows the answer.
                IPaymentService payments = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));
                var order = await payments.FlyGatePurchaseBNPLAsync(Priority.UserInitiated, new FloCashPurchaseRequest { PNR = booking.Pnr, cookieSabreDataRequest = found.CookieSabreDataRequest }, "Bearer OAUTH-TOKEN");
                Assert.Equal(1, order.status);
                var viewModel = new FlyGatePaymentWebViewViewModel { PNR = order.pnr, OrderId = order.customOrderCode };
                lock (Toasts.Shown) Toasts.Shown.Clear();
                await viewModel.FlyGatePurchaseRedirect();

                lock (Toasts.Shown) Assert.Contains(Toasts.Shown, t => t.Contains("The payment was declined."));
                Assert.False(booking.Ticketed);
                Assert.Null(booking.Passengers[0].TicketNumber);
            }
        }
    }
}
