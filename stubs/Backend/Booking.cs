// Stand-in for the airline's services: booking (availability search, flight selection,
// passengers, fare rules and comparison, price breakdown, seat maps and seat selection, baggage
// allowance, ancillaries, upsell, corporate-fare documents). A search opens a session carried in
// the Sabre cookie list; select and passengers fill the session's booking, which gets its PNR
// (on hold, unpaid) when the passengers are added; payment tickets it (see Payments.cs). A search with
// miles (awardBooking) prices the fares in miles and the taxes in money (Loyalty.cs takes the miles).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class BookingArea
    {
        const string BK = "/flightbooking-bookingapi/V1.0/api";
        /// <summary>Offers shown by a search, by shopping-basket hash code.</summary>
        static readonly ConcurrentDictionary<int, (BookedSegment Segment, double Fare, double Tax)> Offers = new ConcurrentDictionary<int, (BookedSegment, double, double)>();
        static int nextHash = 1000;
        /// <summary>Miles an award offer's fare costs, by shopping-basket hash code (award searches only).</summary>
        static readonly ConcurrentDictionary<int, int> OfferMiles = new ConcurrentDictionary<int, int>();

        /// <summary>A price in money, or in miles with the money to pay besides (FFCURRENCY first, as the app reads an award price).</summary>
        /// <summary>The promo codes honoured and the part of the fare each takes off (ETG05: the corporate fare the payment page sends to its documents page).</summary>
        static readonly Dictionary<string, double> PromoCodes = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase) { ["ETG05"] = 0.05, ["SAVE10"] = 0.10 };

        static object[][] Price(int miles, double cash, string currency) => miles > 0
            ? new[] { new object[] { new { amount = (double)miles, currency = "FFCURRENCY" }, new { amount = cash, currency } } } : Sabre.Amount(cash, currency);

        static string Cabin(JToken b)
        {
            // CabinClassResponse: ECONOMY = 1, BUSINESS = 2, BOTH = 3 (sent as numbers or names).
            var c = Find(b, "cabinClass") ?? "";
            if (c == "3" || c.IndexOf("both", StringComparison.OrdinalIgnoreCase) >= 0) return "Both";
            return c.IndexOf("bus", StringComparison.OrdinalIgnoreCase) >= 0 || c == "2" ? "Business" : "Economy";
        }

        public static void Map(WebApplication app)
        {
            Post(app, BK + "/Availability/Search", (b, r) => Search(b));
            Post(app, BK + "/Availability/SearchContext", (b, r) => Search(b));
            Post(app, BK + "/Availability/SelectFlight", (b, r) => Select(b));
            Post(app, "/flightbooking-bookingapi/V2.0/api/Passanger/AddPassangerInfo", (b, r) => AddPassengers(b));
            ExtrasArea.Map(app);   // price breakdown, fare rules/compare, seat map, baggage allowance, ancillaries, upsell (Extras.cs)
            Post(app, BK + "/SeatMap/Preview", (b, r) => SeatMaps.Preview(b));
            // SFTA/Add (corporate-fare documents): TripServices.cs
        }

        public static IResult NoSession() => Op("ERROR", new { status = "ERROR", errorCode = "SESSION_EXPIRED", IsSessionExpire = true }, "Your session has expired. Please search again.");

        static IResult Search(JToken b) { var (st, body, msg) = SearchData(b); return Op(st, body, msg); }

        /// <summary>The search answer (status, body, message); also used by the exchange search.</summary>
        internal static (string, object, string) SearchData(JToken b)
        {
            var parts = (Get(b, "itineraryParts") as JArray)?.ToList() ?? new List<JToken>();
            if (parts.Count == 0) return ("ERROR", null, "No itinerary asked.");
            var adt = Int(Str(b, "passengers", "ADT"), 1); var chd = Int(Str(b, "passengers", "CHD")); var inf = Int(Str(b, "passengers", "INF"));
            // A child pays three quarters of the adult fare, an infant on a lap a tenth.
            var pax = Math.Max(1, adt + chd * 0.75 + inf * 0.1);
            // A promo code honoured takes its part off the fare; one not known is not used.
            var promo = (Get(b, "promoCodes") as JArray)?.Select(x => x.ToString()).FirstOrDefault(PromoCodes.ContainsKey);
            var cabin = Cabin(b);
            // A search with miles (awardBooking) prices the fare in miles; the taxes stay in money.
            var award = string.Equals(Find(b, "awardBooking"), "true", StringComparison.OrdinalIgnoreCase);
            var session = Guid.NewGuid().ToString("N");
            Store.Sessions[session] = new Booking { SessionId = session, PromoCode = promo?.ToUpperInvariant() };
            var brands = new JArray();
            DateTime firstDay = DateTime.Today; string o0 = null, d0 = null;
            foreach (var (p, pi) in parts.Select((p, i) => (p, i)))
            {
                var o = Str(p, "from", "code"); var d = Str(p, "to", "code");
                var day = Store.ParseDate(Str(p, "when", "date"), DateTime.Today.AddDays(1));
                if (pi == 0) { firstDay = day; o0 = o; d0 = d; }
                if (Store.Airport(o) == null || Store.Airport(d) == null) return ("ERROR", null, $"No flights from {o} to {d}.");
                var list = new JArray();
                foreach (var s in Store.Schedule(o, d, day).Where(s => s.Departure > DateTime.Now))
                {
                    var offers = new JArray();
                    foreach (var c in new[] { "Economy", "Business" }.Where(c => cabin == "Both" || c == cabin))
                    {
                        var (fare, tax) = StartArea.DayFare(o, d, c, day, false);
                        fare = Math.Round(fare * pax * (1 - (promo == null ? 0 : PromoCodes[promo])), 2); tax = Store.TaxFor(fare);
                        var hash = System.Threading.Interlocked.Increment(ref nextHash);
                        var seg = new BookedSegment { Origin = s.Origin, Destination = s.Destination, FlightNumber = s.FlightNumber, Departure = s.Departure, Arrival = s.Arrival, Cabin = c, BookingClass = c == "Business" ? "C" : "Y" };
                        var miles = award ? LoyaltyArea.MilesFor(fare) : 0;
                        Offers[hash] = (seg, award ? 0 : fare, tax);
                        OfferMiles[hash] = miles;
                        offers.Add(JObject.FromObject(new { shoppingBasketHashCode = hash, brandId = c == "Business" ? "BF" : "EF", brandLabel = c, soldout = false, cabinClass = c,
                            seatsRemaining = new { count = 9 }, fare = new { alternatives = award ? Sabre.Amount(miles, "FFCURRENCY") : Sabre.Amount(fare, "USD") }, taxes = new { alternatives = Sabre.Amount(tax, "USD") },
                            total = new { alternatives = award ? Price(miles, tax, "USD") : Sabre.Amount(fare + tax, "USD") }, AwardedMile = award ? 0 : (double)(s.Duration * 8) }));
                    }
                    list.Add(new JObject { ["itineraryPart"] = JObject.FromObject(Sabre.ItineraryPart(s, pi + 1)), ["brandOffers"] = offers, ["duration"] = s.Duration, ["departure"] = s.Departure, ["arrival"] = s.Arrival });
                }
                brands.Add(list);
            }
            var alt = Enumerable.Range(-3, 7).Select(i => firstDay.AddDays(i)).Where(x => x >= DateTime.Today)
                .Select(x => { var (f, t) = StartArea.DayFare(o0, d0, cabin == "Both" ? "Economy" : cabin, x, parts.Count > 1); return new { Date = x, Amount = (f + t) * pax, Currency = "USD" }; }).ToList();
            var found = brands.Any(x => ((JArray)x).Count > 0);
            return (found ? "SUCCESS" : "ERROR", (object)new
            {
                SearchResponse = new { brandedResults = new { itineraryPartBrands = brands }, currency = "USD", status = found ? "OK" : "NO_FLIGHTS", timeStamp = DateTime.UtcNow },
                AlternateDayResponse = alt, CookieSabreDataRequest = Sabre.Cookies(session),
            }, found ? null : "No flights available on the dates asked.");
        }

        internal static IResult Select(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return NoSession();
            // A multi-city selection names the offer of every leg.
            var legs = (Get(b, "itineraryParts") as JArray)?.Select(p => Str(p, "selectedOfferRef")).ToList();
            var hashes = (legs?.Count > 0 ? legs.ToArray() : new[] { Str(b, "OutGoingShoppingBasketHashCode"), Str(b, "ReturnShoppingBasketHashCode") }).Where(x => !string.IsNullOrEmpty(x)).Select(x => Int(x)).ToList();
            if (hashes.Count == 0 || hashes.Any(h => !Offers.ContainsKey(h))) return Op("ERROR", null, "The flight selected is no longer available.");
            s.Segments = hashes.Select(h => Offers[h].Segment).ToList();
            s.Fare = hashes.Sum(h => Offers[h].Fare); s.Tax = hashes.Sum(h => Offers[h].Tax);
            s.Miles = hashes.Sum(h => OfferMiles.TryGetValue(h, out var m) ? m : 0);
            return Op("SUCCESS", Priced(s));
        }

        /// <summary>SelectFlightResponse shape: totals, breakdown and itinerary of a booking.</summary>
        public static object Priced(Booking s) => new
        {
            // What a payment of it pays (a ticketed booking's manage-trip purchase, not its total).
            total = new { alternatives = Price(s.Miles, PaymentsArea.Due(s), s.Currency) },
            productBreakdowns = new[] { new { label = "FLIGHTS", total = new { alternatives = Price(s.Miles, s.Total, s.Currency) },
                breakdownElements = new object[] { new { label = "FARE", price = new { alternatives = s.Miles > 0 ? Sabre.Amount(s.Miles, "FFCURRENCY") : Sabre.Amount(s.Fare, s.Currency) } }, new { label = "TAXES", price = new { alternatives = Sabre.Amount(s.Tax, s.Currency) } } } } },
            itineraryInformation = new { itinerary = new Dictionary<string, object> { ["@type"] = "Itinerary", ["itineraryParts"] = s.Segments.Select((x, i) => Sabre.ItineraryPart(x, i + 1)).ToList() }, promoCodesUsed = s.PromoCode == null ? new string[0] : new[] { s.PromoCode },
                offersSelected = s.Segments.Select(x => new { brandId = x.Cabin == "Business" ? "BF" : "EF", seatsRemaining = new { count = 9 } }).ToList(),
                passengers = s.Passengers.Count == 0 ? null : new { passengers = s.Passengers.Select((p, i) => new Dictionary<string, object> { ["@id"] = p.Id, ["passengerIndex"] = i + 1,
                    ["passengerDetails"] = new { prefix = p.Title, firstName = p.FirstName, lastName = p.LastName }, ["passengerInfo"] = new { dateOfBirth = p.DateOfBirth, gender = p.Gender, type = p.Type, emails = new[] { p.Email }.Where(e => e != null) } }).ToList(),
                    contact = new { emails = new[] { s.Email ?? s.Lead.Email }, phones = new object[0], addresses = new object[0] } } },
            status = "OK", timeStamp = DateTime.UtcNow,
            cookieSabreDataRequest = Sabre.Cookies(s.SessionId, s.Pnr), CookieSabreDataRequest = Sabre.Cookies(s.SessionId, s.Pnr),
        };

        static IResult AddPassengers(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return NoSession();
            if (s.Segments.Count == 0) return Op("ERROR", null, "Select a flight first.");
            // A ticketed booking's web-payment session is not waiting for payment: its message shows, its passengers stay.
            if (s.Ticketed) return Op("ERROR", null, $"Booking {s.Pnr} is already paid and ticketed.");
            var list = (Get(b, "passengers") as JArray)?.ToList() ?? new List<JToken>();
            var missing = list.Count == 0 || list.Any(p => string.IsNullOrWhiteSpace(Str(p, "passengerDetails", "firstName")) || string.IsNullOrWhiteSpace(Str(p, "passengerDetails", "lastName")));
            if (missing) return Op("ERROR", new { messages = new[] { new { level = "ERROR", code = "PASSENGER_NAME", details = new[] { "First and last names are required." } } } }, "First and last names are required.");
            s.Passengers = list.Select((p, i) => new BookedPassenger
            {
                Id = "pax" + (i + 1), Title = Str(p, "passengerDetails", "prefix"), FirstName = Str(p, "passengerDetails", "firstName").Trim(), LastName = Str(p, "passengerDetails", "lastName").Trim(),
                DateOfBirth = Str(p, "passengerInfo", "dateOfBirth"), Gender = Str(p, "passengerInfo", "gender"), Type = Str(p, "passengerInfo", "type") ?? "ADT",
                Email = Get(p, "passengerInfo", "emails") is JArray em && em.Count > 0 ? em[0].ToString() : Str(p, "passengerInfo", "emails"), FrequentFlyer = Find(Get(p, "preferences"), "number", "frequentFlyerNumber"),
            }).ToList();
            s.Email = (Get(b, "contact", "emails") is JArray ce && ce.Count > 0 ? ce[0].ToString() : Find(Get(b, "contact"), "emails")) ?? s.Passengers[0].Email; s.Phone = Find(Get(b, "contact"), "number", "phoneNumber");
            if (s.Pnr == null) { s.Pnr = Store.NewPnr(); Store.Bookings[s.Pnr] = s; }
            return Op("SUCCESS", new
            {
                passengers = new { ADT = s.Passengers.Count(p => p.Type == "ADT"), CHD = s.Passengers.Count(p => p.Type == "CHD"), INF = s.Passengers.Count(p => p.Type == "INF") },
                messages = new object[0], status = "OK", timeStamp = DateTime.UtcNow, CookieSabreDataRequest = Sabre.Cookies(s.SessionId, s.Pnr),
            });
        }

        public static List<object> Ancillaries(Booking s) => new List<object>
        {
            new { code = "XBAG", name = "Extra bag 23kg", price = 90.0, currency = s.Currency },
            new { code = "LOUNGE", name = "Lounge access", price = 45.0, currency = s.Currency },
            new { code = "PETC", name = "Pet in cabin", price = 120.0, currency = s.Currency },
        };
    }
}
