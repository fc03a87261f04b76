// Stand-in for the airline's services: the in-memory store and seed data shared by every area
// (airports, countries, languages, titles, translations; bookings made through the booking flow;
// loyalty members enrolled through ProfileAPI/Register; issued tokens; logged errors).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class SeedAirport { public string Code, Name, City, Country; public bool Domestic; }
    public class SeedCountry { public string Code, Code3, Name, Nationality, PhoneCode; }

    public class BookedPassenger
    {
        public string Id, Title, FirstName, LastName, Type = "ADT", DateOfBirth, Gender, Email, Phone, FrequentFlyer, Meal, DocumentNumber, Nationality, TicketNumber;
        public Dictionary<int, string> Seats = new Dictionary<int, string>();      // segment index -> seat
        public HashSet<int> CheckedIn = new HashSet<int>();                          // segment indexes
        /// <summary>The programme of the frequent-flyer number (null: the airline's own).</summary>
        public string FrequentFlyerAirline;
    }

    public class BookedSegment
    {
        public string Airline = "ET", Origin, Destination, Cabin = "Economy", BookingClass = "Y", Equipment = "787";
        /// <summary>A partner operating the flight (null: the airline itself), and the partner's own booking reference.</summary>
        public string Operator, OperatorPnr;
        public int FlightNumber;
        public DateTime Departure, Arrival;
        public int Duration => (int)(Arrival - Departure).TotalMinutes;
    }

    public class Booking
    {
        public string Pnr, Currency = "USD", Email, Phone, SessionId, Status = "HOLD";
        public List<BookedSegment> Segments = new List<BookedSegment>();
        public List<BookedPassenger> Passengers = new List<BookedPassenger>();
        public double Fare, Tax;
        public double Total => Math.Round(Fare + Tax, 2);
        /// <summary>Every flight has departed: a past trip, no longer to check in or change.</summary>
        public bool Flown => Segments.All(s => s.Departure < DateTime.Now);
        public bool Ticketed, Cancelled;
        public DateTime Created = DateTime.UtcNow;
        /// <summary>Miles the fare costs when booked with miles (award); the taxes stay in Fare + Tax.</summary>
        public int Miles;
        /// <summary>The flights and price an exchange chose, flown once the exchange is paid.</summary>
        public Booking Exchange;
        /// <summary>Exchange and refund requests sent by the web request forms: "EXCHANGE ticket" or "REFUND ticket" -> case id.</summary>
        public Dictionary<string, string> Requests = new Dictionary<string, string>();
        /// <summary>Priced seats chosen on a ticketed booking, kept only once paid: (passenger, segment index) -> seat.</summary>
        public Dictionary<(BookedPassenger Passenger, int Segment), string> SeatsToPay = new Dictionary<(BookedPassenger, int), string>();
        /// <summary>The promo code the booking's search used (null: none).</summary>
        public string PromoCode;
        public BookedPassenger Lead => Passengers.FirstOrDefault();
    }

    public class Member
    {
        public string Number, Password, Title, FirstName, LastName, Email, Phone, Country, City, DateOfBirth, Gender, Tier = "Blue";
        public int Miles;
        public bool Consent;
    }

    public static class Store
    {
        public static readonly List<SeedAirport> Airports = new List<SeedAirport>
        {
            new SeedAirport { Code = "ADD", Name = "Bole International", City = "Addis Ababa", Country = "ET", Domestic = true },
            new SeedAirport { Code = "BJR", Name = "Bahir Dar", City = "Bahir Dar", Country = "ET", Domestic = true },
            new SeedAirport { Code = "NBO", Name = "Jomo Kenyatta International", City = "Nairobi", Country = "KE" },
            new SeedAirport { Code = "JNB", Name = "O. R. Tambo International", City = "Johannesburg", Country = "ZA" },
            new SeedAirport { Code = "DXB", Name = "Dubai International", City = "Dubai", Country = "AE" },
            new SeedAirport { Code = "LHR", Name = "Heathrow", City = "London", Country = "GB" },
            new SeedAirport { Code = "FRA", Name = "Frankfurt am Main", City = "Frankfurt", Country = "DE" },
            new SeedAirport { Code = "IAD", Name = "Washington Dulles International", City = "Washington", Country = "US" },
            new SeedAirport { Code = "PEK", Name = "Beijing Capital International", City = "Beijing", Country = "CN" },
        };

        public static readonly List<SeedCountry> Countries = new List<SeedCountry>
        {
            new SeedCountry { Code = "ET", Code3 = "ETH", Name = "Ethiopia", Nationality = "Ethiopian", PhoneCode = "251" },
            new SeedCountry { Code = "KE", Code3 = "KEN", Name = "Kenya", Nationality = "Kenyan", PhoneCode = "254" },
            new SeedCountry { Code = "ZA", Code3 = "ZAF", Name = "South Africa", Nationality = "South African", PhoneCode = "27" },
            new SeedCountry { Code = "AE", Code3 = "ARE", Name = "United Arab Emirates", Nationality = "Emirati", PhoneCode = "971" },
            new SeedCountry { Code = "GB", Code3 = "GBR", Name = "United Kingdom", Nationality = "British", PhoneCode = "44" },
            new SeedCountry { Code = "DE", Code3 = "DEU", Name = "Germany", Nationality = "German", PhoneCode = "49" },
            new SeedCountry { Code = "US", Code3 = "USA", Name = "United States", Nationality = "American", PhoneCode = "1" },
            new SeedCountry { Code = "CN", Code3 = "CHN", Name = "China", Nationality = "Chinese", PhoneCode = "86" },
        };

        /// <summary>The languages the app ships resources for (DallaVex.Shared's Resources.resx and Resources.fr.resx), by the app's language codes.</summary>
        public static readonly (string Code, string Name)[] Languages = { ("EN", "English"), ("FR", "Français") };

        /// <summary>Translations: key -> (language -> text).</summary>
        public static readonly Dictionary<string, Dictionary<string, string>> Translations = new Dictionary<string, Dictionary<string, string>>
        {
            ["Book"] = new Dictionary<string, string> { ["en"] = "Book", ["fr"] = "Réserver", ["ar"] = "احجز" },
            ["MyTrips"] = new Dictionary<string, string> { ["en"] = "My Trips", ["fr"] = "Mes voyages", ["ar"] = "رحلاتي" },
            ["CheckIn"] = new Dictionary<string, string> { ["en"] = "Check-in", ["fr"] = "Enregistrement", ["ar"] = "تسجيل الوصول" },
            ["FlightStatus"] = new Dictionary<string, string> { ["en"] = "Flight status", ["fr"] = "Statut du vol", ["ar"] = "حالة الرحلة" },
        };

        public static readonly (int Id, string Code, string Name, string PaxTypes)[] Titles =
            { (1, "MR", "Mr", "ADT"), (2, "MRS", "Mrs", "ADT"), (3, "MS", "Ms", "ADT"), (4, "MSTR", "Master", "CHD,INF"), (5, "MISS", "Miss", "CHD,INF") };

        public static readonly ConcurrentDictionary<string, Booking> Bookings = new ConcurrentDictionary<string, Booking>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Bookings being made, by session id (carried in the Sabre cookie list).</summary>
        public static readonly ConcurrentDictionary<string, Booking> Sessions = new ConcurrentDictionary<string, Booking>();
        public static readonly ConcurrentDictionary<string, Member> Members = new ConcurrentDictionary<string, Member>(StringComparer.OrdinalIgnoreCase);
        public static readonly ConcurrentDictionary<string, DateTime> Tokens = new ConcurrentDictionary<string, DateTime>();
        public static readonly ConcurrentQueue<JToken> ErrorLog = new ConcurrentQueue<JToken>();
        public static readonly ConcurrentQueue<JToken> PushRegistrations = new ConcurrentQueue<JToken>();
        public static readonly ConcurrentQueue<JToken> Feedback = new ConcurrentQueue<JToken>();
        public static readonly ConcurrentQueue<JToken> Subscriptions = new ConcurrentQueue<JToken>();

        static readonly Random random = new Random();
        static readonly object gate = new object();

        public static void Reset()
        {
            Bookings.Clear(); Sessions.Clear(); Members.Clear(); Tokens.Clear();
            PaymentsStore.AcceptPayments = false;
            Seed();
        }

        static Store() => Seed();

        /// <summary>The bookings the store starts with, so that a new user can retrieve one: PNR, last name, route, days ahead.</summary>
        public static readonly (string Pnr, string LastName, string[] FirstNames, string Origin, string Destination, int Days)[] Seeded =
        {
            ("GIRMAH", "Girma", new[] { "Ms Hana" }, "ADD", "NBO", 1),
            ("BEKELE", "Bekele", new[] { "Mr Abebe", "Ms Sara" }, "ADD", "LHR", 12),
            ("DUBAIX", "Tesfaye", new[] { "Mr Yonas" }, "ADD", "DXB", 30),
        };

        static void Seed()
        {
            foreach (var (pnr, lastName, firstNames, origin, destination, days) in Seeded)
            {
                var seg = Schedule(origin, destination, DateTime.Today.AddDays(days))[0];
                var fare = FareFor(origin, destination, seg.Cabin) * firstNames.Length;
                var b = new Booking { Pnr = pnr, Status = "CONFIRMED", Ticketed = true, Fare = fare, Tax = TaxFor(fare), Email = firstNames[0].Split(' ')[1].ToLowerInvariant() + "@example.com", Phone = "911000000" };
                b.Segments.Add(seg);
                for (int i = 0; i < firstNames.Length; i++)
                    b.Passengers.Add(new BookedPassenger { Id = "ADT-" + (i + 1), Title = firstNames[i].Split(' ')[0], FirstName = firstNames[i].Split(' ')[1], LastName = lastName, Email = b.Email, TicketNumber = "071" + (Hash(pnr + i) % 1000000000).ToString("D10"), DocumentNumber = "EP" + (Hash(lastName + i) % 10000000).ToString("D7"), Nationality = "ET" });
                Bookings[pnr] = b;
            }
            // PARTNR: a flight sold by the airline and operated by a partner (Lufthansa), the partner's reference LHREF1.
            var partner = Schedule("ADD", "FRA", DateTime.Today.AddDays(18))[0];
            partner.Operator = "LH"; partner.OperatorPnr = "LHREF1";
            var pb = new Booking { Pnr = "PARTNR", Status = "CONFIRMED", Ticketed = true, Fare = FareFor("ADD", "FRA", partner.Cabin), Email = "dawit@example.com", Phone = "911000000" };
            pb.Tax = TaxFor(pb.Fare); pb.Segments.Add(partner);
            pb.Passengers.Add(new BookedPassenger { Id = "ADT-1", Title = "Mr", FirstName = "Dawit", LastName = "Wolde", Email = pb.Email, TicketNumber = "071" + (Hash("PARTNR") % 1000000000).ToString("D10"), Nationality = "ET" });
            Bookings[pb.Pnr] = pb;
            // Bookings for the app's other paths (README): a group of ten (group check-in on the web), a connection of 8 hours or more at
            // Addis Ababa (transit hotel voucher), business class (pre-order meal), the member ET100000001 flying in its check-in window with
            // no e-mail (the trip summary's Check in, frequent-flyer check-in, boarding pass to a typed address) and flown 20 days ago (past trips).
            var arrive = Schedule("NBO", "ADD", DateTime.Today.AddDays(1))[0];
            Add("GROUPT", "Tadesse", Enumerable.Range(1, 10).Select(i => "Mr Pax" + i).ToArray(), Schedule("ADD", "JNB", DateTime.Today.AddDays(3))[0]);
            Add("TRANSF", "Ayana", new[] { "Ms Meron" }, arrive, Schedule("ADD", "LHR", arrive.Arrival.Date).Concat(Schedule("ADD", "LHR", arrive.Arrival.Date.AddDays(1))).First(x => x.Departure >= arrive.Arrival.AddHours(8)));
            var business = Schedule("ADD", "LHR", DateTime.Today.AddDays(5))[0]; business.Cabin = "Business"; business.BookingClass = "C";
            Add("BUSNSS", "Haile", new[] { "Mr Samuel" }, business);
            Add("KEBEDE", "Kebede", new[] { "Mr Abebe" }, Schedule("ADD", "NBO", DateTime.Today).Concat(Schedule("ADD", "NBO", DateTime.Today.AddDays(1))).First(x => x.Departure > DateTime.Now.AddHours(2)));
            Add("FLOWNK", "Kebede", new[] { "Mr Abebe" }, Schedule("ADD", "DXB", DateTime.Today.AddDays(-20))[0]);
            Bookings["KEBEDE"].Email = Bookings["KEBEDE"].Lead.Email = null;
            Bookings["KEBEDE"].Lead.FrequentFlyer = Bookings["FLOWNK"].Lead.FrequentFlyer = "ET100000001";
            Bookings["FLOWNK"].Lead.TicketNumber = "0712000000001";
            // A member whose miles pay an upgrade offer.
            Members["ET100000002"] = new Member { Number = "ET100000002", Password = "Pass1234", Title = "Ms", FirstName = "Sara", LastName = "Bekele", Email = "sara.bekele@example.com", Phone = "911765432",
                Country = "ET", City = "Addis Ababa", Gender = "F", DateOfBirth = "1985-05-05", Miles = 150000, Tier = "Gold" };
        }

        /// <summary>A ticketed booking of these passengers ("Title First") on these flights, priced by the route's fares.</summary>
        static void Add(string pnr, string lastName, string[] names, params BookedSegment[] segments)
        {
            var b = new Booking { Pnr = pnr, Status = "CONFIRMED", Ticketed = true, Fare = segments.Sum(x => FareFor(x.Origin, x.Destination, x.Cabin)) * names.Length, Email = names[0].Split(' ')[1].ToLowerInvariant() + "@example.com", Phone = "911000000" };
            b.Tax = TaxFor(b.Fare); b.Segments.AddRange(segments);
            for (int i = 0; i < names.Length; i++)
                b.Passengers.Add(new BookedPassenger { Id = "ADT-" + (i + 1), Title = names[i].Split(' ')[0], FirstName = names[i].Split(' ')[1], LastName = lastName, Email = b.Email, TicketNumber = "071" + (Hash(pnr + i) % 1000000000).ToString("D10"), DocumentNumber = "EP" + (Hash(lastName + pnr + i) % 10000000).ToString("D7"), Nationality = "ET" });
            Bookings[pnr] = b;
        }

        public static SeedAirport Airport(string code) =>
            Airports.FirstOrDefault(a => string.Equals(a.Code, code, StringComparison.OrdinalIgnoreCase));

        public static string AirportName(string code) => Airport(code)?.Name ?? code;

        public static string NewCode(int length, string alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789")
        {
            lock (gate) return new string(Enumerable.Range(0, length).Select(_ => alphabet[random.Next(alphabet.Length)]).ToArray());
        }

        public static string NewPnr()
        {
            string pnr;
            do pnr = NewCode(6, "ABCDEFGHJKLMNPQRSTUVWXYZ"); while (Bookings.ContainsKey(pnr));
            return pnr;
        }

        static int Hash(string s) { unchecked { int h = 17; foreach (var c in (s ?? "").ToUpperInvariant()) h = h * 31 + c; return Math.Abs(h); } }

        /// <summary>Block time of a route in minutes: fixed per airport pair.</summary>
        public static int RouteMinutes(string origin, string destination) => 60 + Hash(string.Concat(new[] { origin, destination }.OrderBy(x => x))) % 480;

        /// <summary>The flights the airline flies on a route on a day: two a day, numbers fixed per route.</summary>
        public static List<BookedSegment> Schedule(string origin, string destination, DateTime day)
        {
            var list = new List<BookedSegment>();
            if (string.IsNullOrEmpty(origin) || string.IsNullOrEmpty(destination) || string.Equals(origin, destination, StringComparison.OrdinalIgnoreCase)) return list;
            var baseNo = 300 + Hash(origin.ToUpperInvariant() + destination.ToUpperInvariant()) % 600;
            var minutes = RouteMinutes(origin, destination);
            foreach (var (offset, hour) in new[] { (0, 8), (1, 19) })
            {
                var dep = day.Date.AddHours(hour).AddMinutes(Hash(origin + hour) % 4 * 15);
                list.Add(new BookedSegment { Origin = origin.ToUpperInvariant(), Destination = destination.ToUpperInvariant(), FlightNumber = baseNo + offset * 2, Departure = dep, Arrival = dep.AddMinutes(minutes) });
            }
            return list;
        }

        /// <summary>The one through flight: ADD-FRA-IAD under one number (the route's third), each leg timed like the nonstops, the second 90 minutes after the first lands.</summary>
        public static List<BookedSegment> Through(string origin, string destination, DateTime day)
        {
            var list = new List<BookedSegment>();
            if (!string.Equals(origin, "ADD", StringComparison.OrdinalIgnoreCase) || !string.Equals(destination, "IAD", StringComparison.OrdinalIgnoreCase)) return list;
            var dep = day.Date.AddHours(22);
            foreach (var (o, d) in new[] { ("ADD", "FRA"), ("FRA", "IAD") })
            {
                list.Add(new BookedSegment { Origin = o, Destination = d, FlightNumber = 300 + Hash("ADDIAD") % 600 + 4, Departure = dep, Arrival = dep.AddMinutes(RouteMinutes(o, d)) });
                dep = list[list.Count - 1].Arrival.AddMinutes(90);
            }
            return list;
        }

        /// <summary>A flight by number on a day: the route whose schedule carries that number, else a route from the hub.</summary>
        public static BookedSegment FlightByNumber(int number, DateTime day)
        {
            foreach (var o in Airports)
                foreach (var d in Airports)
                {
                    var hit = Schedule(o.Code, d.Code, day).FirstOrDefault(s => s.FlightNumber == number);
                    if (hit != null) return hit;
                }
            return null;
        }

        /// <summary>The legs of a flight by number on a day: the through flight's two, else the one of FlightByNumber (none when no route flies it).</summary>
        public static List<BookedSegment> FlightLegs(int number, DateTime day)
        {
            var through = Airports.SelectMany(o => Airports.Select(d => Through(o.Code, d.Code, day))).FirstOrDefault(t => t.Count > 0 && t[0].FlightNumber == number);
            return through ?? new[] { FlightByNumber(number, day) }.Where(x => x != null).ToList();
        }

        /// <summary>Fare of a route in a cabin: fixed per route, more in business.</summary>
        public static double FareFor(string origin, string destination, string cabin)
        {
            var basic = Math.Round(80 + RouteMinutes(origin, destination) * 0.9, 0);
            return string.Equals(cabin, "Business", StringComparison.OrdinalIgnoreCase) ? basic * 3 : basic;
        }

        public static double TaxFor(double fare) => Math.Round(fare * 0.18 + 25, 2);

        public static DateTime ParseDate(string s, DateTime fallback)
        {
            if (DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParseExact(s, new[] { "yyyyMMdd", "ddMMyyyy", "dd/MM/yyyy", "MM/dd/yyyy", "ddMMM", "ddMMMyy", "yyyy-MM-dd" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d)) return d;
            return fallback;
        }

        /// <summary>A booking found by PNR and the last name of one of its passengers (case-insensitive).</summary>
        public static Booking Find(string pnr, string lastName)
        {
            if (string.IsNullOrWhiteSpace(pnr) || !Bookings.TryGetValue(pnr.Trim(), out var b) || b.Cancelled) return null;
            if (string.IsNullOrWhiteSpace(lastName)) return b;
            return b.Passengers.Any(p => string.Equals(p.LastName?.Trim(), lastName.Trim(), StringComparison.OrdinalIgnoreCase)) ? b : null;
        }

        /// <summary>A booking with a passenger the test matches; the booking flying next first.</summary>
        public static Booking FindByPassenger(Func<BookedPassenger, bool> match) =>
            Bookings.Values.Where(b => !b.Cancelled && b.Passengers.Any(match)).OrderBy(b => b.Segments.Select(s => s.Departure).Where(d => d > DateTime.Now).DefaultIfEmpty(DateTime.MaxValue).Min()).FirstOrDefault();
    }

    /// <summary>Sabre-style shapes shared by booking, manage trip and payments.</summary>
    public static class Sabre
    {
        public const string SessionKey = "SESSION";
        public const string PnrKey = "PNR";

        public static object Cookies(string session, string pnr = null)
        {
            var list = new List<object> { new { Key = SessionKey, Value = session } };
            if (pnr != null) list.Add(new { Key = PnrKey, Value = pnr });
            return new { SabreCookies = list };
        }

        /// <summary>The value of a key in the request's SabreCookies (anywhere in the body).</summary>
        public static string Cookie(JToken body, string key)
        {
            if (body == null) return null;
            foreach (var arr in body.SelectTokens("$..SabreCookies").Concat(body.SelectTokens("$..sabreCookies")).OfType<JArray>())
                foreach (var kv in arr.OfType<JObject>())
                    if (string.Equals(Http.Str(kv, "Key"), key, StringComparison.OrdinalIgnoreCase)) return Http.Str(kv, "Value");
            return null;
        }

        public static Booking Session(JToken body)
        {
            var id = Cookie(body, SessionKey);
            if (id != null && Store.Sessions.TryGetValue(id, out var b)) return b;
            var pnr = Cookie(body, PnrKey) ?? Http.Find(body, "pnr", "reloc", "PNR", "recordLocator");
            return pnr != null && Store.Bookings.TryGetValue(pnr, out b) ? b : null;
        }

        public static object[][] Amount(double amount, string currency) => new[] { new object[] { new { amount = Math.Round(amount, 2), currency } } };

        public static object Segment(BookedSegment s, int index) => new Dictionary<string, object>
        {
            ["@type"] = "Segment", ["@id"] = "seg" + index,
            ["segmentOfferInformation"] = new { flightsMiles = s.Duration * 8, awardFare = false },
            ["duration"] = s.Duration, ["cabinClass"] = s.Cabin, ["equipment"] = s.Equipment,
            ["flight"] = new { flightNumber = s.FlightNumber, airlineCode = s.Airline, operatingAirlineCode = s.Operator ?? s.Airline, stopAirports = new object[0] },
            ["origin"] = s.Origin, ["destination"] = s.Destination,
            ["originAirportName"] = Store.AirportName(s.Origin), ["destinationAirportName"] = Store.AirportName(s.Destination),
            ["departure"] = s.Departure, ["arrival"] = s.Arrival, ["bookingClass"] = s.BookingClass, ["layoverDuration"] = 0, ["fareBasis"] = s.BookingClass + "OW",
        };

        public static object ItineraryPart(BookedSegment s, int index) => new Dictionary<string, object>
        {
            ["@type"] = "ItineraryPart", ["@id"] = "ip" + index, ["segments"] = new[] { Segment(s, index) },
            ["stops"] = 0, ["totalDuration"] = s.Duration, ["connectionInformations"] = new object[0], ["bookingClass"] = s.BookingClass, ["advisories"] = new object[0],
        };

        /// <summary>The manage-trip/purchase shape of a booking (PnrInitializeSeats / Pnr).</summary>
        public static object Pnr(Booking b) => new Dictionary<string, object>
        {
            ["IsPastReservation"] = b.Flown,
            ["isTicketed"] = b.Ticketed, ["IsTicketed"] = b.Ticketed, ["reloc"] = b.Pnr, ["iropAffected"] = false,
            ["expireDate"] = b.Created.AddDays(1).ToString("yyyy-MM-ddTHH:mm:ss"),
            ["itinerary"] = new Dictionary<string, object> { ["@type"] = "Itinerary", ["@id"] = "it1", ["itineraryParts"] = b.Segments.Select((s, i) => ItineraryPart(s, i + 1)).ToList() },
            ["passengers"] = b.Passengers.Select((p, i) => new Dictionary<string, object>
            {
                ["@id"] = p.Id, ["id"] = p.Id, ["passengerIndex"] = i + 1,
                ["passengerDetails"] = new { prefix = p.Title, firstName = p.FirstName, lastName = p.LastName },
                ["passengerInfo"] = new { dateOfBirth = p.DateOfBirth, gender = p.Gender, type = p.Type, emails = new[] { p.Email ?? b.Email }, phones = new object[0] },
                ["preferences"] = new { specialPreferences = new { mealPreference = p.Meal } , frequentFlyer = p.FrequentFlyer == null ? new object[0] : new object[] { new { airline = p.FrequentFlyerAirline ?? "ET", number = p.FrequentFlyer } } },
            }).ToList(),
            ["documents"] = b.Ticketed ? b.Passengers.Select(p => new { documentNumber = p.TicketNumber, passengerId = p.Id, type = "TICKET", id = "doc-" + p.Id, documentDetails = new { documentType = "TICKET", documentNumber = p.TicketNumber }, passenger = new Dictionary<string, object> { ["@ref"] = p.Id } }).ToList<object>() : new List<object>(),
            // Seats held on each segment (manage trip: a seat changed shows on the next retrieval).
            ["travelPartsAdditionalDetails"] = b.Segments.Select((g, i) => new { travelPart = new Dictionary<string, object> { ["@ref"] = "seg" + (i + 1) },
                passengers = b.Passengers.Select(p => new { passenger = new Dictionary<string, object> { ["@ref"] = p.Id }, seat = p.Seats.TryGetValue(i, out var seat) ? new { seatCode = seat, description = "" } : null, eticketNumber = p.TicketNumber }).ToList() }).ToList(),
            ["priceBreakdown"] = new { price = new { alternatives = Amount(b.Total, b.Currency) }, subtotal = new { alternatives = Amount(b.Fare, b.Currency) }, taxes = new { alternatives = Amount(b.Tax, b.Currency) },
                // The fare and the taxes, each by passenger type with its count (the trip summary's price details).
                subElements = new object[] { new { label = "farePrice", price = new { alternatives = Amount(b.Fare, b.Currency) }, subElements = ByType(b, b.Fare) }, new { label = "taxesPrice", price = new { alternatives = Amount(b.Tax, b.Currency) },
                    subElements = ByType(b, b.Tax) } } },
            ["contact"] = new { emails = new[] { b.Email }, phones = b.Phone == null ? new object[0] : new object[] { new { number = b.Phone } } },
            ["remarks"] = new object[0],
        };

        /// <summary>An amount shared by passenger type as the search prices them (a child three quarters of an adult, an infant a tenth): each type's part, its count and one passenger's part.</summary>
        static IEnumerable<object> ByType(Booking b, double amount)
        {
            double Share(BookedPassenger p) => p.Type == "CHD" ? 0.75 : p.Type == "INF" ? 0.1 : 1;
            var all = b.Passengers.Sum(Share);
            return b.Passengers.GroupBy(p => p.Type).Select(g => new { label = g.Key, price = new { alternatives = Amount(Math.Round(amount * g.Sum(Share) / all, 2), b.Currency) },
                pricePerUnit = new { alternatives = Amount(Math.Round(amount * Share(g.First()) / all, 2), b.Currency) }, breakdownElementAssignment = new { passengerType = g.Key, quantity = g.Count() } }).ToList();
        }
    }
}
