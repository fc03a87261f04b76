// Stand-in for the airline's seat-map services: the Sabre-style seat map (segmentSeatMaps with
// seatMap.cabins[].seatRows[].seats[] and passengerSeatMaps) served by booking, manage trip,
// exchange, the partner (Star) seat map and the seat map without booking, and the check-in seat
// map (seatMap[].cabin[].Column/row[].slot[].seat). A seat is taken when another booking holds it
// on that flight; a seat selected is saved on the booking's passenger.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class SeatMaps
    {
        static (int First, int Last, string Columns) Layout(BookedSegment seg) =>
            seg.Cabin == "Business" ? (1, 4, "AC|DF") : (10, 30, "ABC|DEF");

        static bool Same(BookedSegment a, BookedSegment b) => a.FlightNumber == b.FlightNumber && a.Departure == b.Departure;

        /// <summary>Seats on this flight held by bookings other than except.</summary>
        public static HashSet<string> Taken(BookedSegment seg, Booking except) => new HashSet<string>(Store.Bookings.Values.Where(b => b != except && !b.Cancelled)
            .SelectMany(b => b.Segments.Select((x, i) => (x, i)).Where(t => Same(t.x, seg)).SelectMany(t => b.Passengers.Select(p => p.Seats.GetValueOrDefault(t.i))))
            .Where(x => x != null), StringComparer.OrdinalIgnoreCase);

        public static double Price(BookedSegment seg, int row) => seg.Cabin == "Business" ? 0 : row <= 12 ? 25 : 0;

        static object Amount(double a, string cur) => new { alternatives = new[] { new[] { new { amount = a, currency = cur } } } };

        /// <summary>The seatMap object of one segment, in the booked cabin.</summary>
        public static JObject SabreSeatMap(BookedSegment seg, Booking owner, string id, string currency = "USD")
        {
            var (first, last, cols) = Layout(seg);
            var taken = Taken(seg, owner);
            var columns = cols.Select(c => c == '|' ? "AISLE" : c.ToString()).ToList();
            var rows = Enumerable.Range(first, last - first + 1).Select(n => new
            {
                rowNumber = n,
                seatCodes = columns.Where(c => c != "AISLE").Select(c => n + c).ToList(),
                seats = columns.Select(c => c == "AISLE"
                    ? (object)new { storefrontSlotCode = "AISLE", code = n.ToString(), available = false, slotCharacteristics = new string[0] }
                    : new
                    {
                        storefrontSlotCode = "SEAT", code = n + c, available = !taken.Contains(n + c), freeOfCharge = Price(seg, n) == 0, entitled = false, feeWaived = false, originallySelected = false,
                        slotCharacteristics = n == first + 2 && seg.Cabin != "Business" ? new[] { "EXIT" } : new string[0],
                        seatCharacteristics = new[] { c == columns.First() || c == columns.Last() ? "WINDOW" : columns.IndexOf(c) > 0 && (columns[columns.IndexOf(c) - 1] == "AISLE" || columns[columns.IndexOf(c) + 1] == "AISLE") ? "AISLE" : "CENTER" },
                        designations = new string[0], limitations = new string[0],
                        prices = Amount(Price(seg, n), currency), taxes = Amount(0, currency), total = Amount(Price(seg, n), currency),
                    }).ToList(),
            }).ToList();
            return JObject.FromObject(new Dictionary<string, object>
            {
                ["@id"] = id, ["id"] = id, ["aircraft"] = seg.Equipment, ["rowsDisabledCauses"] = new object[0],
                ["cabins"] = new[] { new { deck = "MAIN", seatColumns = columns, firstRow = first, lastRow = last, seatRows = rows } },
            });
        }

        /// <summary>SeatMapResponse: one segmentSeatMap per segment, with one passengerSeatMap per seated passenger.</summary>
        public static IResult Sabre(Booking s, string status)
        {
            if (s == null) return BookingArea.NoSession();
            if (s.Segments.Count == 0) return Op("ERROR", null, "No flight in this booking.");
            var maps = s.Segments.Select((x, i) =>
            {
                var map = SabreSeatMap(x, s, "sm" + (i + 1), s.Currency);
                var seg = JObject.FromObject(Backend.Sabre.Segment(x, i + 1));
                return new
                {
                    segment = seg, seatMap = map,
                    passengerSeatMaps = s.Passengers.Where(p => p.Type != "INF").Select(p => new Dictionary<string, object>
                    {
                        ["seatSelectionEnabledForPax"] = true, ["seatMap"] = map,
                        ["passenger"] = new Dictionary<string, object> { ["passengerIndex"] = s.Passengers.IndexOf(p) + 1, ["@id"] = p.Id, ["@ref"] = p.Id,
                            ["passengerDetails"] = new { firstName = p.FirstName, lastName = p.LastName, prefix = p.Title } },
                    }).ToList(),
                };
            }).ToList();
            return Op(status, new { segmentSeatMaps = maps, cookieSabreDataRequest = Backend.Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) });
        }

        /// <summary>SeatWithOutBookingResponse: the seat map of the flight asked (Origin, Destination, DepartureDate, FlightNumber) in the cabin of its brand (brandId: E... economy, else business).</summary>
        public static IResult Preview(JToken b)
        {
            var no = Int(System.Text.RegularExpressions.Regex.Replace(Find(b, "FlightNumber", "flightNumber") ?? "", "[^0-9]", ""), -1);
            var day = Store.ParseDate(Find(b, "DepartureDate", "departureDate"), DateTime.Today);
            var o = Find(b, "Origin"); var d = Find(b, "Destination");
            var legs = Store.Through(o, d, day).Where(x => x.FlightNumber == no).ToList();
            // A leg of the through flight asked alone (ADD-FRA, FRA-IAD): the leg of that number leaving o for d on the day asked.
            if (legs.Count == 0) legs = new[] { day.AddDays(-1), day }.SelectMany(x => Store.FlightLegs(no, x)).Where(x => string.Equals(x.Origin, o, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, d, StringComparison.OrdinalIgnoreCase) && x.Departure.Date == day.Date).Take(1).ToList();
            var seg = legs.FirstOrDefault() ?? Store.Schedule(o, d, day).FirstOrDefault(x => x.FlightNumber == no);
            if (seg == null) return Op("ERROR", null, $"Flight {no} does not fly {o}-{d} on {day:dd MMM yyyy}.");
            if (legs.Count == 0) legs.Add(seg);
            var brand = Find(b, "brandId");
            foreach (var leg in legs) leg.Cabin = brand == null || brand.StartsWith("E", StringComparison.OrdinalIgnoreCase) ? "Economy" : "Business";
            // One seat map per leg: a through flight answers two segments.
            return Op("Success", new { segmentSeatMaps = legs.Select((x, i) => { var segment = JObject.FromObject(Backend.Sabre.Segment(x, i + 1)); segment["type"] = "Segment"; segment["id"] = "seg" + (i + 1); return new { segment, seatMap = SabreSeatMap(x, null, "sm" + (i + 1)) }; }).ToList() });
        }

        /// <summary>The booked segment a partner request names (flightSegment: departure airport and date, arrival airport,
        /// operating carrier, flight number), with its booking; null when no booking holds that partner-operated flight.</summary>
        static (Booking, int) PartnerSegment(JToken fs)
        {
            var o = Str(fs, "departure", "airportCode"); var d = Str(fs, "arrival", "airportCode"); var op = Str(fs, "operatingCarrier", "airlineId");
            var day = Store.ParseDate(Str(fs, "departure", "date"), DateTime.MinValue).Date;
            var numbers = new[] { Str(fs, "marketingCarrier", "flightNumber"), Str(fs, "operatingCarrier", "flightNumber") }.Select(x => Int(System.Text.RegularExpressions.Regex.Replace(x ?? "", "[^0-9]", ""), -1)).ToList();
            foreach (var b in Store.Bookings.Values.Where(x => !x.Cancelled))
            {
                var i = b.Segments.FindIndex(x => x.Operator != null && string.Equals(x.Operator, op, StringComparison.OrdinalIgnoreCase) && numbers.Contains(x.FlightNumber) && x.Departure.Date == day
                    && string.Equals(x.Origin, o, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, d, StringComparison.OrdinalIgnoreCase));
                if (i >= 0) return (b, i);
            }
            return (null, -1);
        }

        /// <summary>The partner (Star) seat map (PartnerAirlineSeatMapRequest): the seat map of the partner-operated flight named, status Ok.</summary>
        public static IResult Partner(JToken b)
        {
            var (s, i) = PartnerSegment(Get(b, "flightSegment"));
            if (s == null) return Op("ERROR", null, "The partner airline has no seat map for this flight.");
            var segment = JObject.FromObject(Backend.Sabre.Segment(s.Segments[i], i + 1));
            segment["flight"]["operatingAirlineName"] = s.Segments[i].Operator;
            return Op("Ok", new { segmentSeatMaps = new[] { new { segment, seatMap = SabreSeatMap(s.Segments[i], null, "sm1", s.Currency) } } });
        }

        /// <summary>The partner seat selection (PartnerAirlineSeatSelectRequest): the flight's recordLocator must be the partner's
        /// reference of the booking and the passenger (surname, given name) one of its passengers; the new seat is then saved.</summary>
        public static IResult PartnerSelect(JToken b)
        {
            var fs = Get(b, "flightSegments");
            var (s, i) = PartnerSegment(fs);
            if (s == null) return Op("ERROR", null, "The partner airline has no seat map for this flight.");
            if (!string.Equals(Str(fs, "recordLocator")?.Trim(), s.Segments[i].OperatorPnr, StringComparison.OrdinalIgnoreCase))
                return Op("ERROR", null, "Booking reference not found with the operating airline.");
            var surname = Str(b, "passengers", "surname"); var given = Str(b, "passengers", "givenName") ?? "";
            var pax = s.Passengers.FirstOrDefault(p => string.Equals(p.LastName, surname, StringComparison.OrdinalIgnoreCase) && given.StartsWith(p.FirstName ?? "?", StringComparison.OrdinalIgnoreCase));
            var code = Str(b, "seatReservations", "newSeat")?.ToUpperInvariant();
            if (pax == null || string.IsNullOrEmpty(code)) return Op("ERROR", null, "Seat reservation failed.");
            if (Taken(s.Segments[i], s).Contains(code) || s.Passengers.Any(p => p != pax && string.Equals(p.Seats.GetValueOrDefault(i), code, StringComparison.OrdinalIgnoreCase)))
                return Op("ERROR", null, "Seat " + code + " is no longer available.");
            pax.Seats[i] = code;
            return Op("Ok", new { seatOperationResults = new[] { new { successful = true } }, status = "OK" });
        }

        /// <summary>SeatSelectResponse / SelectSeatMTOResponse: one seatOperationResult per seatOperation.</summary>
        public static IResult Select(Booking s, JToken b, string status)
        {
            if (s == null) return BookingArea.NoSession();
            var ops = (Get(b, "seatOperations") as JArray)?.ToList() ?? new List<JToken>();
            if (ops.Count == 0) return Op("ERROR", null, "Choose a seat.");
            var results = new List<object>();
            foreach (var op in ops)
            {
                var code = Str(op, "seatCode")?.ToUpperInvariant();
                var o = Str(op, "selectedSegment", "origin"); var d = Str(op, "selectedSegment", "destination");
                var si = s.Segments.FindIndex(x => string.Equals(x.Origin, o, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Destination, d, StringComparison.OrdinalIgnoreCase));
                if (si < 0 && s.Segments.Count == 1) si = 0;
                var pi = Int(Str(op, "passengerIndex")) - 1;
                var pax = pi >= 0 && pi < s.Passengers.Count ? s.Passengers[pi] : null;
                var ok = pax != null && si >= 0 && !string.IsNullOrEmpty(code) && !Taken(s.Segments[si], s).Contains(code)
                    && !s.Passengers.Any(p => p != pax && string.Equals(p.Seats.GetValueOrDefault(si), code, StringComparison.OrdinalIgnoreCase));
                // A priced seat on a ticketed booking (manage trip) is kept once paid (Payments.cs); a seat chosen after it replaces it.
                if (ok && s.Ticketed && Price(s.Segments[si], Int(new string(code.TakeWhile(char.IsDigit).ToArray()))) > 0) s.SeatsToPay[(pax, si)] = code;
                else if (ok) { pax.Seats[si] = code; s.SeatsToPay.Remove((pax, si)); }
                results.Add(new { seatOperation = op, successful = ok });
            }
            return Op(status, new { seatOperationResults = results, messages = new object[0], status = "OK", timeStamp = DateTime.UtcNow, cookieSabreDataRequest = Backend.Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr) });
        }
            /// <summary>CheckInSeatMapResponse: seatMap[] (cabin[].Column/row[].slot[].seat), passengers.seatMapPassenger, priceRange.</summary>
        public static IResult CheckIn(Booking b, JToken body)
        {
            if (b == null) return BookingArea.NoSession();
            var paxIds = (Get(body, "passengers") as JArray)?.Select(x => Str(x, "id")).Where(x => x != null).ToList();
            var pax = b.Passengers.Where(p => p.Type != "INF" && (paxIds == null || paxIds.Count == 0 || paxIds.Contains(p.Id))).ToList();
            var maps = b.Segments.Select((seg, si) =>
            {
                var (first, last, cols) = Layout(seg);
                var taken = Taken(seg, b);
                var letters = cols.Where(c => c != '|').Select(c => c.ToString()).ToList();
                string Side(string c) { var i = cols.IndexOf(c[0]); return i == 0 || i == cols.Length - 1 ? "WINDOW" : cols[i - 1] == '|' || cols[i + 1] == '|' ? "AISLE" : "CENTER"; }
                return new
                {
                    id = "SM" + (si + 1), passengerRefs = pax.Select(p => p.Id).ToList(),
                    segment = new { Id = "S" + (si + 1), Airline = seg.Airline, FlightNumber = seg.FlightNumber.ToString(), DepartureAirport = seg.Origin, ArrivalAirport = seg.Destination,
                        DepartureDate = seg.Departure.ToString("yyyy-MM-dd"), DepartureTime = seg.Departure.ToString("HH:mm"), ArrivalDate = seg.Arrival.ToString("yyyy-MM-dd"), ArrivalTime = seg.Arrival.ToString("HH:mm"), OperatingAirline = seg.Airline, Equipment = seg.Equipment },
                    cabin = new[] { new
                    {
                        bookingClass = seg.BookingClass,
                        Column = letters.Select(c => new { id = c, name = c, characteristic = new[] { new { value = Side(c), location = (string)null } } }).ToList(),
                        row = Enumerable.Range(first, last - first + 1).Select(n => new
                        {
                            number = n.ToString(), notPresent = false, deck = "MAIN", characteristic = new string[0],
                            slot = letters.Select(c => new { columnRef = c, position = Side(c), seat = new { number = n + c, status = taken.Contains(n + c) ? "OCCUPIED" : "AVAILABLE", Chargeable = Price(seg, n) > 0, PriceRef = Price(seg, n) > 0 ? "PR1" : null } }).ToList(),
                        }).ToList(),
                    } },
                    // The price of each chargeable seat: the seat numbers per price, and the prices.
                    passengerSeatDetails = new { PassengerSeatDetail = new[] { new { PassengerRefs = pax.Select(p => p.Id).ToList(), SeatPrice = Enumerable.Range(first, last - first + 1).Where(n => Price(seg, n) > 0).GroupBy(n => Price(seg, n))
                        .Select(g => new { Value = g.SelectMany(n => letters.Select(c => n + c)).ToList(), PriceRef = "PR" + g.Key }).ToList() } } },
                    pricing = new { Price = Enumerable.Range(first, last - first + 1).Select(n => Price(seg, n)).Where(x => x > 0).Distinct()
                        .Select(x => new { Id = "PR" + x, AncillaryFee = new { TotalFee = new[] { new { Total = new { Amount = new { Value = x.ToString(System.Globalization.CultureInfo.InvariantCulture), Currency = b.Currency } } } } } }).ToList() },
                };
            }).ToList();
            return Op("Ok", new
            {
                seatMap = maps,
                passengers = new { seatMapPassenger = pax.Select(p => new { id = p.Id, passenger = new { id = p.Id, PersonName = new { First = p.FirstName, Last = p.LastName, Prefix = p.Title } } }).ToList() },
                priceRange = new[] { new { Id = "PR1", Index = 1L, MinPrice = 25.0, MaxPrice = 25.0, Currency = b.Currency } },
                checkInSabreDataRequest = Backend.Sabre.Cookies(b.SessionId ?? b.Pnr, b.Pnr),
            });
        }

        /// <summary>CheckInSeatSelectResponse: each selectSeatRequests entry (seatNumber, passengerFlightId "PF{pax}-{seg}") saved on the booking.</summary>
        public static IResult CheckInSelect(Booking b, JToken body, Func<Booking, object> reservation)
        {
            if (b == null) return BookingArea.NoSession();
            var reqs = (Get(body, "selectSeatRequests") as JArray)?.ToList() ?? new List<JToken>();
            if (reqs.Count == 0) return Op("ERROR", null, "Choose a seat.");
            foreach (var q in reqs)
            {
                var code = Str(q, "seatNumber")?.ToUpperInvariant();
                var m = System.Text.RegularExpressions.Regex.Match(Str(q, "passengerFlightId") ?? "", @"PF(\d+)-(\d+)");
                var pi = m.Success ? Int(m.Groups[1].Value) - 1 : 0; var si = m.Success ? Int(m.Groups[2].Value) - 1 : 0;
                if (string.IsNullOrEmpty(code) || pi < 0 || pi >= b.Passengers.Count || si < 0 || si >= b.Segments.Count) return Op("ERROR", null, "Seat and passenger are required.");
                if (Taken(b.Segments[si], b).Contains(code) || b.Passengers.Any(p => p != b.Passengers[pi] && string.Equals(p.Seats.GetValueOrDefault(si), code, StringComparison.OrdinalIgnoreCase)))
                    return Op("ERROR", null, "Seat " + code + " is no longer available.");
                b.Passengers[pi].Seats[si] = code;
                // A priced seat is left to be paid with the extras (CK Payment/Purchase); a seat chosen again replaces it.
                var booked = CheckInArea.Extras.GetOrAdd(b.Pnr, _ => new List<(string Id, double Amount, string Currency, bool Paid)>());
                var price = Price(b.Segments[si], Int(new string(code.TakeWhile(char.IsDigit).ToArray())));
                lock (booked)
                {
                    booked.RemoveAll(e => !e.Paid && e.Id.StartsWith($"SEAT-{b.Pnr}-{pi + 1}-{si + 1}-"));
                    if (price > 0) booked.Add(($"SEAT-{b.Pnr}-{pi + 1}-{si + 1}-{code}", price, b.Currency, false));
                }
            }
            return Op("Ok", new { Reservation = reservation(b), BoardingPasses = new object[0], Results = new object[0], checkInSabreDataRequest = Backend.Sabre.Cookies(b.SessionId ?? b.Pnr, b.Pnr) });
        }
    }
}
