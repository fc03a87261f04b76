// Stand-in for the airline's payment services (booking payment options and purchase, buy now pay
// later, FloCash, FlyGate, IATAPay, TelveRia/Alipay, travel bank, installments, manage-trip and
// upgrade purchases). Every purchase answers unpaid/declined, no ticket, unless a test sets
// PaymentsStore.AcceptPayments = true in-process. Nothing else (no setting, no request) turns it on.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class PaymentsStore
    {
        /// <summary>Off by default: purchases are declined. Only a test's own code sets it.</summary>
        public static bool AcceptPayments { get; set; }

        /// <summary>
        /// Card number ranges (leading digits) whose bank asks for 3-D Secure, one seeded (Visa
        /// 400000...): a purchase with such a card and no answer from the bank's page is sent to that page first.
        /// </summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> SecureCards = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>(new[] { new System.Collections.Generic.KeyValuePair<string, bool>("400000", true) });

        /// <summary>Travel bank accounts by user id, one seeded (selam.travel, password Secret#1, 500 USD).</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, TravelBankAccount> TravelBankAccounts = new System.Collections.Concurrent.ConcurrentDictionary<string, TravelBankAccount>(new[] { new System.Collections.Generic.KeyValuePair<string, TravelBankAccount>("selam.travel", new TravelBankAccount { Password = "Secret#1", FirstName = "Selam", LastName = "Tesfaye", Balance = 500 }) }, StringComparer.OrdinalIgnoreCase);

        /// <summary>The travel bank account that priced each booking's travel bank payment.</summary>
        public static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Booking, TravelBankAccount> TravelBankOf = new System.Runtime.CompilerServices.ConditionalWeakTable<Booking, TravelBankAccount>();

        /// <summary>FlyGate orders waiting for the bank's page, by order id.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Booking> Orders = new System.Collections.Concurrent.ConcurrentDictionary<string, Booking>();

        /// <summary>Where a gateway's page returns the payer (approved, declined), by transaction id.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, (string Approved, string Declined)> GatewayReturns = new System.Collections.Concurrent.ConcurrentDictionary<string, (string Approved, string Declined)>();

        /// <summary>3-D Secure checks waiting for the bank's answer, by transaction id.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Booking> SecureChecks = new System.Collections.Concurrent.ConcurrentDictionary<string, Booking>();
    }

    public class TravelBankAccount
    {
        public string Password, FirstName, LastName, Currency = "USD";
        public double Balance;
    }

    public static class PaymentsArea
    {
        /// <summary>The travel bank account of the request's user id and password, or null.</summary>
        static TravelBankAccount TravelBank(JToken b) =>
            PaymentsStore.TravelBankAccounts.TryGetValue(Find(b, "userId") ?? "", out var a) && a.Password == Find(b, "password") ? a : null;

        public static void Map(WebApplication app)
        {
            foreach (var p in new[] { "/flightbooking-bookingapi/V2.0/api/PaymentOption/GetPaymentOption", "/flightbooking-bookingapi/V2.0/api/PaymentOption/GetPaymentOptionBNPL",
                "/flightexchange-exchangeapi/V1.0/api/PaymentOption/GetPaymentOption",
                "/managetrip-managetripapi/V1.0/api/MTOPaymentOption/GetPaymentOption" })
                Post(app, p, (b, r) => LoyaltyArea.AwardOptions(b) ?? Options(b, "OK", p == "/flightbooking-bookingapi/V2.0/api/PaymentOption/GetPaymentOption"));  // a booking priced in miles: Loyalty.cs (GetPaymentOptionAWARD is there too)
            // The payment page compares the options' StatusAPI with "OK"; the upgrade payment with "SUCCESS".
            Post(app, "/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgradePurchase/GetPaymentOptions", (b, r) => Options(b));
            // The purchase calls compare StatusAPI with "OK"; the upgrade's, and a change of booking's sent without payment (ZeroPayment), with "SUCCESS".
            foreach (var p in new[] { "/flightbooking-bookingapi/V2.0/api/Purchase/Purchase", "/flightbooking-bookingapi/V2.0/api/Purchase/PurchaseBNPL", "/iatapayapi-iatapayapi/v1.0/api/IATAPay/purchase" })
                Post(app, p, (b, r) => Purchase(LoyaltyArea.AwardLines(b, r), "OK", r));  // an award booking's cash part: Loyalty.cs
            foreach (var p in new[] { "/flightexchange-exchangeapi/V1.0/api/Purchase/Purchase", "/managetrip-managetripapi/V1.0/api/Purchase/Purchase", "/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgradePurchase/Purchase" })
                Post(app, p, (b, r) => Purchase(b, p.StartsWith("/flightupgrade") || (bool?)Get(b, "paymentRequired") == false ? "SUCCESS" : "OK", r));
            foreach (var p in new[] { "/flocash-flocashapi/V1.0/api/FloCashPurchase/Purchase", "/flocash-flocashapi/V1.0/api/FloCashPurchase/PurchaseBNPL", "/flocash-flocashapi/V1.0/api/FloCashPurchase/PurchaseExchange",
                "/telveria-telveriaapi/V1.0/api/GarraLin/Alipay", "/telveria-telveriaapi/V1.0/api/GarraLin/exchange" })  // mPoint's initSdk and UpdateTransaction: MPoint.cs
                Post(app, p, (b, r) => Gateway(b));
            // FlyGate (TeleBirr): the purchase opens an order paid on the bank's page; the page's
            // Continue address makes the app forward the order, which tickets it once paid.
            foreach (var p in new[] { "/flygate-flygateapi/api/FlyGatePurchase/Purchase", "/flygate-flygateapi/api/FlyGatePurchase/PurchaseBNPL" })
                Post(app, p, (b, r) =>
                {
                    var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
                    if (s.Pnr == null) { s.Pnr = Store.NewPnr(); Store.Bookings[s.Pnr] = s; }
                    var order = "FG" + Store.NewCode(8, "0123456789");
                    PaymentsStore.Orders[order] = s;
                    return Op("SUCCESS", new { status = 1, paymentFlowType = 0, paymentFlowTypeDescription = "Redirect", orderId = order, customOrderCode = order, pnr = s.Pnr,
                        amount = (int)Due(s), redirectMSG = $"{r.Scheme}://{r.Host}/redirect-paymentapi/api/Flygate/Continue?orderId={order}" });
                });
            Post(app, "/flygate-flygateapi/api/Redirect/Forward", (b, r) =>
            {
                if (!PaymentsStore.Orders.TryGetValue(Find(b, "OrderId", "orderId") ?? "", out var s)) return Op("ERROR", null, "Order not found.");
                if (!PaymentsStore.AcceptPayments) return Op("ERROR", new { IsSuccess = false }, "The payment was declined.");
                return Purchase(JObject.FromObject(new { pnr = s.Pnr }), "Success");
            });
            // The bank's 3-D Secure page (stand-in for the card issuer's): the payer approves or
            // declines, and the page returns to the gateway's page for that result, whose hidden
            // fields the app reads and sends with its second purchase call.
            Get(app, "/payment-3ds/V1.0/api/ThreeDSecure/Challenge", r => Html(PaymentsStore.SecureChecks.TryGetValue(r.Query["transactionId"].ToString(), out var s)
                ? $"<html><body><p>Confirm the payment of {Due(s)} {s.Currency} to DallaVex.</p>" + string.Concat(new[] { "approved", "declined" }.Select(x => $"<a href=\"{r.Scheme}://{r.Host}/payment-3ds/V1.0/api/ThreeDSecure/{x}?transactionId={r.Query["transactionId"]}\">{x}</a> ")) + "</body></html>"
                : "<html><body><p>This payment check has ended.</p></body></html>"));
            foreach (var result in new[] { "approved", "declined" })
                Get(app, "/payment-3ds/V1.0/api/ThreeDSecure/" + result, r => Returned(r.Query["transactionId"].ToString(), result == "approved"));
            // A gateway's page (PayPal, UnionPay, DrareviaPay...): the payer approves or declines
            // and is sent to the return address the purchase gave, which shows the result's fields.
            Get(app, "/payment-gateway/V1.0/api/Gateway/Pay", r => Html(PaymentsStore.SecureChecks.TryGetValue(r.Query["transactionId"].ToString(), out var s) && PaymentsStore.GatewayReturns.TryGetValue(r.Query["transactionId"].ToString(), out var back)
                ? $"<html><body><p>Pay {Due(s)} {s.Currency} to DallaVex with {r.Query["method"]}.</p><a href=\"{back.Approved}\">approved</a> <a href=\"{back.Declined}\">declined</a></body></html>"
                : "<html><body><p>This payment check has ended.</p></body></html>"));
            foreach (var result in new[] { "Approved", "Declined", "Cancel", "Pending", "Default", "Error" })
                Get(app, "/redirect-paymentapi/api/LandingPage/" + result, r => Returned(r.Query["transactionId"].ToString(), result == "Approved"));
            Post(app, "/flightbooking-bookingapi/V1.0/api/PaymentOption/GetBNPLOption", (b, r) => Sabre.Session(b) is Booking s
                ? Op("OK", new { holdOptions = new[] { new { optionId = Find(b, "holdOptionId") ?? "BNPL_24Hrs", holdOptionId = Find(b, "holdOptionId") ?? "BNPL_24Hrs", type = "HOLD", period = "PT24H", hours = 24, amount = 0.0, currency = s.Currency } }, status = "OK" }) : BookingArea.NoSession());
            Post(app, "/flightbooking-bookingapi/V1.0/api/Purchase/HoldBNPL", (b, r) => Sabre.Session(b) is Booking s ? Held(s, "OK") : BookingArea.NoSession());
            Post(app, "/flightbooking-bookingapi/V1.0/api/Booking/GetPNRBNPL", (b, r) =>
            {
                var s = Find(b, "LastName", "lastName") is string n && n.Trim().Length > 0 ? Store.Find(Find(b, "PNR", "pnr"), n) : null;
                // A ticketed booking is not waiting for payment: its message shows instead of the payment page.
                return s == null ? Op("ERROR", null, "Reservation not found.") : s.Ticketed ? Op("ERROR", null, $"Booking {s.Pnr} is already paid and ticketed.") : Op("OK", new { pnr = Sabre.Pnr(s), CookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr), Data = new { sessionData = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) }, status = "OK" });
            });
            foreach (var p in new[] { "/flightbooking-bookingapi/V1.0/api/PaymentOption/GetTravelBankPaymentOption", "/flightbooking-bookingapi/V1.0/api/PaymentOption/GetTravelBankBNPLPaymentOption" })
                Post(app, p, (b, r) =>
                {
                    var a = TravelBank(b); if (a == null) return Op("ERROR", null, "The travel bank user name or password is wrong.");
                    var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
                    PaymentsStore.TravelBankOf.AddOrUpdate(s, a);
                    return Op("OK", new { availableFunds = new { amount = a.Balance, currency = a.Currency }, availableAmountForTrip = new { amount = Due(s), currency = a.Currency },
                        profile = new { userDetails = new { firstName = a.FirstName, lastName = a.LastName } } });
                });
            Post(app, "/flightbooking-bookingapi/V1.0/api/TravelBank/TravelBankLogin", (b, r) => TravelBank(b) is TravelBankAccount t
                ? Op("OK", new { status = "SUCCESSFUL", result = new { user = new { personalDetails = new { firstName = t.FirstName, lastName = t.LastName }, travelBankDetails = new { balance = new { amount = t.Balance, currency = t.Currency } } } } })
                : Op("ERROR", null, "The travel bank user name or password is wrong."));
            Post(app, "/flightbooking-bookingapi/V1.0/api/PaymentOption/Installments", (b, r) => Op("ERROR", null, "Installments are not available."));
            Get(app, "/_masterdatasvc-masterdata/V1.0/api/FlocashPaymentOptionsCountries/list", r => Op("SUCCESS", new
            {
                FlocashPaymentOptionsCountriesResponses = new[] { new { Id = 1, PaymentID = 1, PaymentCode = "MPESA", PaymentName = "M-Pesa", LogoURI = "", PaymentDetails = new object[0] } },
            }));
            Post(app, "/FlightExtra/DocumentScannerAPI/V1.0/api/PassportScanner/CreditCard", (b, r) => Op("ERROR", null, "The image could not be read."));
            Post(app, "/FlightExtra/DocumentScannerAPI/V1.0/api/PassportScanner/passport", (b, r) => Op("ERROR", null, "The image could not be read."));
        }

        static IResult Options(JToken b, string ok = "SUCCESS", bool newBooking = false)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            var due = Due(s);
            var products = Products(b, s, newBooking);
            return Op(ok, new
            {
                // Nothing due: no methods, so the app confirms the purchase without payment.
                result = new { paymentRequired = due > 0, refund = false, vcrChangeType = "NONE" },
                payment = new { amount = new { alternatives = Sabre.Amount(due, s.Currency) }, paymentProducts = products.Where(p => due > 0).Select((p, i) => new
                {
                    productType = new[] { "FLIGHT" }, Priorty = i + 1,
                    paymentInfo = new { paymentType = p.Type, paymentCode = p.Code, InstallmentEnabed = false, amount = new { amount = due, currency = s.Currency },
                        afopDetails = new[] { new { fopCode = p.Fop, fopSubCode = p.FopSub, PaymentName = p.Name, LogoURI = "" } },
                        // The travel bank pays what its balance covers; the rest is paid by one of the booking's cards.
                        combinableWith = p.Type == "TRAVEL_BANK" ? products.Where(c => c.Type == "CREDIT_CARD").Select(c => c.Code).ToList() : null },
                }).ToList() },
                cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr), status = "OK", timeStamp = DateTime.UtcNow,
            });
        }

        /// <summary>What a payment of the booking pays, to the cent: a booking not yet ticketed its total; a ticketed one (manage trip)
        /// what its exchange costs more than it and the priced seats chosen on it.</summary>
        public static double Due(Booking s) => !s.Ticketed ? s.Total
            : Math.Round(Math.Max(0, (s.Exchange?.Total ?? s.Total) - s.Total) + s.SeatsToPay.Sum(x => SeatMaps.Price(s.Segments[x.Key.Segment], Int(new string(x.Value.TakeWhile(char.IsDigit).ToArray())))), 2);

        /// <summary>Payment types paid on a gateway's page the purchase sends the payer to.</summary>
        static readonly string[] GatewayTypes = { "PAYPAL", "AFOP", "IATAPAY" };

        /// <summary>
        /// The ways this booking can be paid: cards, the travel bank, DrareviaPay (IATAPay) and
        /// Alipay (TelveRia) always; PayPal and UnionPay for a price not in birr; Cellulant's mobile
        /// money where the trip is sold in a country it serves; WeChat Pay where it is sold in China; hold (book now, pay later) and pay
        /// at an office only for a new booking (not one held and paid later, nor ticketed) whose
        /// first flight leaves more than two days later.
        /// </summary>
        static System.Collections.Generic.List<(string Code, string Type, string Fop, string FopSub, string Name)> Products(JToken b, Booking s, bool newBooking)
        {
            var list = new System.Collections.Generic.List<(string Code, string Type, string Fop, string FopSub, string Name)> { ("VI", "CREDIT_CARD", "VI", "", "Visa"), ("CA", "CREDIT_CARD", "CA", "", "Mastercard") };
            if (s.Currency != "ETB") list.AddRange(new[] { ("PAYPAL", "PAYPAL", "PAYPAL", "", "PayPal"), ("UP", "AFOP", "UP", "159", "UnionPay") });
            list.AddRange(new[] { ("SHEBAPAY", "IATAPAY", "SHEBAPAY", "", "DrareviaPay"), ("TELVERIA", "AFOP", "ALIPAY", "", "Alipay") });
            if (new[] { "KE", "NG", "GH", "UG", "TZ", "ZM" }.Contains((Find(b, "CountryCode") ?? "").ToUpperInvariant())) list.Add(("CELLULANTAFOP", "AFOP", "MPESA", "", "M-Pesa"));
            if ((Find(b, "CountryCode") ?? "").ToUpperInvariant() == "CN") list.Add(("WECHAT", "WALLET", "WECHAT", "", "WeChat Pay"));  // paid through mPoint (MPoint.cs)
            list.Add(("TB", "TRAVEL_BANK", "BT", "", "Travel bank"));
            if (newBooking && !s.Ticketed && s.Segments.Count > 0 && s.Segments[0].Departure > DateTime.Now.AddDays(2))
                list.AddRange(new[] { ("HOLDRESERVATION", "HOLD", "HOLDRESERVATION", "", "Book now pay later"), ("PAYAGENT", "PAY_AT_AGENT", "PAYAGENT", "", "Pay at office") });
            return list;
        }

        static IResult Html(string html) => Results.Content(html, "text/html");

        /// <summary>The gateway's signature of a 3-D Secure result.</summary>
        static string Mac(string transactionId, string responseCode) =>
            Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(transactionId + "|" + responseCode)));

        static IResult Purchase(JToken b, string ok = "SUCCESS", HttpRequest r = null)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            // A payment declined releases the priced seats it was for.
            IResult Refused(string message) { s.SeatsToPay.Clear(); return Declined(message); }
            // A card of a 3-D Secure bank, sent without the bank page's answer: the payer is sent to the bank's page.
            var secure = (b["payment"] as JArray)?.FirstOrDefault(p => (string)(p["@type"] ?? p["type"]) == "CREDIT_CARD" && PaymentsStore.SecureCards.Keys.Any(k => ((string)p["number"] ?? "").StartsWith(k)) && p["received3rdPartyData"]?.HasValues != true);
            if (secure != null && r != null)
            {
                var id = "3DS" + Store.NewCode(8, "0123456789");
                PaymentsStore.SecureChecks[id] = s;
                return Op(ok, new { redirectInfo = new { transactionId = id, flowStatus = "PENDING",
                    redirectUrl = $"{r.Scheme}://{r.Host}/payment-3ds/V1.0/api/ThreeDSecure/Challenge?transactionId={id}&amount={(double?)secure["amount"]?["amount"]}&currency={(string)secure["amount"]?["currency"]}" }, status = "OK", timeStamp = DateTime.UtcNow });
            }
            // A gateway's method (PayPal, UnionPay, DrareviaPay...) is paid on the gateway's page,
            // which returns the payer to the purchase's return address (or the landing page).
            var gateway = (b["payment"] as JArray)?.FirstOrDefault(p => GatewayTypes.Contains((string)(p["@type"] ?? p["type"])) && p["received3rdPartyData"]?.HasValues != true);
            if (gateway != null && r != null)
            {
                var id = "GW" + Store.NewCode(8, "0123456789");
                string Back(string given, string result) => System.Text.RegularExpressions.Regex.Replace(given ?? $"{r.Scheme}://{r.Host}/redirect-paymentapi/api/LandingPage/{result}", "(?<!:)//+", "/") + "?transactionId=" + id;
                PaymentsStore.SecureChecks[id] = s;
                PaymentsStore.GatewayReturns[id] = (Back((string)(gateway["redirectUrlData"] as JObject)?["approvedURL"], "Approved"), Back((string)(gateway["redirectUrlData"] as JObject)?["declinedURL"], "Declined"));
                return Op(ok, new { redirectInfo = new { transactionId = id, flowStatus = "PENDING",
                    redirectUrl = $"{r.Scheme}://{r.Host}/payment-gateway/V1.0/api/Gateway/Pay?transactionId={id}&method={(string)gateway["fopCode"] ?? (string)(gateway["@type"] ?? gateway["type"])}" }, status = "OK", timeStamp = DateTime.UtcNow });
            }
            // Paid later at an office: the booking is kept, unpaid.
            if ((b["payment"] as JArray)?.Any(p => (string)(p["@type"] ?? p["type"]) == "PAY_AT_AGENT") == true) return Held(s, ok);
            // The bank's answer comes back once: declined, or not signed by the gateway, ends the payment.
            var bank = (b["payment"] as JArray)?.Select(p => p["received3rdPartyData"]).FirstOrDefault(d => d?.HasValues == true);
            if (bank != null && (!PaymentsStore.SecureChecks.TryRemove((string)bank["paymentRef"] ?? "", out var checkedBooking) || checkedBooking != s
                || (string)bank["responseCode"] != "00" || (string)bank["mac"] != Mac((string)bank["paymentRef"], "00")))
                return Refused("The bank declined the payment.");
            // A purchase sent without payment (paymentRequired false) where nothing is due (an exchange at the same fare) is no payment: it goes through.
            if (!PaymentsStore.AcceptPayments && ((bool?)Get(b, "paymentRequired") != false || Due(s) > 0))
                return Refused("The payment was declined.");
            // A travel bank part is taken from the account that priced it for this booking (once ticketed, below), the other parts (the card) pay the rest of what is due.
            var fromBank = (b["payment"] as JArray)?.Where(p => (string)(p["@type"] ?? p["type"]) == "TRAVEL_BANK").Sum(p => (double?)p["amount"]?["amount"] ?? 0) ?? 0;
            var account = fromBank > 0 && PaymentsStore.TravelBankOf.TryGetValue(s, out var a) ? a : null;
            if (account?.Balance < fromBank) return Refused("The travel bank balance is too low.");
            if (account != null && Math.Abs(((JArray)b["payment"]).Sum(p => (double?)p["amount"]?["amount"] ?? 0) - Due(s)) > 0.005) return Refused("The travel bank and the card do not pay the amount due.");
            if (s.Pnr == null) { s.Pnr = Store.NewPnr(); Store.Bookings[s.Pnr] = s; }
            foreach (var seat in s.SeatsToPay) seat.Key.Passenger.Seats[seat.Key.Segment] = seat.Value;
            s.SeatsToPay.Clear();
            // A paid exchange: the booking now flies the new flights; seats held on the old ones are released.
            if (s.Exchange is Booking x)
            {
                s.Segments = x.Segments; s.Fare = x.Fare; s.Tax = x.Tax; s.Exchange = null;
                foreach (var p in s.Passengers) { p.Seats.Clear(); p.CheckedIn.Clear(); }
            }
            if (LoyaltyArea.Redeem(s) is string noMiles) return Op("ERROR", new { status = "DECLINED", errorCode = "AWARD_MILES", message = noMiles }, noMiles);  // an award booking's miles (Loyalty.cs)
            if (account != null) account.Balance -= fromBank;
            s.Ticketed = true; s.Status = "TICKETED";
            foreach (var p in s.Passengers.Where(p => p.TicketNumber == null)) p.TicketNumber = "071" + Store.NewCode(10, "0123456789");
            return Op(ok, new { pnr = Sabre.Pnr(s), status = "OK", timeStamp = DateTime.UtcNow });
        }

        /// <summary>A purchase declined, with the reason the app shows.</summary>
        static IResult Declined(string message) =>
            Op("ERROR", new { status = "DECLINED", errorCode = "PAYMENT_DECLINED", message, messages = new[] { new { level = "ERROR", code = "PAYMENT_DECLINED", details = new[] { message } } } }, message);

        /// <summary>The booking kept unpaid and unticketed for a day from booking (hold, pay at an office).</summary>
        static IResult Held(Booking s, string ok)
        {
            if (s.Pnr == null) { s.Pnr = Store.NewPnr(); Store.Bookings[s.Pnr] = s; }
            s.Status = "HOLD";
            var pnr = JObject.FromObject(Sabre.Pnr(s));
            var left = s.Created.AddDays(1) - DateTime.UtcNow; // held for a day from booking
            pnr["timeToTicket"] = JObject.FromObject(new { days = Math.Max(0, left.Days), hours = Math.Max(0, left.Hours), minutes = Math.Max(0, left.Minutes), seconds = Math.Max(0, left.Seconds) });
            return Op(ok, new { pnr, status = "OK" });
        }

        /// <summary>
        /// The gateway's result page (stand-in for the landing page the payer returns to): the
        /// hidden fields the app reads, signed like the 3-D Secure answer.
        /// </summary>
        static IResult Returned(string id, bool approved)
        {
            if (!PaymentsStore.SecureChecks.ContainsKey(id)) return Html("<html><body><p>This payment check has ended.</p></body></html>");
            var code = approved ? "00" : "05";
            return Html("<html><body>" + string.Concat(new[] { ("SupplierID", "DALLAVEX"), ("ResultCode", approved ? "APPROVED" : "DECLINED"), ("ResponseCode", code), ("PaymentRef", id), ("MerchantID", "DALLAVEX-APP"), ("Mac", Mac(id, code)) }
                .Select(f => $"<input type=\"hidden\" id=\"{f.Item1}\" value=\"{f.Item2}\"/>")) + "</body></html>");
        }

        static IResult Gateway(JToken b)
        {
            if (!PaymentsStore.AcceptPayments) { Sabre.Session(b)?.SeatsToPay.Clear(); return Op("ERROR", new { status = "DECLINED", IsSuccess = false }, "The payment was declined."); }
            return Purchase(b);
        }
    }
}
