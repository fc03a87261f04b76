// Stand-in for the airline's manage-trip services: retrieve a booking by PNR and last name, my
// trips of a logged-in member, passenger detail updates, seat map and seat change, meals,
// airport services, upgrades, exchange, cancel and refund, PNR status, web request forms.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class ManageTripArea
    {
        const string MT = "/managetrip-managetripapi/V1.0/api";
        /// <summary>Refunds logged and refund contacts given for cancelled bookings, by PNR.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, JToken> RefundLogs = new System.Collections.Concurrent.ConcurrentDictionary<string, JToken>(StringComparer.OrdinalIgnoreCase),
            RefundContacts = new System.Collections.Concurrent.ConcurrentDictionary<string, JToken>(StringComparer.OrdinalIgnoreCase);

        /// <summary>InitializeSeatsMTOResponse: the booking, or pnr null with StatusAPI ERROR and Sabre's errorCode
        /// ERR.SSW.PNR.NOT_FOUND (no text of its own, so the app shows its own message) when PNR + last name match nothing.</summary>
        static IResult Retrieve(JToken b, string ok = "SUCCESS")
        {
            var s = Store.Find(Find(b, "PNR", "pnr"), Find(b, "LastName", "lastName"));
            if (s == null) return Op("ERROR", new { errorCode = "ERR.SSW.PNR.NOT_FOUND" });
            return Op(ok, new { pnr = Sabre.Pnr(s), TripType = s.Segments.Count > 1 ? 1 : 0,
                tripOptions = new[] { "SEAT", "MEAL", "PASSENGER", "ANCILLARY", "EXCHANGE", "REFUND" }.Select(o => new { tripOption = o, enabled = s.Segments.Any(x => x.Departure > DateTime.Now), ruleName = o })
                    // A flat-fee upgrade is offered on a ticketed booking with an economy flight ahead.
                    .Append(new { tripOption = "UPGRADE", enabled = s.Ticketed && s.Segments.Any(x => x.Departure > DateTime.Now && !string.Equals(x.Cabin, "Business", StringComparison.OrdinalIgnoreCase)), ruleName = "UPGRADE" })
                    // The seat block offer (PlusGrade) for a ticketed booking with a flight ahead.
                    .Append(new { tripOption = "SEATBLOCK", enabled = s.Ticketed && s.Segments.Any(x => x.Departure > DateTime.Now), ruleName = "SEATBLOCK" })
                    // Online check-in opens 24 hours before a flight and closes an hour before it leaves.
                    .Append(new { tripOption = "CHECKIN", enabled = s.Ticketed && s.Segments.Any(x => x.Departure > DateTime.Now.AddHours(1) && x.Departure <= DateTime.Now.AddHours(24)), ruleName = "CHECKIN" }).ToList(),
                cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) });
        }

        public static void Map(WebApplication app)
        {
            // OK: the ticket confirmation's passenger options take only "OK" (retrieve by PNR takes "OK" or "SUCCESS").
            Post(app, MT + "/passenger/PNR", (b, r) => Retrieve(b, "OK"));
            // OK: every caller of the seat initialization (trip summary, booking confirmation, push) takes "OK".
            Post(app, MT + "/Initialize/InitializeSeats", (b, r) => Retrieve(b, "OK"));
            Post(app, MT + "/Initialize/InitializeAncillaries", (b, r) => Retrieve(b));
            Post(app, "/TravelItineraryReadAPI/V2.0/api/TravelItineraryRead/PNRStatus", (b, r) =>
            {
                var s = Store.Find(Find(b, "PNR", "pnr", "RecordLocator"), Find(b, "LastName", "lastName"));
                // PNRStatusResponse: TicketedStatus, FlightInitializedStatus (its flights are held), ReadyToBeTicketed (held, not yet ticketed).
                return s == null ? Op("ERROR", null, "Reservation not found.") : Op("SUCCESS", new { PNR = s.Pnr, Status = s.Ticketed ? "TICKETED" : s.Status, IsTicketed = s.Ticketed, TicketNumbers = s.Passengers.Select(p => p.TicketNumber).Where(t => t != null).ToList(),
                    TicketedStatus = s.Ticketed, FlightInitializedStatus = s.Segments.Count > 0, ReadyToBeTicketed = !s.Ticketed && s.Segments.Count > 0 });
            });
            Post(app, "/loyality-profileapi/V1.0/api/DrareviaMile/MyTrips", (b, r) =>
            {
                var member = Sabre.Cookie(b, "MEMBER");
                if (member == null) return Op("ERROR", new { trips = new object[0] }, "Please log in.");
                var trips = Store.Bookings.Values.Where(x => !x.Cancelled && x.Passengers.Any(p => string.Equals(p.FrequentFlyer, member, StringComparison.OrdinalIgnoreCase))).Select(x => new
                {
                    // state: the BookingStatusCode name my trips reads back.
                    IsPastReservation = x.Flown, IsTicketed = x.Ticketed, pnr = x.Pnr, state = x.Flown ? "FLOWN" : x.Ticketed ? "CONFIRMED" : "ONHOLD",
                    origin = x.Segments.First().Origin, destination = x.Segments.First().Destination, departureDate = x.Segments.First().Departure.ToString("yyyy-MM-ddTHH:mm:ss"),
                }).ToList();
                return Op("SUCCESS", new { trips, cookieSabreDataRequest = new { SabreCookies = new[] { new { Key = "MEMBER", Value = member } } } });
            });
            // PassengerDetailUpdateRequest: PassengersDetail.passengers[] (id, passengerInfo emails, preferences' meal and
            // frequent flyer, documentInfo's number and nationality); each passenger sent updates the stored one of that id (or, without ids, the first).
            Post(app, MT + "/passenger/DetailUpdate", (b, r) =>
            {
                var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
                var sent = (Get(b, "PassengersDetail", "passengers") as JArray)?.ToList() ?? new System.Collections.Generic.List<JToken> { b };
                var changed = false;
                foreach (var x in sent)
                {
                    var id = Find(x, "id", "passengerId", "@id");
                    var p = s.Passengers.FirstOrDefault(q => q.Id == id) ?? (id == null ? s.Passengers.FirstOrDefault() : null);
                    if (p == null) return Op("ERROR", null, "Passenger not found.");
                    var ff = Find(Get(x, "preferences", "frequentFlyer"), "number") ?? Find(x, "frequentFlyerNumber");
                    var programme = Find(Get(x, "preferences", "frequentFlyer"), "airline");
                    var meal = Find(Get(x, "preferences", "specialPreferences"), "mealPreference") ?? Find(x, "mealPreference");
                    var email = (Get(x, "passengerInfo", "emails") as JArray)?.FirstOrDefault()?.ToString();
                    var document = Find(Get(x, "documentInfo"), "documentNumber"); var nationality = Find(Get(x, "documentInfo"), "nationality");
                    if (ff != null && (ff != p.FrequentFlyer || programme != p.FrequentFlyerAirline)) { p.FrequentFlyer = ff; p.FrequentFlyerAirline = programme; changed = true; }
                    if (meal != null && meal != p.Meal) { p.Meal = meal; changed = true; }
                    if (!string.IsNullOrEmpty(email) && email != p.Email) { p.Email = email; changed = true; }
                    if (!string.IsNullOrEmpty(document) && (document != p.DocumentNumber || nationality != p.Nationality)) { p.DocumentNumber = document; p.Nationality = nationality ?? p.Nationality; changed = true; }
                }
                return Op("SUCCESS", new { anyUserChange = changed, pnr = Sabre.Pnr(s), cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) });
            });
            Post(app, MT + "/SeatMTO/SeatMap", (b, r) => SeatMaps.Sabre(Sabre.Session(b), "Ok"));
            Post(app, MT + "/SeatMTO/SelectSeat", (b, r) => SeatMaps.Select(Sabre.Session(b), b, "Ok"));
            // Partner-operated flights' seats (the trip summary's seat change).
            Post(app, "/otherflight-starapi/v1.0/api/Seat/Map", (b, r) => SeatMaps.Partner(b));
            Post(app, "/otherflight-starapi/v1.0/api/Seat/Select", (b, r) => SeatMaps.PartnerSelect(b));
            // Pre-order meals, airport services, upgrades and PlusGrade: TripServices.cs
            // Exchange
            Post(app, "/flightexchange-exchangeapi/V1.0/api/Availability/Initialize", (b, r) =>
            {
                var s = Store.Find(Find(b, "PNR", "pnr"), Find(b, "lastName", "LastName"));
                if (s == null) return Op("ERROR", new { ErrorList = new[] { "Reservation not found. Check the booking reference and last name." } }, "Reservation not found.");
                if (!s.Ticketed) return Op("ERROR", null, "Only ticketed bookings can be changed.");
                var o = JObject.FromObject(Sabre.Pnr(s));
                o["TripType"] = s.Segments.Count == 2 && s.Segments[0].Origin == s.Segments[1].Destination ? 2 : s.Segments.Count == 1 ? 1 : 3;
                o["CookieSabreDataRequest"] = JObject.FromObject(Sabre.Cookies(s.Pnr, s.Pnr));
                return Op("OK", o);
            });
            Post(app, "/flightexchange-exchangeapi/V1.0/api/Availability/SearchFlights", (b, r) =>
            {
                var pnr = Sabre.Cookie(b, Sabre.PnrKey);
                if (pnr == null || !Store.Bookings.TryGetValue(pnr, out var s) || s.Cancelled) return BookingArea.NoSession();
                var (st, body, msg) = BookingArea.SearchData(Get(b, "SearchCriteria") ?? b);
                if (body == null) return Op(st, null, msg);
                var o = JObject.FromObject(body);
                foreach (var part in o.SelectTokens("SearchResponse.brandedResults.itineraryPartBrands[*][*]").OfType<JObject>()) part["itineraryPart"] = new JArray(part["itineraryPart"]);
                var session = Sabre.Cookie(o["CookieSabreDataRequest"], Sabre.SessionKey);
                o["SearchResponse"]["CookieSabreDataRequest"] = JObject.FromObject(Sabre.Cookies(session, s.Pnr));
                o["CookieSabreDataRequest"] = o["SearchResponse"]["CookieSabreDataRequest"].DeepClone();
                return Op(st, o, msg);
            });
            Post(app, "/flightexchange-exchangeapi/V1.0/api/Availability/SelectFlights", (b, r) =>
            {
                var pnr = Sabre.Cookie(b, Sabre.PnrKey);
                if (pnr == null || !Store.Bookings.TryGetValue(pnr, out var s) || s.Cancelled) return BookingArea.NoSession();
                var id = Sabre.Cookie(b, Sabre.SessionKey);
                if (id == null || !Store.Sessions.TryGetValue(id, out var n) || n == s) return Op("ERROR", null, "Search new flights first.");
                var answer = BookingArea.Select(b);
                if (n.Segments.Count == 0) return answer;
                // The new flights wait on the booking until the exchange is paid (the purchase moves it to them).
                s.Exchange = new Booking { Pnr = s.Pnr, SessionId = id, Currency = s.Currency, Segments = n.Segments, Fare = n.Fare, Tax = Store.TaxFor(n.Fare) };
                s.SessionId = id; Store.Sessions[id] = s;
                var first = n.Segments[0];
                // Priced at what the exchange costs more than the booking (its fare part first), what its payment charges (Payments.cs).
                var due = PaymentsArea.Due(s); var fare = Math.Min(due, Math.Max(0, s.Exchange.Fare - s.Fare));
                return Op("SUCCESS", BookingArea.Priced(new Booking { Pnr = s.Pnr, SessionId = id, Currency = s.Currency, Segments = n.Segments, Fare = fare, Tax = due - fare }),
                    $"Booking {s.Pnr} will fly {first.Origin}-{first.Destination} on {first.Departure:ddd dd MMM yyyy HH:mm} once paid. New total {s.Exchange.Total:0.00} {s.Currency}, {due:0.00} {s.Currency} to pay.");
            });
            Post(app, "/flightexchange-exchangeapi/V1.0/api/Booking/GetFareCompare", (b, r) => ExtrasArea.FareCompare(b));
            Post(app, "/flightexchange-exchangeapi/V1.0/api/SeatMap/GetSeatMap", (b, r) => SeatMaps.Sabre(Sabre.Session(b), "SUCCESS"));
            Post(app, "/flightexchange-exchangeapi/V1.0/api/SeatSelect/SelectSeat", (b, r) => SeatMaps.Select(Sabre.Session(b), b, "SUCCESS"));
            // Cancel and refund (CancelAndRefundInitResponse, CancelAndRefundCancelResponse, CancelAndRefundConfirmResponse):
            // the refund is the ticketed total less a USD 150 fee; Cancellation quotes it, Confirm cancels the booking.
            // Status names as the view models compare them: Initalize and Cancellation "OK", Confirm "Success".
            Get(app, "/flightrefund-refundapi/V1.0/api/Initalize/Initalize", r => Store.Bookings.TryGetValue((Q(r, "pnr") ?? "").ToUpperInvariant(), out var s) && !s.Cancelled
                ? Op("OK", new { RefundIsApplicable = s.Ticketed, pnr = Sabre.Pnr(s), CookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) }) : Op("ERROR", null, "Reservation not found."));
            Post(app, "/flightrefund-refundapi/V1.0/api/Cancellation/Cancellation", (b, r) => Sabre.Session(b) is Booking s && !s.Cancelled
                ? Op("OK", Refund(s, null)) : Op("ERROR", null, "Reservation not found."));
            Post(app, "/flightrefund-refundapi/V1.0/api/Confirm/Confirm", (b, r) =>
            {
                var s = Sabre.Session(b); if (s == null || s.Cancelled) return Op("ERROR", null, "Reservation not found.");
                if (Get(b, "confirm")?.Type == JTokenType.Boolean && !(bool)Get(b, "confirm")) return Op("ERROR", null, "Cancellation not confirmed.");
                s.Cancelled = true;
                var refund = s.Ticketed ? Math.Max(0, s.Total - 150) : 0;
                return Op("Success", Refund(s, "CANCELLED"), $"Booking {s.Pnr} is cancelled. {refund:0.00} {s.Currency} will be refunded to the card it was paid with.");
            });
            Post(app, "/flightrefund-refundapi/V1.0/api/Availability/Search", (b, r) => Sabre.Session(b) is Booking s ? Op("Success", new { fareRules = s.Segments.Select(x => new { origin = x.Origin, destination = x.Destination, text = "Refundable less USD 150." }).ToList() }) : Op("ERROR", null, "Reservation not found."));
            // The refund of a cancelled booking and the contact its refund goes to are kept per PNR.
            Post(app, "/flightrefund-refundapi/V1.0/api/CustomRefund/refund", (b, r) =>
            {
                var pnr = Find(b, "PNR", "pnr");
                if (pnr == null || !Store.Bookings.TryGetValue(pnr, out var s) || !s.Cancelled) return Op("ERROR", null, "There is no cancelled booking to refund.");
                RefundLogs[s.Pnr] = b;
                return Op("SUCCESS", null, "Refund logged.");
            });
            Post(app, "/flightrefund-refundapi/V1.0/api/CustomRefund/RefundPaxContact", (b, r) =>
            {
                var pnr = Find(b, "PNR", "pnr");
                if (pnr == null || !Store.Bookings.TryGetValue(pnr, out var s) || !s.Cancelled) return Op("ERROR", null, "There is no cancelled booking to refund.");
                if (string.IsNullOrWhiteSpace(Str(b, "Email")) && string.IsNullOrWhiteSpace(Str(b, "PhoneNumber"))) return Op("ERROR", null, "Enter an e-mail address or a phone number.");
                RefundContacts[s.Pnr] = b;
                return Op("SUCCESS", null, $"Contact saved. We will contact {Str(b, "FullName")} about the refund of booking {s.Pnr}.");
            });
            Post(app, "/otherflight-exchangeandrefundapi/v1.0/api/Exchange/WebExchage", (b, r) => WebRequest(b, "EXCHANGE", "RequestReferenceCode"));
            Post(app, "/otherflight-exchangeandrefundapi/v1.0/api/Refund/Refund", (b, r) => WebRequest(b, "REFUND", "ReferenceNumber"));
        }

        static object Refund(Booking s, string status)
        {
            var amount = s.Ticketed ? Math.Max(0, s.Total - 150) : 0;
            return new
            {
                RefundIsApplicable = s.Ticketed, cancelledReloc = s.Pnr, cancellationStatus = status,
                totalRefund = new { label = "TOTAL_REFUND", price = new { alternatives = Sabre.Amount(amount, s.Currency) },
                    subElements = new object[] {
                        new { label = "ORIGINAL_FARE", price = new { alternatives = Sabre.Amount(s.Total, s.Currency) }, subElements = new[] {
                            new { label = "ORIGINAL_FARE_AMOUNT", price = new { alternatives = Sabre.Amount(s.Fare, s.Currency) } },
                            new { label = "ORIGINAL_FARE_TAX_AMOUNT", price = new { alternatives = Sabre.Amount(s.Tax, s.Currency) } } } },
                        new { label = "VCR_REFUND_AMOUNT", price = new { alternatives = Sabre.Amount(s.Ticketed ? s.Total : 0, s.Currency) } },
                        new { label = "CANCELLATION_FEE", price = new { alternatives = Sabre.Amount(s.Ticketed ? s.Total - amount : 0, s.Currency) }, subElements = new[] {
                            new { label = "CANCELLATION_FEE_BASE", price = new { alternatives = Sabre.Amount(s.Ticketed ? s.Total - amount : 0, s.Currency) } } } },
                        new { label = "REFUND_SUMMARY", price = new { alternatives = Sabre.Amount(amount, s.Currency) } } } },
                refundDocumentInfoList = s.Passengers.Select(p => new { id = p.Id, documentDetails = new { documentType = "TICKET", documentNumber = p.TicketNumber },
                    passenger = new { id = p.Id, passengerDetails = new { firstName = p.FirstName, lastName = p.LastName, prefix = p.Title } } }).ToList(),
                refundTargets = new[] { new { type = "FORM_OF_PAYMENT", id = "1", refund = new { paymentCode = "CC", paymentType = "CREDIT_CARD", price = new { alternatives = Sabre.Amount(amount, s.Currency) } },
                    documentRefs = s.Passengers.Select(p => new { @ref = p.Id }).ToList() } },
            };
        }

        /// <summary>The exchange and refund request forms (TelnoNexExchangeRequest, RefundRequest): every ticket number
        /// (comma-separated) must be held by the booking of the PNR ("-" when none was given: the booking holding the
        /// tickets), and a refund's full name must be that ticket's passenger. A matching request is recorded on the
        /// booking under a new case id (ExchangeResponse.RequestReferenceCode, RefundResponse.ReferenceNumber); a ticket
        /// that already has a request of that kind, or that does not match, is refused.</summary>
        static IResult WebRequest(JToken b, string kind, string idName)
        {
            var tickets = (Find(b, "TicketNumber") ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var pnr = Find(b, "PNR");
            var s = pnr != null && pnr != "-" ? Store.Find(pnr, null)
                : Store.Bookings.Values.FirstOrDefault(x => !x.Cancelled && x.Passengers.Any(p => tickets.Contains(p.TicketNumber)));
            var held = s == null ? null : tickets.Select(t => s.Passengers.FirstOrDefault(p => p.TicketNumber == t)).ToList();
            if (tickets.Length == 0 || held == null || held.Any(p => p == null))
                return Json(new { Status = "ERROR", StatusAPI = "ERROR", Message = "TICKET_NOT_FOUND" });
            var name = Find(b, "FullName");
            var words = (name ?? "").Split(new[] { ' ', ',', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (kind == "REFUND" && held.Any(p => !new[] { p.FirstName, p.LastName }.All(n => words.Contains(n, StringComparer.OrdinalIgnoreCase))))
                return Json(new { Status = "ERROR", StatusAPI = "ERROR", Message = "NAME_MISMATCH" });
            lock (s.Requests)
            {
                if (tickets.Any(t => s.Requests.ContainsKey(kind + " " + t)))
                    return Json(new { Status = "ERROR", StatusAPI = "ERROR", Message = "REQUEST_EXISTS" });
                var id = kind.Substring(0, 2) + Store.NewCode(8, "0123456789");
                foreach (var t in tickets) s.Requests[kind + " " + t] = id;
                return Json(new JObject { ["Status"] = "OK", ["StatusAPI"] = "SUCCESS", ["Message"] = "SUCCESS", [idName] = id });
            }
        }
    }
}
