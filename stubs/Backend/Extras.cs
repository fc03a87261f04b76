// Stand-in for the airline's services: the extras of a booking being made (seat map and seat
// selection, ancillaries, upsell to a higher cabin, baggage allowance, fare rules and fare
// comparison, the latest price breakdown). Everything follows from the session's booking (its
// segments, cabins and passengers); ancillaries added and upgrades taken are kept against it and
// change its price, which payment then charges (see Payments.cs).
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
    public static class ExtrasArea
    {
        const string BK = "/flightbooking-bookingapi/V1.0/api";
        const string ANC = "/flightancillaries-ancillaryapi/V1.0/api/Ancillary";
        const string UPS = "/flightancillaries-upsellapi/V1.0/api/UpSell";

        /// <summary>An ancillary bought: code, travel part (itinerary part id), passenger index (1-based), quantity, unit price.</summary>
        public class Bought { public string Code, TravelPart; public int Passenger, Quantity; public double Price; }

        /// <summary>Ancillaries kept against each booking.</summary>
        public static readonly ConcurrentDictionary<Booking, List<Bought>> Ancillaries = new ConcurrentDictionary<Booking, List<Bought>>();
        /// <summary>Upsell offers shown: hash -> (booking, segment index).</summary>
        static readonly ConcurrentDictionary<int, (Booking Booking, int Segment)> UpsellOffers = new ConcurrentDictionary<int, (Booking, int)>();
        static int nextHash = 500000;

        /// <summary>The ancillaries one can buy: code, group, name, unit price, max per passenger.</summary>
        static readonly (string Code, string Group, string GroupName, string Name, double Price, int Max)[] Catalog =
        {
            ("XBAG", "BG", "Extra baggage", "Extra bag 23kg", 90, 2),
            ("LOUNGE", "LG", "Lounge", "Lounge access", 45, 1),
            ("PETC", "PT", "Pets", "Pet in cabin", 120, 1),
        };

        public static void Map(WebApplication app)
        {
            Post(app, BK + "/Pricing/GetLatestPriceBreakDown", (b, r) => Sabre.Session(b) is Booking s ? Op("SUCCESS", Priced(s)) : BookingArea.NoSession());
            Post(app, BK + "/Booking/GetFareRule", (b, r) => FareRules(b));
            Post(app, "/flightexchange-exchangeapi/V1.0/api/Availability/GetFareRule", (b, r) => FareRules(b));
            Post(app, BK + "/Booking/GetFareCompare", (b, r) => FareCompare(b));
            Post(app, BK + "/SeatMap/GetSeatMap", (b, r) => SeatMaps.Sabre(Sabre.Session(b), "SUCCESS"));
            Post(app, BK + "/SeatSelect/SelectSeat", (b, r) => { var s = Sabre.Session(b); var answer = SeatMaps.Select(s, b, "SUCCESS"); if (s != null) ChargeSeats(s); return answer; });
            Post(app, BK + "/Bag/GetAllowance", (b, r) => Allowance(Sabre.Session(b)));
            Post(app, "/flightexchange-exchangeapi/api/Bag/GetAllowance", (b, r) => Allowance(Sabre.Session(b)));
            Post(app, ANC + "/GetAncillaries", (b, r) => Sabre.Session(b) is Booking s ? Op("SUCCESS", AncillaryList(s)) : BookingArea.NoSession());
            Post(app, ANC + "/AddAncillary", (b, r) => AddAncillary(b));
            Post(app, UPS + "/GetUpSell", (b, r) => GetUpsell(b));
            Post(app, UPS + "/PostUpSell", (b, r) => PostUpsell(b));
        }

        static List<Bought> BoughtOf(Booking s) => Ancillaries.GetOrAdd(s, _ => new List<Bought>());

        /// <summary>The chargeable seats the passengers hold are charged with the booking's extras, as "SEAT".</summary>
        static void ChargeSeats(Booking s)
        {
            var bought = BoughtOf(s);
            lock (bought)
            {
                var before = bought.Sum(x => x.Price * x.Quantity);
                bought.RemoveAll(x => x.Code == "SEAT");
                for (int i = 0; i < s.Passengers.Count; i++)
                    foreach (var seat in s.Passengers[i].Seats.Where(x => x.Key < s.Segments.Count))
                    {
                        var price = SeatMaps.Price(s.Segments[seat.Key], Int(new string(seat.Value.TakeWhile(char.IsDigit).ToArray())));
                        if (price > 0) bought.Add(new Bought { Code = "SEAT", TravelPart = "ip" + (seat.Key + 1), Passenger = i + 1, Quantity = 1, Price = price });
                    }
                s.Fare += bought.Sum(x => x.Price * x.Quantity) - before;
            }
        }

        public static double AncillaryTotal(Booking s) { var l = BoughtOf(s); lock (l) return l.Sum(x => x.Price * x.Quantity); }

        /// <summary>The booking's price: flights (fare and taxes) and, when any was bought, an "ancillary" product.</summary>
        public static object Priced(Booking s)
        {
            var o = JObject.FromObject(BookingArea.Priced(s));
            var extras = AncillaryTotal(s);
            if (extras > 0)
            {
                var flights = (JObject)o["productBreakdowns"][0];
                flights["total"] = JObject.FromObject(new { alternatives = Sabre.Amount(s.Total - extras, s.Currency) });
                flights["breakdownElements"][0]["price"] = JObject.FromObject(new { alternatives = Sabre.Amount(s.Fare - extras, s.Currency) });
                List<Bought> l = BoughtOf(s); List<object> items; lock (l) items = l.Select(x => (object)new { label = x.Code, price = new { alternatives = Sabre.Amount(x.Price * x.Quantity, s.Currency) } }).ToList();
                ((JArray)o["productBreakdowns"]).Add(JObject.FromObject(new
                {
                    label = "ancillary", total = new { alternatives = Sabre.Amount(extras, s.Currency) },
                    breakdownElements = new[] { new { label = "ANCILLARIES", price = new { alternatives = Sabre.Amount(extras, s.Currency) }, subElements = items } },
                }));
            }
            return o;
        }

        static IResult FareRules(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            if (s.Segments.Count == 0) return Op("ERROR", null, "No flight in this booking.");
            var rules = s.Segments.Select(x => new
            {
                segmentKeys = new[] { new { origin = x.Origin, destination = x.Destination, departure = x.Departure, arrival = x.Arrival } },
                fareBasisRules = new
                {
                    fareBasis = x.BookingClass + "OW",
                    fareRules = Rules(x.Cabin).Select(r => new { category = r.Category, ruleCode = r.Code, ruleText = r.Text }).ToList(),
                },
            }).ToList();
            return Op("SUCCESS", new { segmentFareRules = rules, status = "OK", timeStamp = DateTime.UtcNow });
        }

        /// <summary>The rules of a cabin's fare: change and refund fees before and after departure, baggage.</summary>
        static (string Category, string Code, string Text)[] Rules(string cabin) => cabin == "Business"
            ? new[] { ("CHANGES", "PE", "Changes before departure free of charge; after departure USD 100."), ("CANCELLATION", "PE", "Refundable before departure free of charge; after departure less USD 100."), ("BAGGAGE", "BG", "2 pieces of 32kg checked, 2 cabin bags of 7kg.") }
            : new[] { ("CHANGES", "PE", "Changes before departure for USD 100; after departure USD 150."), ("CANCELLATION", "PE", "Refundable before departure less USD 150; not refundable after departure."), ("BAGGAGE", "BG", "1 piece of 23kg checked, 1 cabin bag of 7kg.") };

        internal static IResult FareCompare(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            var brand = Find(b, "BrandID", "brandId");
            var cabin = brand == null ? (s.Segments.FirstOrDefault()?.Cabin ?? "Economy") : brand.StartsWith("B", StringComparison.OrdinalIgnoreCase) ? "Business" : "Economy";
            object Fee(bool allowed, double amount) => new { allowed, penalty = allowed ? new { amount, currency = s.Currency } : null };
            var business = cabin == "Business";
            var paxTypes = s.Passengers.Count > 0 ? s.Passengers.Select(p => p.Type).Distinct().ToList() : new List<string> { "ADT" };
            return Op("SUCCESS", new
            {
                shoppingBasketHashCode = Find(b, "ShoppingBasketHashCode"),
                rules = new
                {
                    itineraryPart = s.Segments.Select((x, i) => Sabre.ItineraryPart(x, i + 1)).ToList(),
                    passengerFareRule = paxTypes.Select(t => new
                    {
                        passengerType = t,
                        changesFees = new { beforeFee = Fee(true, business ? 0 : 100), afterFee = Fee(true, business ? 100 : 150) },
                        refundFees = new { beforeFee = Fee(true, business ? 0 : 150), afterFee = Fee(business, 100) },
                        IsMileUpgradeAllowed = !business, IsPriorityCheckeinAllowed = business,
                        CabinBaggage = business ? "2 x 7kg" : "1 x 7kg", freeCheckedinBaggage = business ? "2 x 32kg" : "1 x 23kg",
                    }).ToList(),
                },
            });
        }

        /// <summary>BaggageAllowanceResponse: per segment, each passenger's free checked baggage by cabin.</summary>
        static IResult Allowance(Booking s)
        {
            if (s == null) return BookingArea.NoSession();
            if (s.Segments.Count == 0) return Op("ERROR", null, "No flight in this booking.");
            var segs = s.Segments.Select((x, i) => Sabre.Segment(x, i + 1)).ToList();
            var pax = s.Passengers.Count > 0 ? s.Passengers : new List<BookedPassenger> { new BookedPassenger() };
            return Op("SUCCESS", new
            {
                Segments = segs,
                PassengerAllowance = s.Segments.Select((x, i) =>
                {
                    var pieces = x.Cabin == "Business" ? 2 : 1; var weight = x.Cabin == "Business" ? "32kg" : "23kg";
                    return new
                    {
                        Segments = new[] { segs[i] },
                        PassengerBaggageInfo = pax.Select((p, pi) => new
                        {
                            PassengerIndex = pi + 1,
                            CheckedInBaggage = new
                            {
                                FreeBaggageAllowance = new { TotalUnits = (p.Type == "INF" ? 1 : pieces).ToString(), TotalWeight = p.Type == "INF" ? "10kg" : weight,
                                    BaggageRestrictions = new[] { new { WeightDescription = p.Type == "INF" ? "10kg" : weight, DimensionDescription = "158cm", AllowedUnits = p.Type == "INF" ? 1 : pieces } } },
                                ExcessBaggage = new object[0],
                                BaggageAllowanceDefinition = new[] { new { TotalUnits = p.Type == "INF" ? 1 : pieces, BaggageRestrictions = new object[0], BaggageAllowanceType = "PIECE" } },
                            },
                        }).ToList(),
                    };
                }).ToList(),
                SegmentDisclosure = new object[0],
                CookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr),
            });
        }

        /// <summary>AncillaryListResponseSabre: passengers, itinerary, and the catalogue in groups, offered per itinerary part and passenger.</summary>
        static object AncillaryList(Booking s)
        {
            var bought = BoughtOf(s); List<Bought> mine; lock (bought) mine = bought.ToList();
            var pax = s.Passengers.Where(p => p.Type != "INF").Select(p => (p, Index: s.Passengers.IndexOf(p) + 1)).ToList();
            var parts = s.Segments.Select((x, i) => (x, Id: "ip" + (i + 1))).ToList();
            object Amt(double a) => new { alternatives = Sabre.Amount(a, s.Currency) };
            return new Dictionary<string, object>
            {
                ["ancillaryPassengers"] = pax.Select(t => new Dictionary<string, object> { ["@id"] = t.Index.ToString(), ["index"] = t.Index, ["firstName"] = t.p.FirstName, ["lastName"] = t.p.LastName, ["type"] = t.p.Type }).ToList(),
                ["itinerary"] = new Dictionary<string, object> { ["@type"] = "Itinerary", ["@id"] = "it1", ["itineraryParts"] = s.Segments.Select((x, i) => Sabre.ItineraryPart(x, i + 1)).ToList() },
                ["ancillaries"] = new object[0],
                ["ancillaryGroups"] = Catalog.GroupBy(c => (c.Group, c.GroupName)).Select(g => new
                {
                    code = g.Key.Group, Name = g.Key.GroupName, Description = g.Key.GroupName, maxGroupedQuantity = g.Max(c => c.Max),
                    ancillaries = g.Select(c => new
                    {
                        code = c.Code, Name = c.Name, Description = c.Name, price = c.Price, refundable = false,
                        ancillaryConfiguration = new { allowQuantity = c.Max > 1, maxQuantityPerPax = c.Max },
                        bundleItems = new object[0],
                        travelPartOffers = parts.Select(part => new
                        {
                            travelPart = new Dictionary<string, object> { ["@ref"] = part.Id },
                            passengerOffers = pax.Select(t =>
                            {
                                var q = mine.Where(m => m.Code == c.Code && m.TravelPart == part.Id && m.Passenger == t.Index).Sum(m => m.Quantity);
                                return new
                                {
                                    ancillaryPassenger = new Dictionary<string, object> { ["@ref"] = t.Index.ToString(), ["index"] = t.Index },
                                    ancillaryPrice = new { basePrice = Amt(c.Price), totalTax = Amt(0), totalPrice = Amt(c.Price), totalAssignedPrice = Amt(c.Price * q) },
                                    assignedQuantity = q, originalAssignedQuantity = q, currentlyAssignedQuantity = q, includedInBundle = false, available = true, modificationAllowed = true,
                                };
                            }).ToList(),
                        }).ToList(),
                    }).ToList(),
                }).ToList(),
                ["cookieSabreDataRequest"] = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr),
            };
        }

        /// <summary>AddAncillaryResponse: each operation's passengers get the quantity asked (0 removes); the price follows.</summary>
        static IResult AddAncillary(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            var ops = (Get(b, "ancillaryOperations") as JArray)?.ToList() ?? new List<JToken>();
            if (ops.Count == 0) return Op("ERROR", null, "Choose an ancillary.");
            var results = new List<object>();
            var bought = BoughtOf(s);
            lock (bought)
            {
                var before = bought.Sum(x => x.Price * x.Quantity);
                foreach (var op in ops)
                {
                    var code = Str(op, "ancillaryCode");
                    var item = Catalog.FirstOrDefault(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
                    var partId = Str(op, "selectedTravelPart", "id");
                    var o = Str(op, "selectedTravelPart", "origin"); var d = Str(op, "selectedTravelPart", "destination");
                    var si = s.Segments.FindIndex(x => string.Equals(x.Origin, o, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, d, StringComparison.OrdinalIgnoreCase));
                    if (partId == null || !partId.StartsWith("ip")) partId = si >= 0 ? "ip" + (si + 1) : partId;
                    var validPart = Enumerable.Range(1, s.Segments.Count).Any(i => "ip" + i == partId);
                    foreach (var p in (Get(op, "selectedPassengers") as JArray)?.ToList() ?? new List<JToken>())
                    {
                        var index = Int(Str(p, "index")); var qty = Int(Str(p, "quantity"));
                        var ok = item.Code != null && validPart && index >= 1 && index <= s.Passengers.Count && qty >= 0 && qty <= item.Max;
                        if (ok)
                        {
                            bought.RemoveAll(x => x.Code == item.Code && x.TravelPart == partId && x.Passenger == index);
                            if (qty > 0) bought.Add(new Bought { Code = item.Code, TravelPart = partId, Passenger = index, Quantity = qty, Price = item.Price });
                        }
                        results.Add(new { ancillaryCode = code, selectedTravelPart = Get(op, "selectedTravelPart"), passengerIndex = index, successful = ok, assignedQuantity = ok ? qty : 0,
                            messages = ok ? new object[0] : new object[] { new { level = "ERROR", code = "ANCILLARY_NOT_AVAILABLE" } } });
                    }
                }
                s.Fare += bought.Sum(x => x.Price * x.Quantity) - before;
            }
            if (results.Count == 0) return Op("ERROR", null, "Choose a passenger.");
            return Op("SUCCESS", new { ancillaryOperationResults = results, messages = new object[0] });
        }

        /// <summary>UpsellResponse: for each direction of a round trip still in economy, the business offer and its price per passenger.</summary>
        static IResult GetUpsell(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            if (s.Segments.Count == 0) return Op("ERROR", null, "No flight in this booking.");
            object Direction(int i, bool inbound)
            {
                if (i >= s.Segments.Count || s.Segments[i].Cabin == "Business") return null;
                var x = s.Segments[i];
                var diff = Store.FareFor(x.Origin, x.Destination, "Business") - Store.FareFor(x.Origin, x.Destination, "Economy");
                diff += Store.TaxFor(diff) - Store.TaxFor(0);  // with the taxes it adds (PostUpsell)
                var hash = System.Threading.Interlocked.Increment(ref nextHash);
                UpsellOffers[hash] = (s, i);
                return new { hash, diff, x };
            }
            dynamic outbound = Direction(0, false), inbound = Direction(1, true);
            object Features(dynamic d) => d == null ? new { Features = new string[0] } : (object)new
            {
                Features = new[] { "2 pieces of 32kg checked", "Lounge access", "Priority check-in", "Changes free of charge" },
                ItemPrice = new { alternatives = Sabre.Amount((double)d.diff, s.Currency) }, BrandCode = "BF",
                Heading = $"Upgrade {d.x.Origin}-{d.x.Destination} to Business", Subheading = "Business", Origin = d.x.Origin, Destination = d.x.Destination,
            };
            object Items(dynamic d, string dir) => d == null ? new object[0] : new object[] { new Dictionary<string, object>
            {
                ["code"] = "BF", ["name"] = "Business", ["selected"] = false, ["featureValues"] = new object[0],
                ["totalPrice"] = new { alternatives = Sabre.Amount((double)d.diff * Math.Max(1, s.Passengers.Count(p => p.Type != "INF")), s.Currency) },
                ["itemPrices"] = new Dictionary<string, object> { [dir] = new { itemSelected = false, itemPrice = new { alternatives = Sabre.Amount((double)d.diff, s.Currency) }, shoppingBasketHashCode = (int)d.hash } },
            } };
            return Op("SUCCESS", new
            {
                upsellMode = "BRAND",
                initiallySelectedHashCode = new { outbound = outbound == null ? 0 : s.Segments[0].FlightNumber, inbound = inbound == null ? 0 : s.Segments[1].FlightNumber },
                upsellItem = new { features = new[] { "Business" }, items = new { outbound = Items(outbound, "outbound"), inbound = Items(inbound, "inbound") } },
                upsellFeatures = new { outbound = Features(outbound), inbound = Features(inbound) },
            });
        }

        /// <summary>PostUpSellResponse: the segments of the offers chosen move to business and the fare follows.</summary>
        static IResult PostUpsell(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            var hashes = (Get(b, "selectFlights") as JArray)?.Select(x => Int(x.ToString())).ToList() ?? new List<int>();
            var chosen = hashes.Where(h => UpsellOffers.TryGetValue(h, out var t) && t.Booking == s).Select(h => UpsellOffers[h].Segment).Distinct().ToList();
            if (chosen.Count == 0) return Op("OK", new { Successful = false }, "The offer chosen is no longer available.");
            var pax = Math.Max(1, s.Passengers.Count(p => p.Type != "INF"));
            var before = s.Fare;
            foreach (var i in chosen.Where(i => s.Segments[i].Cabin != "Business"))
            {
                var x = s.Segments[i];
                s.Fare += (Store.FareFor(x.Origin, x.Destination, "Business") - Store.FareFor(x.Origin, x.Destination, "Economy")) * pax;
                x.Cabin = "Business"; x.BookingClass = "C";
            }
            s.Tax += Store.TaxFor(s.Fare - before) - Store.TaxFor(0);  // the taxes of the fare added
            return Op("OK", new { Successful = true });
        }
    }
}
