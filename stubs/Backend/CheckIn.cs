// Stand-in for the airline's check-in services: PNR lookup (by PNR + last name, or frequent
// flyer number), document update (which checks the passengers in), check-in, boarding passes
// (get, e-mail, wallet card, image), check-in seat map and seat change, check-in ancillaries and
// their payment (declined unless PaymentsStore.AcceptPayments), Timatic verify, hotel/eVisa.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    /// <summary>
    /// Serves the check-in endpoints from in-memory bookings. Lookups go through Store, and later
    /// calls find the booking again through the cookie that Sabre.Cookies builds. Check-in state
    /// lives only on each passenger's Seats map and CheckedIn set, so every reply is rebuilt by
    /// Reservation from that state and nothing is fetched from an airline system.
    /// </summary>
    public static class CheckInArea
    {
        const string CK = "/flightcheckin-checkinapi/V1.0/api";

        /// <summary>Extras booked at check-in, by PNR: their ids, price and whether they are paid.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, List<(string Id, double Amount, string Currency, bool Paid)>> Extras =
            new System.Collections.Concurrent.ConcurrentDictionary<string, List<(string Id, double Amount, string Currency, bool Paid)>>();

        static List<(string Id, double Amount, string Currency, bool Paid)> Unpaid(Booking b) =>
            Extras.TryGetValue(b.Pnr, out var l) ? l.Where(e => !e.Paid).ToList() : new List<(string Id, double Amount, string Currency, bool Paid)>();

        static object Person(BookedPassenger p) => new { Prefix = p.Title, First = p.FirstName, Last = p.LastName, Raw = p.LastName + "/" + p.FirstName };
        static string PfId(int pax, int seg) => $"PF{pax + 1}-{seg + 1}";

        static object FlightDetail(BookedSegment s, int i) => new
        {
            Id = "F" + (i + 1), Airline = s.Airline, FlightNumber = s.FlightNumber.ToString(), DepartureAirport = s.Origin, ArrivalAirport = s.Destination,
            DepartureTime = s.Departure.ToString("yyyy-MM-ddTHH:mm:ss"), EstimatedDepartureTime = s.Departure.ToString("yyyy-MM-ddTHH:mm:ss"), ArrivalTime = s.Arrival.ToString("yyyy-MM-ddTHH:mm:ss"), OperatingAirline = s.Airline, OperatingFlightNumber = s.FlightNumber.ToString(),
            Equipment = s.Equipment, BoardingTime = s.Departure.AddMinutes(-40).ToString("yyyy-MM-ddTHH:mm:ss"), DepartureTerminal = "2", DepartureGate = "A" + (s.FlightNumber % 20 + 1),
            departureAirportName = Store.AirportName(s.Origin), arrivalAirportName = Store.AirportName(s.Destination),
        };

        /// <summary>The Reservation shape of check-in: passengers with their passenger-flights (seat, checked in).</summary>
        static object Reservation(Booking b) => new
        {
            Id = b.Pnr, RecordLocator = b.Pnr, Status = b.Ticketed ? "TICKETED" : b.Status,
            Passengers = new
            {
                Passenger = b.Passengers.Select((p, pi) => new
                {
                    Id = p.Id, RecordLocator = b.Pnr, PersonName = Person(p), Type = new { Value = p.Type }, DateOfBirth = p.DateOfBirth, Gender = p.Gender,
                    Ticket = p.TicketNumber == null ? new object[0] : new object[] { new { Id = "T" + (pi + 1), TicketNumber = new { Number = p.TicketNumber }, Issued = true } },
                    LoyaltyAccount = p.FrequentFlyer == null ? new object[0] : new object[] { new { MemberAirline = "ET", MemberId = p.FrequentFlyer } },
                    PassengerDocument = p.DocumentNumber == null ? new object[0] : new object[] { new { Document = new { Type = "P", Number = p.DocumentNumber, IssuingCountry = p.Nationality, Nationality = p.Nationality, PersonName = Person(p), Gender = p.Gender, DateOfBirth = p.DateOfBirth } } },
                    // Check-in asks for the travel document of a passenger who has none on file.
                    Eligibilities = new { Eligibility = p.DocumentNumber != null ? new object[0] : new object[] { new { Type = "CHECK_IN", NotEligible = true,
                        Reason = new[] { new { Category = "PASSENGER_DOES_NOT_HAVE_REQUIRED_IDENTITY_DOCUMENTS", Message = "A travel document is required." } } } } },
                    PassengerSegments = new
                    {
                        PassengerSegment = b.Segments.Select((s, si) => new
                        {
                            Id = $"PS{pi + 1}-{si + 1}", SegmentRef = "S" + (si + 1), TicketNumber = new { Number = p.TicketNumber },
                            PassengerFlight = new[] { new { Id = PfId(pi, si), FlightRefs = new[] { "F" + (si + 1) }, Seat = p.Seats.TryGetValue(si, out var st) ? new { Value = st, Type = "SEAT" } : null, CheckedIn = p.CheckedIn.Contains(si),
                                // An explicit null: the app reads a missing boarding pass as an empty one.
                                BoardingPass = p.CheckedIn.Contains(si) ? JToken.FromObject(Pass(b, p, si)) : JValue.CreateNull() } },
                        }).ToList(),
                    },
                }).ToList(),
            },
            // The extras booked and not yet paid, each with its price (priced seats are the app's own SelectSeatRequests).
            Pricing = new { AirExtraPricings = new { AirExtraPricing = Unpaid(b).Where(e => !e.Id.StartsWith("SEAT-")).Select((e, i) => new { Id = "AEP" + (i + 1), AirExtraRefs = new[] { e.Id }, PricingLevel = "PASSENGER",
                TotalFee = new { Total = new { Amount = new { Value = e.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), Currency = e.Currency },
                    EquivAmount = new { Value = e.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), Currency = e.Currency } } } }).ToList() } },
            Itinerary = new
            {
                ItineraryPart = b.Segments.Select((s, si) => new
                {
                    Id = "IP" + (si + 1), Type = "OUTBOUND",
                    Segment = new[] { new { Id = "S" + (si + 1), Airline = s.Airline, FlightNumber = s.FlightNumber.ToString(), DepartureAirport = s.Origin, ArrivalAirport = s.Destination,
                        DepartureDate = s.Departure.ToString("yyyy-MM-dd"), DepartureTime = s.Departure.ToString("HH:mm"), ArrivalDate = s.Arrival.ToString("yyyy-MM-dd"), FlightDetail = new[] { FlightDetail(s, si) } } },
                }).ToList(),
            },
        };

        /// <summary>
        /// The extras on sale at check-in (the booking area's list): each one offered to every
        /// passenger on every flight, priced in the booking's currency; group 1 is the seat map.
        /// </summary>
        static object Offer(Booking b)
        {
            var extras = BookingArea.Ancillaries(b).Select(JObject.FromObject).ToList();
            return new
            {
                ancillaries = extras.Select((x, i) => new { Id = "A" + (i + 1), SubCode = Str(x, "code"), Group = Str(x, "code") == "XBAG" ? "BG" : "SA", CommercialName = Str(x, "name"),
                    AncillaryRules = new { CustomRules = new { MaxQuantityPerPassenger = "1" } } }).ToList(),
                ancillaryGroups = new object[] { new { id = 1, Name = "Seat", Description = "Choose your seat", value = new string[0] } }
                    .Concat(extras.Select((x, i) => new { id = i + 2, Name = Str(x, "name"), Description = Str(x, "name"), value = new[] { Str(x, "code") } })).ToList(),
                pricedAncillaries = extras.Select((x, i) => new { Id = "PA" + (i + 1), AncillaryRef = "A" + (i + 1), PricingLevel = "PASSENGER",
                    AncillaryFee = new { Base = new { Amount = new { Value = Str(x, "price"), Currency = Str(x, "currency") }, EquivAmount = new { Value = Str(x, "price"), Currency = Str(x, "currency") } } } }).ToList(),
                ancillaryOffers = extras.Select((x, i) => new { ancillaryRef = "A" + (i + 1), passengerTravelPortionToAncillaryMap = b.Segments.Select((s, si) => new
                {
                    travelPortion = new { Type = "SEGMENT", SegmentRefs = new[] { "S" + (si + 1) } },
                    passengerAncillaryPricing = b.Passengers.Select(p => new { PassengerRef = p.Id, PricedAncillaryRef = "PA" + (i + 1) }).ToList(),
                }).ToList() }).ToList(),
                checkInSabreDataRequest = Cookie(b),
            };
        }

        /// <summary>The addresses in the request (email, emailandNames) or else the booking's.</summary>
        static List<string> Emails(Booking b, JToken body)
        {
            var list = new List<string>();
            var e = Str(body, "email");
            if (e != null && e.Contains("@")) list.Add(e);
            // emailandNames: address -> name from a saved trip, name -> address typed on the boarding pass's e-mail page.
            if (Get(body, "emailandNames") is JObject map) list.AddRange(map.Properties().SelectMany(x => new[] { x.Name, x.Value.ToString() }).Where(x => x.Contains("@")));
            if (list.Count == 0) list.AddRange(new[] { b.Email }.Concat(b.Passengers.Select(p => p.Email)).Where(x => x != null && x.Contains("@")));
            return list.Distinct().ToList();
        }

        /// <summary>A grey-scale PNG, one column per character of text (its code as the shade), 40 pixels high.</summary>
        static byte[] Png(string text)
        {
            var data = System.Text.Encoding.ASCII.GetBytes(string.IsNullOrEmpty(text) ? " " : text);
            var raw = new System.IO.MemoryStream();
            for (int y = 0; y < 40; y++) { raw.WriteByte(0); raw.Write(data, 0, data.Length); }
            var z = new System.IO.MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new System.IO.MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string type, byte[] d)
            {
                var t = System.Text.Encoding.ASCII.GetBytes(type);
                png.Write(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(d.Length)));
                png.Write(t); png.Write(d);
                uint c = 0xFFFFFFFF;
                foreach (var x in t.Concat(d)) { c ^= x; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
                png.Write(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(c ^ 0xFFFFFFFF)));
            }
            var ihdr = new byte[13];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(ihdr, data.Length);
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), 40);
            ihdr[8] = 8; // 8-bit grey, no interlace
            Chunk("IHDR", ihdr); Chunk("IDAT", z.ToArray()); Chunk("IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] Deflate(byte[] data)
        {
            var m = new System.IO.MemoryStream();
            using (var d = new System.IO.Compression.DeflateStream(m, System.IO.Compression.CompressionLevel.Optimal, true)) d.Write(data, 0, data.Length);
            return m.ToArray();
        }

        static object Cookie(Booking b) => Sabre.Cookies(b.SessionId ?? b.Pnr, b.Pnr);

        /// <summary>The booking by PNR, else by ticket number (virtualCouponRecordNumber) or frequent flyer number, each with the passenger's last name (the booking flying next first).</summary>
        static Booking Lookup(JToken body)
        {
            var ff = Find(body, "frequentFlyerNumber"); var ticket = Find(body, "virtualCouponRecordNumber"); var last = Find(body, "lastname", "lastName")?.Trim();
            if (!string.IsNullOrEmpty(Find(body, "pnr")) || (string.IsNullOrEmpty(ff) && string.IsNullOrEmpty(ticket))) return Store.Find(Find(body, "pnr"), last);
            return Store.FindByPassenger(p => (ticket != null ? p.TicketNumber == ticket.Trim() : string.Equals(p.FrequentFlyer, ff.Trim(), StringComparison.OrdinalIgnoreCase))
                && string.Equals(p.LastName, last, StringComparison.OrdinalIgnoreCase));
        }

        static IEnumerable<(BookedPassenger P, int Seg)> Flights(Booking b, JToken body)
        {
            var ids = (Get(body, "passengerFlightIds") as JArray)?.Select(x => x.ToString()).ToList();
            for (int pi = 0; pi < b.Passengers.Count; pi++)
                for (int si = 0; si < b.Segments.Count; si++)
                    if (ids == null || ids.Count == 0 || ids.Contains(PfId(pi, si))) yield return (b.Passengers[pi], si);
        }

        static object Pass(Booking b, BookedPassenger p, int seg) => new
        {
            RecordLocator = b.Pnr, PersonName = Person(p), TicketNumber = new { Number = p.TicketNumber }, FlightDetail = FlightDetail(b.Segments[seg], seg),
            Seat = new { Value = p.Seats.GetValueOrDefault(seg) }, Group = "3", Zone = "B", CheckInSequenceNumber = (b.Passengers.IndexOf(p) + 1).ToString("000"),
            BarCode = BarCode(b, p, seg),
            CabinText = b.Segments[seg].Cabin,
        };

        static string BarCode(Booking b, BookedPassenger p, int seg) =>
            $"M1{p.LastName}/{p.FirstName} E{b.Pnr} {b.Segments[seg].Origin}{b.Segments[seg].Destination}{b.Segments[seg].Airline} {b.Segments[seg].FlightNumber:0000} {p.Seats.GetValueOrDefault(seg)}";

        static List<object> Passes(Booking b, JToken body) => Flights(b, body).Where(f => f.P.CheckedIn.Contains(f.Seg)).Select(f => new
        {
            PassengerFlightId = PfId(b.Passengers.IndexOf(f.P), f.Seg),
            BoardingPass = Pass(b, f.P, f.Seg),
        }).ToList<object>();

        /// <summary>Checks the passenger in on every flight of the booking (a seat is given where none is held).</summary>
        static void CheckIn(Booking b, BookedPassenger p)
        {
            for (int si = 0; si < b.Segments.Count; si++)
            {
                // Seats come from a fixed rule: row 20 plus the passenger's index, always seat C,
                // with no look at the seat map or at other passengers. For example, the third
                // passenger gets 22C on every flight. A real check-in service allocates from the
                // flight's free seats.
                if (!p.Seats.ContainsKey(si)) p.Seats[si] = (20 + b.Passengers.IndexOf(p)) + "C";
                p.CheckedIn.Add(si);
            }
        }

        public static void Map(WebApplication app)
        {
            Post(app, CK + "/PNR/LookupV2", (body, r) =>
            {
                var b = Lookup(body);
                if (b == null) return Op("ERROR", null, "No reservation found for these details.");
                if (!b.Ticketed) return Op("ERROR", new { checkInSabreDataRequest = Cookie(b) }, "This booking has no ticket yet and cannot be checked in.");
                // A flown booking is refused with a status other than ERROR (which the Any flight page answers with its own message) so its message shows.
                if (b.Flown) return Op("FAILED", null, "This flight has already departed and can no longer be checked in.");
                // Groups (ten passengers or more) check in on the web page the app opens.
                if (b.Passengers.Count >= 10) return Op("ERROR", new { GroupCheckinUrl = $"{r.Scheme}://{r.Host}/groupcheckin/{b.Pnr}" }, "Group bookings check in on the web.");
                // The frequent-flyer page reads "Ok", the booking-reference and my-flights pages "OK".
                var status = string.IsNullOrEmpty(Find(body, "pnr")) && !string.IsNullOrEmpty(Find(body, "frequentFlyerNumber")) ? "Ok" : "OK";
                // The trip summary's Check in (CheckInType EREDOCPNR) reads "Success".
                if (Find(body, "CheckInType") is "8" or "EREDOCPNR") status = "Success";
                return Op(status, new { reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) });
            });
            // Which of the saved bookings can be checked in (ticketed, not all passengers checked in on every flight).
            Get(app, "/groupcheckin/{pnr}", r => Store.Bookings.TryGetValue(r.RouteValues["pnr"]?.ToString() ?? "", out var g)
                ? Results.Content($"<html><body><h1>Group check-in {g.Pnr}</h1><ul>{string.Concat(g.Passengers.Select(p => $"<li>{p.LastName}/{p.FirstName}{(p.CheckedIn.Count > 0 ? " (checked in)" : "")}</li>"))}</ul></body></html>", "text/html")
                : Results.NotFound());
            Post(app, CK + "/PNR/Filtered", (body, r) =>
            {
                var filter = ((Get(body, "filter") as JArray) ?? (body?["filter"] as JArray) ?? new JArray()).Select(f =>
                {
                    var b = Store.Find(Str(f, "pnr"), Str(f, "LastName"));
                    return new { pnr = Str(f, "pnr"), IsAllCheckedIn = b != null && b.Passengers.All(p => p.CheckedIn.Count == b.Segments.Count), IsEligable = b != null && b.Ticketed && !b.Cancelled };
                }).ToList();
                return Op("OK", new { filter });
            });
            Post(app, CK + "/Update/DocumentV2", (body, r) =>
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                // The documents given are kept; then the passengers sent are checked in (this is the
                // call the app checks in with) and their boarding passes issued.
                var details = (Get(body, "passengerDetails") as JArray)?.ToList() ?? new List<JToken>();
                if (details.Count == 0) return Op("ERROR", null, "No passenger was selected for check-in.");
                var passengers = new List<BookedPassenger>();
                foreach (var d in details)
                {
                    var p = b.Passengers.FirstOrDefault(x => x.Id == Str(d, "passengerId"));
                    if (p == null) return Op("ERROR", null, "Passenger not found in this booking.");
                    var number = Find(Get(d, "documents"), "number", "documentNumber");
                    if (!string.IsNullOrWhiteSpace(number))
                    {
                        p.DocumentNumber = number;
                        p.Nationality = Find(Get(d, "documents"), "nationality", "issuingCountry") ?? p.Nationality;
                    }
                    // A frequent flyer number given at check-in is kept on the passenger.
                    var member = Find(Get(d, "loyaltyAccounts"), "memberId");
                    if (!string.IsNullOrWhiteSpace(member)) p.FrequentFlyer = member.Trim();
                    if (p.DocumentNumber == null) return Op("ERROR", new { Reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) }, $"Travel document missing for {p.FirstName} {p.LastName}.");
                    passengers.Add(p);
                }
                foreach (var p in passengers) CheckIn(b, p);
                var ids = new JArray(passengers.SelectMany(p => b.Segments.Select((s, si) => PfId(b.Passengers.IndexOf(p), si))));
                return Op("Ok", new { Reservation = Reservation(b), BoardingPasses = Passes(b, new JObject { ["passengerFlightIds"] = ids }), checkInSabreDataRequest = Cookie(b) });
            });
            Post(app, CK + "/PNR/Checkin", (body, r) =>
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                foreach (var f in Flights(b, body))
                {
                    if (f.P.DocumentNumber == null) return Op("ERROR", null, $"Travel document missing for {f.P.FirstName} {f.P.LastName}.");
                    if (!f.P.Seats.ContainsKey(f.Seg)) f.P.Seats[f.Seg] = (20 + b.Passengers.IndexOf(f.P)) + "C";
                    f.P.CheckedIn.Add(f.Seg);
                }
                return Op("Ok", new { Reservation = Reservation(b), BoardingPasses = Passes(b, body), checkInSabreDataRequest = Cookie(b) });
            });
            Post(app, CK + "/BoardingPass/Get", (body, r) =>
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                var passes = Passes(b, body);
                return passes.Count == 0 ? Op("ERROR", null, "Not checked in.") : Op("OK", new { Reservation = Reservation(b), BoardingPasses = passes });
            });
            // Whether the booking holds an e-mail address to send the boarding passes to.
            Post(app, CK + "/BoardingPass/CheckEmail", (body, r) =>
            {
                var b = Store.Find(Str(body, "pnr"), Str(body, "LastName")) ?? Sabre.Session(body);
                if (b == null) return Op("ERROR", null, "Reservation not found.");
                return Op("OK", new { isEmailFound = Emails(b, body).Count > 0, isInfantOrChild = b.Passengers.Any(p => p.Type == "CHD" || p.Type == "INF") });
            });
            // The boarding passes of the passengers named (all checked-in ones when none are) go to the
            // addresses given, else to the booking's.
            Post(app, CK + "/BoardingPass/EmailBoardingPass", (body, r) =>
            {
                var b = Store.Find(Str(body, "pnr"), Str(body, "LastName")) ?? Sabre.Session(body);
                if (b == null) return Op("ERROR", new { Status = "Failed" }, "Reservation not found.");
                var emails = Emails(b, body);
                if (emails.Count == 0) return Op("ERROR", new { Status = "Failed" }, "No e-mail address for this booking.");
                var names = (Get(body, "personNames") as JArray)?.Select(n => (First: Str(n, "FirstName"), Last: Str(n, "LastName"))).Where(n => n.First != null).ToList();
                // No message is sent here. The reply only counts the checked-in passengers who
                // match the names given and reports Status "Sent" with that count. A real
                // boarding-pass e-mail service delivers the passes to the addresses.
                var sent = b.Passengers.Count(p => p.CheckedIn.Count > 0 && (names == null || names.Count == 0
                    || names.Any(n => string.Equals(n.First, p.FirstName, StringComparison.OrdinalIgnoreCase) && (n.Last == null || string.Equals(n.Last, p.LastName, StringComparison.OrdinalIgnoreCase)))));
                // The page for typed addresses (CheckInType 2) reads "CONFIRMED", the boarding pass page "OK".
                return sent == 0 ? Op("ERROR", new { Status = "Failed" }, "No boarding pass has been issued for these passengers.") : Op(Find(body, "CheckInType") == "2" ? "CONFIRMED" : "OK", new { Status = "Sent", Sentitems = sent });
            });
            // Wallet passes: one download link per boarding pass issued (PNR and last name in the request).
            Post(app, CK + "/BoardingPass/Card", (body, r) =>
            {
                var b = Store.Find(Str(body, "PNR"), Str(body, "LastName")) ?? Sabre.Session(body);
                if (b == null) return Op("ERROR", null, "Reservation not found.");
                var passes = Flights(b, null).Where(f => f.P.CheckedIn.Contains(f.Seg)).Select(f =>
                {
                    var link = $"{r.Scheme}://{r.Host}/wallet/{b.Pnr}/{PfId(b.Passengers.IndexOf(f.P), f.Seg)}.pkpass";
                    return new { statusAPI = "OK", links = new[] { new { DownloadLink = link, url = link, iosUrl = link, androidUrl = link, status = 1, availablePasses = 1 } } };
                }).ToList();
                return passes.Count == 0 ? Op("ERROR", null, "No boarding pass has been issued for this booking.") : Op("OK", new { boardingPasses = passes });
            });
            // The wallet pass a link above points to: a pass.json of the boarding pass, zipped (.pkpass).
            Get(app, "/wallet/{pnr}/{pf}", r =>
            {
                if (!Store.Bookings.TryGetValue(r.RouteValues["pnr"]?.ToString() ?? "", out var b)) return Results.NotFound();
                var f = Flights(b, new JObject { ["passengerFlightIds"] = new JArray(System.IO.Path.GetFileNameWithoutExtension(r.RouteValues["pf"]?.ToString())) }).FirstOrDefault(x => x.P.CheckedIn.Contains(x.Seg));
                if (f.P == null) return Results.NotFound();
                var zip = new System.IO.MemoryStream();
                using (var a = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
                using (var w = new System.IO.StreamWriter(a.CreateEntry("pass.json").Open()))
                    w.Write(JObject.FromObject(new { formatVersion = 1, serialNumber = b.Pnr + "-" + PfId(b.Passengers.IndexOf(f.P), f.Seg), boardingPass = Pass(b, f.P, f.Seg), barcode = new { format = "PKBarcodeFormatPDF417", message = BarCode(b, f.P, f.Seg) } }).ToString());
                return Results.File(zip.ToArray(), "application/vnd.apple.pkpass", r.RouteValues["pf"]?.ToString());
            });
            // Boarding pass pictures for the gallery: a PNG per pass, drawn from its bar code, sent
            // raw-deflated (the app inflates them).
            Post(app, CK + "/BoardingPass/Custom", (body, r) =>
            {
                var b = Store.Find(Str(body, "PNR"), Str(body, "LastName")) ?? Sabre.Session(body);
                if (b == null) return Op("ERROR", null, "Reservation not found.");
                // The picture is the bar code text drawn as grey columns, one per character, not
                // the scannable bar code that a real boarding pass image carries. For example, a
                // 40-character code gives a 40 by 40 image.
                var passes = Flights(b, null).Where(f => f.P.CheckedIn.Contains(f.Seg)).Select(f => new { boardingPassByteImage = Deflate(Png(BarCode(b, f.P, f.Seg))) }).ToList();
                return passes.Count == 0 ? Op("ERROR", null, "No boarding pass has been issued for this booking.") : Op("OK", new { boardingPasses = passes });
            });
            Post(app, CK + "/Seat/Map", (body, r) => SeatMaps.CheckIn(Sabre.Session(body), body));
            Post(app, CK + "/Seat/Select", (body, r) => SeatMaps.CheckInSelect(Sabre.Session(body), body, Reservation));
            Post(app, CK + "/Timatic/Verify", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { Status = b.Passengers.All(p => p.DocumentNumber != null) ? "OK" : "DOCUMENTS_MISSING" }) : BookingArea.NoSession());
            Post(app, CK + "/Ancillary/Offer", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", Offer(b)) : BookingArea.NoSession());
            // Booking extras at check-in leaves them to be paid (the app then opens its payment page).
            Post(app, CK + "/Ancillary/Book", (body, r) =>
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                var offers = (Get(body, "AncillaryOffers") as JArray)?.ToList() ?? new List<JToken>();
                if (offers.Count == 0) return Op("ERROR", null, "No extra service was selected.");
                // One result for the request: an extra id per offer booked, priced from the offer, left to be paid.
                var extras = BookingArea.Ancillaries(b).Select(JObject.FromObject).ToList();
                var booked = Extras.GetOrAdd(b.Pnr, _ => new List<(string Id, double Amount, string Currency, bool Paid)>());
                var ids = new List<string>();
                foreach (var o in offers)
                {
                    var n = Int((Str(o, "AncillaryId") ?? "").TrimStart('A')) - 1;
                    if (n < 0 || n >= extras.Count) return Op("ERROR", null, "This extra service is not offered.");
                    var id = $"AE-{b.Pnr}-{Str(o, "AncillaryId")}-{Str(o, "PassengerId")}-{booked.Count + 1}";
                    lock (booked) booked.Add((id, double.Parse(Str(extras[n], "price"), System.Globalization.CultureInfo.InvariantCulture) * Math.Max(1, Int(Str(o, "Quantity"))), Str(extras[n], "currency"), false));
                    ids.Add(id);
                }
                var results = new[] { new { Status = new { Type = "Ok", Code = "PENDING_PAYMENT", Message = "Pending payment" }, AirExtraIds = ids } };
                return Op("OK", new { Results = results, checkInSabreDataRequest = Cookie(b) });
            });
            Get(app, CK + "/Payment/Option", r => Op("Ok", new { Payment = new { PaymentProducts = new[] { ("VI", "Visa"), ("CA", "Mastercard") }.Select(c => new { PaymentInfo = new { PaymentType = "CREDIT_CARD", PaymentCode = c.Item1, PaymentName = c.Item2 }, ProductType = new[] { "ANCILLARY" } }).ToList() } }));
            // Paying the extras booked (AirExtraIds): declined unless payments are accepted; then they are paid.
            IResult Purchase(JToken body)
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                var ids = (Get(body, "AirExtraIds") as JArray)?.Select(x => x.ToString()).ToList() ?? new List<string>();
                var due = Unpaid(b).Where(e => ids.Count == 0 || ids.Contains(e.Id) || e.Id.StartsWith("SEAT-")).ToList();
                if (due.Count == 0) return Op("ERROR", null, "Nothing to pay.");
                if (!PaymentsStore.AcceptPayments) return Op("ERROR", new { status = "DECLINED" }, "The payment was declined.");
                var booked = Extras[b.Pnr];
                lock (booked) for (int i = 0; i < booked.Count; i++) if (due.Any(d => d.Id == booked[i].Id)) booked[i] = (booked[i].Id, booked[i].Amount, booked[i].Currency, true);
                return Op("SUCCESS", new { Results = due.Select(d => new { Status = new[] { new { Type = "SUCCESS" } }, AirExtraIds = new[] { d.Id } }).ToList(), Reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) });
            }
            Post(app, CK + "/Payment/Purchase", (body, r) => Purchase(body));
            Post(app, CK + "/Payment/Purchase2nd", (body, r) => Purchase(body));
            Post(app, "/flightancillaries-hotelandevisaapi/V1.0/api/HotelAndEvisa/HotelAndEvisa", (body, r) =>
            {
                // A transit hotel and eVisa go with a connection at Addis Ababa of 8 hours or more,
                // for passengers checked in; type 2 (SendHotelAndVisaEmail) e-mails the voucher.
                var b = Store.Find(Find(body, "pnr", "PNR"), Find(body, "lastname", "lastName"));
                if (b == null) return Op("ERROR", null, "Reservation not found.");
                var stop = Enumerable.Range(0, Math.Max(0, b.Segments.Count - 1)).Select(i => (Arrive: b.Segments[i], Leave: b.Segments[i + 1]))
                    .FirstOrDefault(c => c.Arrive.Destination == "ADD" && c.Leave.Origin == "ADD" && c.Leave.Departure - c.Arrive.Arrival >= TimeSpan.FromHours(8));
                var checkedIn = b.Passengers.Any(p => p.CheckedIn.Contains(0));
                var details = b.Passengers.Select(p => new
                {
                    PersonName = new { Prefix = p.Title, First = p.FirstName, Last = p.LastName }, PNR = b.Pnr,
                    IsHotelEligibile = stop.Arrive != null && p.CheckedIn.Contains(0), IsevisaEligibile = stop.Arrive != null && p.CheckedIn.Contains(0),
                    EVisaNumber = stop.Arrive != null && p.CheckedIn.Contains(0) ? $"EV{b.Pnr}{b.Passengers.IndexOf(p) + 1}" : null,
                    HotelInfo = stop.Arrive == null ? null : new { HotelId = 1, HotelName = "Transit Hotel Bole", City = "Addis Ababa", PrimaryAddress = "Bole Road", PeriodofStay = $"{(int)(stop.Leave.Departure - stop.Arrive.Arrival).TotalHours}h" },
                    FlightDetail = stop.Arrive == null ? null : new
                    {
                        BoardingFlightPoint = stop.Arrive.Origin, BoardingFlightNumber = stop.Arrive.Airline + stop.Arrive.FlightNumber, BoardingFlightDate = stop.Arrive.Departure.ToString("yyyy-MM-dd"),
                        FlightArrivalDateTime = stop.Arrive.Arrival, ConnectingFlightNumber = stop.Leave.Airline + stop.Leave.FlightNumber, ConnectingFlightDate = stop.Leave.Departure.ToString("yyyy-MM-dd"),
                        NextDestinationPoint = stop.Leave.Destination, DepartureTime = stop.Leave.Departure.ToString("HH:mm"), Class = stop.Leave.Cabin, isEligible = true, isForHotel = true, isForVisa = true,
                    },
                }).ToList();
                var send = Find(body, "hotelAndVisaRequestType") == "2";
                if (send && !(Find(body, "Email") ?? "").Contains("@")) return Op("ERROR", null, "Invalid e-mail address.");
                // The eligibility check completes; booking the voucher (1) and e-mailing it (2) succeed.
                return Op(send || Find(body, "hotelAndVisaRequestType") == "1" ? "Success" : "CompletedWithSuccess", new { IsFlightCheckIn = checkedIn, IsHotelAndEvisaFound = details.Any(d => d.IsHotelEligibile), IsSent = send, passengerDetails = details });
            });
        }
    }
}
