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
    public static class CheckInArea
    {
        const string CK = "/flightcheckin-checkinapi/V1.0/api";

        static object Person(BookedPassenger p) => new { Prefix = p.Title, First = p.FirstName, Last = p.LastName, Raw = p.LastName + "/" + p.FirstName };
        static string PfId(int pax, int seg) => $"PF{pax + 1}-{seg + 1}";

        static object FlightDetail(BookedSegment s, int i) => new
        {
            Id = "F" + (i + 1), Airline = s.Airline, FlightNumber = s.FlightNumber.ToString(), DepartureAirport = s.Origin, ArrivalAirport = s.Destination,
            DepartureTime = s.Departure.ToString("yyyy-MM-ddTHH:mm:ss"), ArrivalTime = s.Arrival.ToString("yyyy-MM-ddTHH:mm:ss"), OperatingAirline = s.Airline, OperatingFlightNumber = s.FlightNumber.ToString(),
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
                    PassengerDocument = p.DocumentNumber == null ? new object[0] : new object[] { new { Document = new { Number = p.DocumentNumber, IssuingCountry = p.Nationality } } },
                    PassengerSegments = new
                    {
                        PassengerSegment = b.Segments.Select((s, si) => new
                        {
                            Id = $"PS{pi + 1}-{si + 1}", SegmentRef = "S" + (si + 1), TicketNumber = new { Number = p.TicketNumber },
                            PassengerFlight = new[] { new { Id = PfId(pi, si), FlightRefs = new[] { "F" + (si + 1) }, Seat = p.Seats.TryGetValue(si, out var st) ? new { Value = st, Type = "SEAT" } : null, CheckedIn = p.CheckedIn.Contains(si) } },
                        }).ToList(),
                    },
                }).ToList(),
            },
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

        static object Cookie(Booking b) => Sabre.Cookies(b.SessionId ?? b.Pnr, b.Pnr);

        static Booking Lookup(JToken body)
        {
            var ff = Find(body, "frequentFlyerNumber");
            if (!string.IsNullOrEmpty(ff) && string.IsNullOrEmpty(Find(body, "pnr"))) return Store.FindByMember(ff);
            return Store.Find(Find(body, "pnr"), Find(body, "lastname", "lastName"));
        }

        static IEnumerable<(BookedPassenger P, int Seg)> Flights(Booking b, JToken body)
        {
            var ids = (Get(body, "passengerFlightIds") as JArray)?.Select(x => x.ToString()).ToList();
            for (int pi = 0; pi < b.Passengers.Count; pi++)
                for (int si = 0; si < b.Segments.Count; si++)
                    if (ids == null || ids.Count == 0 || ids.Contains(PfId(pi, si))) yield return (b.Passengers[pi], si);
        }

        static List<object> Passes(Booking b, JToken body) => Flights(b, body).Where(f => f.P.CheckedIn.Contains(f.Seg)).Select(f => new
        {
            PassengerFlightId = PfId(b.Passengers.IndexOf(f.P), f.Seg),
            BoardingPass = new { RecordLocator = b.Pnr, PersonName = Person(f.P), TicketNumber = new { Number = f.P.TicketNumber }, FlightDetail = FlightDetail(b.Segments[f.Seg], f.Seg),
                Seat = new { Value = f.P.Seats.GetValueOrDefault(f.Seg) }, Group = "3", Zone = "B", CheckInSequenceNumber = (b.Passengers.IndexOf(f.P) + 1).ToString("000"),
                BarCode = $"M1{f.P.LastName}/{f.P.FirstName} E{b.Pnr} {b.Segments[f.Seg].Origin}{b.Segments[f.Seg].Destination}MN {b.Segments[f.Seg].FlightNumber:0000} {f.P.Seats.GetValueOrDefault(f.Seg)}",
                CabinText = b.Segments[f.Seg].Cabin },
        }).ToList<object>();

        public static void Map(WebApplication app)
        {
            Post(app, CK + "/PNR/LookupV2", (body, r) =>
            {
                var b = Lookup(body);
                if (b == null) return Op("ERROR", null, "No reservation found for these details.");
                if (!b.Ticketed) return Op("ERROR", new { checkInSabreDataRequest = Cookie(b) }, "This booking has no ticket yet and cannot be checked in.");
                return Op("OK", new { reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) });
            });
            Post(app, CK + "/PNR/Filtered", (body, r) => Lookup(body) is Booking b ? Op("OK", new { reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) }) : Op("ERROR", null, "No reservation found."));
            Post(app, CK + "/Update/DocumentV2", (body, r) =>
            {
                var b = Sabre.Session(body); if (b == null) return BookingArea.NoSession();
                var details = (Get(body, "passengerDetails") as JArray)?.ToList() ?? new List<JToken>();
                if (details.Count == 0) return Op("ERROR", null, "Passenger documents are required.");
                foreach (var d in details)
                {
                    var p = b.Passengers.FirstOrDefault(x => x.Id == Str(d, "passengerId")) ?? b.Passengers.FirstOrDefault();
                    var number = Find(Get(d, "documents"), "number", "documentNumber");
                    if (p == null || string.IsNullOrWhiteSpace(number)) return Op("ERROR", null, "Document number is required.");
                    p.DocumentNumber = number; p.Nationality = Find(Get(d, "documents"), "nationality", "issuingCountry");
                }
                return Op("Ok", new { Reservation = Reservation(b), checkInSabreDataRequest = Cookie(b) });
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
            Post(app, CK + "/BoardingPass/CheckEmail", (body, r) => (Find(body, "email", "Email") ?? "").Contains("@") ? Op("VALID", new { Status = "Valid" }) : Op("ERROR", null, "Invalid e-mail address."));
            Post(app, CK + "/BoardingPass/EmailBoardingPass", (body, r) => (Find(body, "email", "Email", "emailAddress") ?? "").Contains("@") ? Op("OK", new { Status = "Sent" }) : Op("ERROR", new { Status = "Failed" }, "Invalid e-mail address."));
            Post(app, CK + "/BoardingPass/Card", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { PassFileUrl = $"{r.Scheme}://{r.Host}/images/pass-{b.Pnr}.png" }) : BookingArea.NoSession());
            Post(app, CK + "/BoardingPass/Custom", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { ImageUrl = $"{r.Scheme}://{r.Host}/images/bp-{b.Pnr}.png" }) : BookingArea.NoSession());
            Post(app, CK + "/Seat/Map", (body, r) => SeatMaps.CheckIn(Sabre.Session(body), body));
            Post(app, CK + "/Seat/Select", (body, r) => SeatMaps.CheckInSelect(Sabre.Session(body), body, Reservation));
            Post(app, CK + "/Timatic/Verify", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { Status = b.Passengers.All(p => p.DocumentNumber != null) ? "OK" : "DOCUMENTS_MISSING" }) : BookingArea.NoSession());
            Post(app, CK + "/Ancillary/Offer", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { offers = BookingArea.Ancillaries(b) }) : BookingArea.NoSession());
            Post(app, CK + "/Ancillary/Book", (body, r) => Sabre.Session(body) is Booking b ? Op("OK", new { status = "PENDING_PAYMENT" }) : BookingArea.NoSession());
            Get(app, CK + "/Payment/Option", r => Op("OK", new { paymentOptions = new[] { new { type = "CREDIT_CARD", code = "VI", name = "Visa" } } }));
            Post(app, CK + "/Payment/Purchase", (body, r) => PaymentsStore.AcceptPayments ? Op("OK", new { status = "PAID" }) : Op("ERROR", new { status = "DECLINED" }, "The payment was declined."));
            Post(app, CK + "/Payment/Purchase2nd", (body, r) => PaymentsStore.AcceptPayments ? Op("OK", new { status = "PAID" }) : Op("ERROR", new { status = "DECLINED" }, "The payment was declined."));
            Post(app, "/flightancillaries-hotelandevisaapi/V1.0/api/HotelAndEvisa/HotelAndEvisa", (body, r) =>
            {
                var b = Store.Find(Find(body, "pnr", "PNR"), Find(body, "lastName", "LastName"));
                return b == null ? Op("ERROR", null, "Reservation not found.") : Op("Success", new { IsSent = b.Ticketed, IsEligible = b.Ticketed });
            });
        }
    }
}
