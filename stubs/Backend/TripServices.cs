// Stand-in for the airline's services around a booked trip: flat-fee upgrade offers paid with
// miles (FlightUpgrade), PlusGrade bids, pre-order meals (business class), airport services
// (lounge shower/massage time slots) and the corporate-fare documents (SFTA). Every answer is
// computed from the request and the stored booking; choices made are kept per PNR.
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
    public static class TripServicesArea
    {
        const string MT = "/managetrip-managetripapi/V1.0/api";
        const string UP = "/flightupgrade-flightupgradeapi/V1.0/api";
        public const string UpgradeCode = "FLATFEE-BUSINESS";

        /// <summary>Meals ordered, by PNR: (passenger name, segment index) -> meal id.</summary>
        public static readonly ConcurrentDictionary<string, ConcurrentDictionary<(string, int), long>> Meals = new ConcurrentDictionary<string, ConcurrentDictionary<(string, int), long>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Airport services chosen, by PNR.</summary>
        public static readonly ConcurrentDictionary<string, List<JObject>> AirportSelections = new ConcurrentDictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Upgrade offers added (not yet paid), by PNR: segment indexes.</summary>
        public static readonly ConcurrentDictionary<string, HashSet<int>> PendingUpgrades = new ConcurrentDictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Corporate-fare documents received, by PNR.</summary>
        public static readonly ConcurrentDictionary<string, JToken> SftaDocuments = new ConcurrentDictionary<string, JToken>(StringComparer.OrdinalIgnoreCase);

        static readonly (long Id, string Name, string Ingredients)[] MealMenu =
        {
            (101, "Doro wat with injera", "Chicken, berbere, egg, injera"),
            (102, "Grilled fish", "Nile perch, lemon butter, vegetables"),
            (103, "Vegetable lasagne", "Pasta, spinach, ricotta, tomato"),
            (104, "Fruit plate", "Seasonal fruit"),
        };

        static readonly (int Id, string Service, string Title, string Description)[] LoungeServices =
        {
            (1, "SHOWER", "Shower", "A private shower suite with towels and toiletries."),
            (2, "MASSAGE", "Massage", "A 20-minute neck and shoulder massage."),
        };

        public static string PaxName(BookedPassenger p) => (p.FirstName + " " + p.LastName).Trim().ToUpperInvariant();
        public static string FlightNumber(BookedSegment s) => s.Airline + s.FlightNumber;

        /// <summary>Miles a passenger pays to move one segment from economy to business.</summary>
        public static double UpgradeMiles(BookedSegment s) => Math.Round((Store.FareFor(s.Origin, s.Destination, "Business") - Store.FareFor(s.Origin, s.Destination, "Economy")) * 40, 0);

        static bool Upgradable(BookedSegment s) => !string.Equals(s.Cabin, "Business", StringComparison.OrdinalIgnoreCase) && s.Departure > DateTime.Now;

        static object TravelPart(BookedSegment s, int index) => new Dictionary<string, object>
        {
            ["@ref"] = "seg" + index, ["type"] = "Segment", ["origin"] = s.Origin, ["destination"] = s.Destination,
            ["departure"] = s.Departure, ["arrival"] = s.Arrival, ["cabinClass"] = s.Cabin, ["bookingClass"] = s.BookingClass,
            ["duration"] = s.Duration, ["equipment"] = s.Equipment,
            ["flight"] = new { flightNumber = s.FlightNumber, airlineCode = s.Airline, operatingAirlineCode = s.Airline },
            ["segments"] = new[] { Sabre.Segment(s, index) },
        };

        /// <summary>GetUpgradeOfferResponse: one business-class offer over the booking's future economy segments, priced in miles per passenger.</summary>
        static IResult UpgradeOffers(HttpRequest r)
        {
            var s = Store.Find(Q(r, "PNR") ?? Q(r, "pnr"), Q(r, "LastName") ?? Q(r, "lastName"));
            if (s == null) return Op("ERROR", null, "Reservation not found. Check the booking reference and last name.");
            if (!s.Ticketed) return Op("ERROR", null, "Only ticketed bookings can be upgraded.");
            var parts = s.Segments.Select((x, i) => (x, i: i + 1)).Where(t => Upgradable(t.x)).ToList();
            if (parts.Count == 0) return Op("ERROR", null, "There is no upgrade offer for this booking.");
            PendingUpgrades.TryGetValue(s.Pnr, out var pending);
            var pnr = JObject.FromObject(Sabre.Pnr(s));
            return Op("ClientDownload", new Dictionary<string, object>
            {
                ["pnr"] = pnr, ["passengers"] = pnr["passengers"], ["itinerary"] = pnr["itinerary"], ["messages"] = new object[0],
                ["upgradeOffers"] = new[]
                {
                    new
                    {
                        code = UpgradeCode, bookingClass = "C", cabinClass = "Business",
                        travelPartUpgradeOffers = parts.Select(t => new
                        {
                            travelPart = TravelPart(t.x, t.i), status = "AVAILABLE", selected = pending?.Contains(t.i) == true,
                            passengerPrices = s.Passengers.Select(p => new
                            {
                                passenger = new { passenger = new Dictionary<string, object> { ["@ref"] = p.Id } },
                                upgradeOfferPrice = new { basePrice = new { alternatives = Sabre.Amount(UpgradeMiles(t.x), "FFCURRENCY") }, totalPrice = new { alternatives = Sabre.Amount(UpgradeMiles(t.x), "FFCURRENCY") } },
                            }).ToList(),
                            totalPrice = new { alternatives = Sabre.Amount(UpgradeMiles(t.x) * s.Passengers.Count, "FFCURRENCY") },
                        }).ToList(),
                    },
                },
                ["cookieSabreDataRequest"] = Sabre.Cookies(s.Pnr, s.Pnr), ["timeStamp"] = DateTime.UtcNow, ["date"] = DateTime.UtcNow,
            });
        }

        /// <summary>AddUpgradeOfferResponse: one result per operation and passenger; an operation succeeds when its travel part is an upgradable segment of the booking.</summary>
        static IResult AddUpgradeOffers(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            var pending = PendingUpgrades.GetOrAdd(s.Pnr, _ => new HashSet<int>());
            var results = new List<object>();
            foreach (var op in (Get(b, "upgradeOfferOperations") as JArray ?? new JArray()).OfType<JObject>())
            {
                var part = op["selectedTravelPart"] as JObject;
                var origin = Str(part, "origin"); var destination = Str(part, "destination");
                var departure = Store.ParseDate(Str(part, "departure"), DateTime.MinValue);
                var index = s.Segments.FindIndex(x => string.Equals(x.Origin, origin, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, destination, StringComparison.OrdinalIgnoreCase)
                    && (departure == DateTime.MinValue || Math.Abs((x.Departure - departure).TotalMinutes) < 1));
                var selected = !string.Equals(Str(op, "offerSelected"), "false", StringComparison.OrdinalIgnoreCase);
                var ok = index >= 0 && Upgradable(s.Segments[index]) && string.Equals(Str(op, "code"), UpgradeCode, StringComparison.OrdinalIgnoreCase);
                lock (pending) { if (ok && selected) pending.Add(index + 1); else if (ok) pending.Remove(index + 1); }
                for (var p = 0; p < s.Passengers.Count; p++)
                    results.Add(new { code = Str(op, "code"), selectedTravelPart = part, passengerIndex = p + 1, successful = ok });
            }
            if (results.Count == 0) return Op("ERROR", null, "Choose an upgrade offer.");
            return Op("SUCCESS", new { upgradeOfferOperationResults = results, cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) });
        }

        /// <summary>GetAwardOptionResponse: the miles the upgrade offers added (not yet paid) cost, paid with miles.</summary>
        static IResult AwardOption(JToken b)
        {
            var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
            double miles = 0;
            if (PendingUpgrades.TryGetValue(s.Pnr ?? "", out var pending)) lock (pending) miles = pending.Where(i => i <= s.Segments.Count).Sum(i => UpgradeMiles(s.Segments[i - 1])) * s.Passengers.Count;
            if (miles <= 0) return Op("ERROR", null, "Choose an upgrade offer.");
            return Op("SUCCESS", new { messages = new object[0], cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr),
                payment = new { amount = new { alternatives = Sabre.Amount(miles, "FFCURRENCY") }, paymentProducts = new[] { new { productType = new[] { "UPGRADE" }, paymentInfo = new { paymentType = "MilesPayment", paymentCode = "MilesPayment", amount = new { amount = miles, currency = "FFCURRENCY" } } } } } });
        }

        /// <summary>MealResponse: the menu of each future business-class segment, the passengers and what they ordered before.
        /// The app's own codes (Message) say why a booking can't pre-order.</summary>
        static IResult MealList(JToken b)
        {
            var s = Store.Find(Find(b, "PNR", "pnr"), Find(b, "FamilyName", "lastName"));
            if (s == null) return Op("ERROR", null, "Reservation not found. Check the booking reference and last name.");
            if (!s.Ticketed) return Op("ERROR", new { Message = "PNRNotTicketed" });
            var segments = s.Segments.Select((x, i) => (x, i: i + 1)).Where(t => string.Equals(t.x.Cabin, "Business", StringComparison.OrdinalIgnoreCase) && t.x.Departure > DateTime.Now).ToList();
            if (segments.Count == 0) return Op("ERROR", new { Message = "FlightNotBusinessClass" });
            Meals.TryGetValue(s.Pnr, out var ordered);
            var before = ordered == null ? new List<object>() : ordered.Select(kv => (object)MealOrder(s, kv.Key.Item1, kv.Key.Item2, kv.Value)).ToList();
            return Op("OK", new
            {
                MealsPerSegment = segments.Select(t => new
                {
                    availableMeals = MealMenu.Select(m => new { id = m.Id, mealName = m.Name, ingrediants = m.Ingredients, imagePath = (string)null }).ToList(),
                    FlightInfo = new { Origin = t.x.Origin, Destination = t.x.Destination, Departure = t.x.Departure, Arrival = t.x.Arrival, FlightNum = t.x.FlightNumber, SeatNo = s.Lead?.Seats.GetValueOrDefault(t.i - 1), TicketNo = s.Lead?.TicketNumber },
                }).ToList(),
                PaxList = s.Passengers.Select(p => new { firstName = p.FirstName, lastName = p.LastName, middleName = "", ticketNum = p.TicketNumber, seatNumber = p.Seats.Values.FirstOrDefault(), email = p.Email ?? s.Email, refId = p.Id, DoesPaxEmailExist = !string.IsNullOrEmpty(p.Email ?? s.Email) }).ToList(),
                IsPreOrderExist = before.Count > 0,
                PreOrderExist = before,
            });
        }

        static object MealOrder(Booking s, string pax, int segment, long meal)
        {
            var x = s.Segments[segment - 1];
            return new { PaxName = pax, MealName = MealMenu.FirstOrDefault(m => m.Id == meal).Name, MealID = meal, Origin = x.Origin, Destination = x.Destination, Departure = x.Departure, Arrival = x.Arrival, FlightNumber = x.FlightNumber.ToString() };
        }

        /// <summary>SelectPreOrderMealMTOResponse: one result per meal asked. With the e-mail on file the order answers OK;
        /// an order from the app's e-mail page (a new contact e-mail, kept on the booking, or none) answers MtoCompleted.</summary>
        static IResult OrderMeal(JToken b)
        {
            var s = Store.Find(Find(b, "PNR", "pnr"), Find(b, "LastName", "lastName"));
            if (s == null) return Op("ERROR", null, "Reservation not found. Check the booking reference and last name.");
            var email = Str(b, "PaxContactEmail");
            var items = (Get(b, "SaveMealReq") as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (items.Count == 0) return Op("ERROR", null, "Choose a meal.");
            var ordered = Meals.GetOrAdd(s.Pnr, _ => new ConcurrentDictionary<(string, int), long>());
            var results = new List<object>();
            foreach (var item in items)
            {
                var name = System.Text.RegularExpressions.Regex.Replace(Str(item, "PaxName") ?? "", "\\s+", " ").Trim();
                var pax = s.Passengers.FirstOrDefault(p => string.Equals(PaxName(p), name, StringComparison.OrdinalIgnoreCase) || string.Equals(p.FirstName + " " + p.LastName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(p.LastName + " " + p.FirstName, name, StringComparison.OrdinalIgnoreCase));
                var meal = (long)Int(Str(item, "MealID"));
                var segment = s.Segments.FindIndex(x => string.Equals(x.Origin, Str(item, "Origin"), StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, Str(item, "Destination"), StringComparison.OrdinalIgnoreCase)) + 1;
                if (pax == null || segment == 0 || MealMenu.All(m => m.Id != meal))
                {
                    results.Add(new { Status = "ERROR", Message = $"No meal could be ordered for {name}." });
                    continue;
                }
                ordered[(PaxName(pax), segment)] = meal;
                pax.Meal = MealMenu.First(m => m.Id == meal).Name;
                results.Add(new { Status = "Completed", Message = "Meal ordered." });
            }
            var onFile = !string.IsNullOrWhiteSpace(email) && s.Passengers.Any(p => string.Equals(p.Email ?? s.Email, email, StringComparison.OrdinalIgnoreCase));
            if (!onFile && !string.IsNullOrWhiteSpace(email)) { s.Email ??= email; foreach (var p in s.Passengers.Where(p => string.IsNullOrEmpty(p.Email))) p.Email = email; }
            return Op(onFile ? "OK" : "MtoCompleted", new { Operationresults = results, DoesPaxEmailExist = true });
        }

        /// <summary>Lounge services of a future segment, open to business class and Gold/Platinum members.</summary>
        static bool LoungeEligible(Booking s, BookedSegment x) =>
            string.Equals(x.Cabin, "Business", StringComparison.OrdinalIgnoreCase)
            || s.Passengers.Any(p => p.FrequentFlyer != null && Store.Members.TryGetValue(p.FrequentFlyer, out var m) && (m.Tier == "Gold" || m.Tier == "Platinum"));

        /// <summary>Hour ranges from 4 hours before departure to 1 hour before, the ones still ahead.</summary>
        static List<string> Hours(BookedSegment x) =>
            Enumerable.Range(1, 3).Select(h => x.Departure.AddHours(-4 + h - 1)).Where(t => t > DateTime.Now)
                .Select(t => t.ToString("HH:mm") + " - " + t.AddHours(1).ToString("HH:mm")).ToList();

        /// <summary>GetScheduleResponse: the lounge services of each eligible segment with their time slots, and the choices already made.</summary>
        static IResult Schedule(JToken b)
        {
            var pnr = Find(b, "PNR", "pnr");
            if (string.IsNullOrWhiteSpace(pnr)) return Op("ERROR", null, "Enter your booking reference.");
            var s = Store.Find(pnr, null);
            if (s == null) return Op("ERROR", null, "Reservation not found. Check the booking reference.");
            AirportSelections.TryGetValue(s.Pnr, out var prev);
            return Op("Ok", new
            {
                PNR = s.Pnr, PaxName = s.Lead != null ? PaxName(s.Lead) : null, Email = s.Email ?? s.Lead?.Email,
                AllSerivces = s.Segments.Where(x => x.Departure > DateTime.Now && LoungeEligible(s, x)).Select(x => new
                {
                    DepartureDate = x.Departure, FlightNumber = FlightNumber(x), ORG = x.Origin, DST = x.Destination,
                    LoungeNAme = Store.AirportName(x.Origin) + " lounge",
                    isC9 = string.Equals(x.Cabin, "Business", StringComparison.OrdinalIgnoreCase), isFreq = !string.Equals(x.Cabin, "Business", StringComparison.OrdinalIgnoreCase),
                    PaxList = s.Passengers.Select(PaxName).ToList(),
                    servicelist = LoungeServices.Select(l => new { recId = l.Id, service = l.Service, tittle = l.Title, description = l.Description, imageUrl = "", hoursList = Hours(x) }).ToList(),
                }).ToList(),
                PrevSelections = prev == null ? new List<JObject>() : prev.ToList(),
            });
        }

        /// <summary>ServiceSelectResponse: one line per passenger; a choice is kept when the passenger, flight, service and hour are the booking's.</summary>
        static IResult SelectService(JToken b)
        {
            var email = Str(b, "Email");
            if (string.IsNullOrWhiteSpace(email)) return Op("ERROR", null, "An e-mail address is required.");
            var results = new List<object>();
            foreach (var pax in (Get(b, "SelectedServiceByPax") as JArray ?? new JArray()).OfType<JObject>())
            {
                var name = Str(pax, "PAXNAME")?.Trim();
                var s = Store.Find(Str(pax, "PNR"), null);
                var errors = new List<string>();
                var kept = new List<JObject>();
                if (s == null || !s.Passengers.Any(p => PaxName(p) == name?.ToUpperInvariant())) errors.Add("Passenger not found on this booking.");
                else
                    foreach (var st in (pax["SERVICETYPE"] as JArray ?? new JArray()).OfType<JObject>())
                    {
                        var x = s.Segments.FirstOrDefault(g => FlightNumber(g) == Str(st, "FLIGHTNUMBER"));
                        var hours = Str(st, "HOURS");
                        if (x == null || !LoungeEligible(s, x) || LoungeServices.All(l => l.Service != Str(st, "servicetype")) || !Hours(x).Contains(hours)) { errors.Add("The service or time slot is not available."); continue; }
                        kept.Add(JObject.FromObject(new
                        {
                            PNR = s.Pnr, TktNum = s.Passengers.First(p => PaxName(p) == name.ToUpperInvariant()).TicketNumber, FltNum = FlightNumber(x), ORG = x.Origin, DST = x.Destination,
                            Class_of_Service = x.BookingClass, PAX_Name = PaxName(s.Passengers.First(p => PaxName(p) == name.ToUpperInvariant())), LoungeName = Str(st, "LAUNGE"), Service_Type = Str(st, "servicetype"),
                            Departure_Date_time = x.Departure, Hour_Range = hours, Device_ID = Str(pax, "DIVICEID"), Status = 1, Email = email, CreateDate = DateTime.UtcNow, UpdateDate = DateTime.UtcNow,
                        }));
                    }
                if (errors.Count == 0 && kept.Count > 0)
                {
                    var list = AirportSelections.GetOrAdd(s.Pnr, _ => new List<JObject>());
                    lock (list) { list.RemoveAll(o => kept.Any(k => (string)k["PAX_Name"] == (string)o["PAX_Name"] && (string)k["FltNum"] == (string)o["FltNum"])); list.AddRange(kept); }
                    results.Add(new { PaxName = name, Message = "SUCCESS" });
                }
                else results.Add(new { PaxName = name, Message = "ERROR", ErrorList = errors.Count > 0 ? errors : new List<string> { "No service chosen." } });
            }
            if (results.Count == 0) return Op("ERROR", null, "No service chosen.");
            return Op("OK", new { MyArray = results });
        }

        /// <summary>SFTA/Add: the corporate-fare documents (employee id and agreement letter) of a booking.</summary>
        static IResult Sfta(JToken b)
        {
            var pnr = Find(b, "PNR", "pnr");
            if (string.IsNullOrEmpty(pnr)) return Op("ERROR", null, "PNR is required.");
            var missing = new[] { "EmployeeId", "AgreementLetter" }.Where(k => string.IsNullOrEmpty(Str(b, k, "FileContent"))).ToList();
            if (missing.Count > 0) return Op("ERROR", new { ErrorList = missing.Select(k => k + " is missing.").ToList() }, "Upload both documents.");
            SftaDocuments[pnr] = b;
            return Op("Ok", null, "Document received.");
        }

        static object PlusGradeFlights(Booking s) => s.Segments.Where(Upgradable).Select(x => new
        {
            carrierCode = x.Airline, flightNumber = x.FlightNumber.ToString(), origin = x.Origin, destination = x.Destination, departureDate = x.Departure.ToString("yyyy-MM-dd"), fareClass = x.BookingClass,
            operatingCarrierCode = x.Airline, operatingFlightNumber = x.FlightNumber.ToString(), marketingCarrierCode = x.Airline, marketingFlightNumber = x.FlightNumber.ToString(),
            products = new[] { new { productType = "UPGRADE", productName = "Business", upgradeType = "BID", eligible = true, offerCurrencyCode = s.Currency, fixedPriceAmount = (Store.FareFor(x.Origin, x.Destination, "Business") - Store.FareFor(x.Origin, x.Destination, "Economy")).ToString(System.Globalization.CultureInfo.InvariantCulture) } },
        }).ToList();

        /// <summary>PlusGradeResponse: NEW for a ticketed booking with a future economy segment (MODIFY once an upgrade offer was added), else NOT_ELIGIBLE; PNR_NOT_FOUND.</summary>
        static IResult PlusGrade(HttpRequest r, string pnr, string lastName)
        {
            var s = Store.Find(pnr, lastName);
            if (s == null) return Op("SUCCESS", new { responseStatus = "PNR_NOT_FOUND" });
            if (!s.Ticketed || !s.Segments.Any(Upgradable)) return Op("SUCCESS", new { responseStatus = "NOT_ELIGIBLE", flights = PlusGradeFlights(s) });
            var url = $"{r.Scheme}://{r.Host}/pages/plusgrade?pnr={s.Pnr}";
            var modify = PendingUpgrades.TryGetValue(s.Pnr, out var p) && p.Count > 0;
            return Op("SUCCESS", new { requestId = s.Pnr + "-PG", responseStatus = modify ? "MODIFY" : "NEW", offerUrl = url, modifyUrl = modify ? url + "&modify=1" : null, trackingUrl = url, flights = PlusGradeFlights(s) });
        }

        /// <summary>SeatBlocksResponse (seat block offer): Eligible with the offer page for a ticketed booking with a future segment.</summary>
        static IResult SeatBlock(HttpRequest r, JToken b)
        {
            var s = Store.Find(Find(b, "Pnr", "pnr"), Find(b, "LastName", "lastName")) ?? Sabre.Session(b);
            if (s == null) return Op("ERROR", new { responseStatus = "PNR_NOT_FOUND" }, "Reservation not found.");
            var eligible = s.Ticketed && s.Segments.Any(x => x.Departure > DateTime.Now);
            return Op("OK", new { Pnr = s.Pnr, responseStatus = eligible ? "Eligible" : "NOT_ELIGIBLE", offerUrl = eligible ? $"{r.Scheme}://{r.Host}/pages/plusgrade?pnr={s.Pnr}" : null, flights = PlusGradeFlights(s) });
        }

        public static void Map(WebApplication app)
        {
            // Upgrades
            Get(app, UP + "/FlightUpgrade/GetUpgradeOffers", UpgradeOffers);
            Post(app, UP + "/FlightUpgrade/AddUpgradeOffers", (b, r) => AddUpgradeOffers(b));
            Post(app, UP + "/FlightUpgradePurchase/GetAwardOption", (b, r) => AwardOption(b));
            Get(app, "/flightplusgrade-plusgradeapi/v1.0/api/PlusGrade/GetPlusGrade", r => PlusGrade(r, Q(r, "Pnr"), Q(r, "LastName")));
            Post(app, "/flightplusgrade-plusgradeapi/V1.0/api/PlusGrade/CheckEligibility", (b, r) => SeatBlock(r, b));
            Get(app, "/pages/plusgrade", r => Store.Find(Q(r, "pnr"), null) is Booking s
                ? Results.Content($"<html><body><h1>Upgrade offer {s.Pnr}</h1>" + string.Concat(s.Segments.Where(Upgradable).Select(x => $"<p>{FlightNumber(x)} {x.Origin}-{x.Destination} {x.Departure:dd MMM yyyy}: bid for business class</p>")) + "</body></html>", "text/html")
                : Results.NotFound());
            // Pre-order meals
            Post(app, MT + "/PreOrderMeal/GetMealList", (b, r) => MealList(b));
            Post(app, MT + "/PreOrderMeal/OrderMeal", (b, r) => OrderMeal(b));
            // Airport services
            Post(app, "/managetrip-managetripapi/api/AirportServices/GetSchedule", (b, r) => Schedule(b));
            Post(app, "/managetrip-managetripapi/api/AirportServices/SelectService", (b, r) => SelectService(b));
            // Corporate-fare documents
            Post(app, "/otherflight-timaticapi/V1.0/api/SFTA/Add", (b, r) => Sfta(b));
        }
    }
}
