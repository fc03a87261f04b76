// Stand-in for the airline's mPoint services and mPoint's own server: initSdk opens the mPoint
// session of a booking (the server's address, client, account, transaction and payer), the
// transaction update records it, and the server (under /mpoint/) answers the SDK: the wallets open
// to the client on initialize, and a wallet's authorization, declined unless a test sets
// PaymentsStore.AcceptPayments (then the booking is ticketed).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class MPointArea
    {
        /// <summary>mPoint transactions by order number.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Booking> Orders = new System.Collections.Concurrent.ConcurrentDictionary<string, Booking>();

        const int ClientId = 10007, Account = 100070;

        public static void Map(WebApplication app)
        {
            Post(app, "/telveria-telveriaapi/V1.0/api/GarraLin/initSdk", (b, r) =>
            {
                var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
                if (s.Pnr == null) { s.Pnr = Store.NewPnr(); Store.Bookings[s.Pnr] = s; }
                var order = "MP" + Store.NewCode(8, "0123456789");
                Orders[order] = s;
                var phone = Store.Countries.FirstOrDefault(c => c.Code == (s.Segments.FirstOrDefault() is BookedSegment g ? Store.Airport(g.Origin)?.Country : null))?.PhoneCode ?? "251";
                return Op("OK", new
                {
                    Url = $"{r.Scheme}://{r.Host}/mpoint/", paymentId = Find(b, "PaymentId"), pnr = s.Pnr,
                    initializepayment = new
                    {
                        clientid = ClientId, account = Account,
                        transaction = new { orderno = order, amount = new { countryid = int.Parse(phone), text = s.Total.ToString(System.Globalization.CultureInfo.InvariantCulture), currency = s.Currency },
                            callback_url = new { text = $"{r.Scheme}://{r.Host}/mpoint/callback" }, accept_url = new { text = $"{r.Scheme}://{r.Host}/mpoint/accept" } },
                        clientinfo = new { mobile = new { countryid = phone, text = s.Phone ?? "911000000" }, email = s.Email ?? s.Lead?.Email },
                    },
                });
            });
            Post(app, "/telveria-telveriaapi/V1.0/api/GarraLin/UpdateTransaction", (b, r) => Orders.ContainsKey(Find(b, "OrderId") ?? "")
                ? Op("OK", new { status = "OK" }) : Op("ERROR", null, "Transaction not found."));
            Post(app, "/mpoint/initialize", (b, r) => Orders.ContainsKey(Find(b, "username") ?? "") && Find(b, "clientId") == ClientId.ToString()
                ? Json(new { transactionId = Math.Abs(Find(b, "username").GetHashCode() % 100000), orderNo = Find(b, "username"), cards = new[] { new { id = 39, name = "WeChat Pay" }, new { id = 32, name = "AliPayPayment" } } })
                : Json(new { error = "Unknown transaction." }, 400));
            Post(app, "/mpoint/wallet", (b, r) =>
            {
                if (!Orders.TryGetValue(Find(b, "username") ?? "", out var s)) return Json(new { error = "Unknown transaction." }, 400);
                if (!PaymentsStore.AcceptPayments) return Json(new { status = "DECLINED", code = 2010 });
                s.Ticketed = true; s.Status = "TICKETED";
                foreach (var p in s.Passengers.Where(p => p.TicketNumber == null)) p.TicketNumber = "071" + Store.NewCode(10, "0123456789");
                return Json(new { status = "PAID", code = 2000 });
            });
        }
    }
}
