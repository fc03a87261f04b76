// Stand-in for the airline's services: flight status (by flight number, by route), flight
// schedule, flight-status subscriptions, and bag tracking. A flight's status is that of the
// flight asked for, from the store's schedule; its state follows the clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class FlightStatusArea
    {
        public static void Map(WebApplication app)
        {
            Post(app, "/flightstatus-flightstatusapi/V1.0/api/FlightStatus/ByFlightNumber", (b, r) =>
            {
                var no = Int(Regex.Replace(Find(b, "FlightNo", "FlightNumber") ?? "", "[^0-9]", ""), -1);
                var day = TravelDay(b);
                var days = new[] { day.AddDays(-1), day, day.AddDays(1) }.Select(d => Store.FlightLegs(no, d)).ToList();
                if (days.All(x => x.Count == 0)) return Op("ERROR", new { Date = day }, "No flight ET" + no + " found.");
                return Op("SUCCESS", new { Date = day, YesterdayFlightStatusResponse = Status(days[0], day.AddDays(-1)), TodayFlightStatusResponse = Status(days[1], day), TomorrowFlightStatusResponse = Status(days[2], day.AddDays(1)) });
            });
            Post(app, "/flightstatus-flightstatusapi/V1.0/api/FlightStatus/ByRoute", (b, r) =>
            {
                var o = Find(b, "OrigCode", "Origin"); var d = Find(b, "DestCode", "Destination");
                var day = TravelDay(b);
                if (Store.Airport(o) == null || Store.Airport(d) == null) return Op("ERROR", new { Date = day }, "Unknown route.");
                // The route's nonstops, one leg each, and its through flight, both legs in one segment.
                object Day(DateTime x) => new { RouteFlightStatusResponses = Store.Schedule(o, d, x).Select(s => new List<BookedSegment> { s }).Append(Store.Through(o, d, x)).Where(l => l.Count > 0)
                    .Select(l => new { SegmentFlightStatusResponses = new[] { Status(l, x) } }).ToList() };
                return Op("SUCCESS", new { Date = day, YesterdayFlightStatusResponse = Day(day.AddDays(-1)), TodayFlightStatusResponse = Day(day), TomorrowFlightStatusResponse = Day(day.AddDays(1)) });
            });
            Post(app, "/flightstatus-flightscheduleapi/V1.0/api/FlightSchedule/ByRoute", (b, r) =>
            {
                var reqs = (Get(b, "FlightSchedule") as JArray)?.OfType<JObject>().ToList() ?? new List<JObject> { b as JObject ?? new JObject() };
                var res = reqs.Select(q =>
                {
                    var o = Str(q, "origin"); var d = Str(q, "destination");
                    var day = Store.ParseDate(Str(q, "departureDate"), DateTime.Today).Date;
                    var week = Enumerable.Range(0, 7).Select(i => day.AddDays(i)).ToList();
                    return new
                    {
                        flightSchedules = Store.Schedule(o, d, day).Select(s => new
                        {
                            flights = new[] { new { flightNumber = s.FlightNumber, origin = s.Origin, destination = s.Destination, departure = s.Departure, arrival = s.Arrival, operatingCarrier = s.Airline, equipmentType = s.Equipment, numberOfStops = 0, duration = s.Duration } },
                            operatingDays = week.Select(w => new { date = w.ToString("yyyy-MM-dd"), dayOfWeek = w.DayOfWeek.ToString(), available = true }).ToList(),
                            totalDuration = s.Duration, totalStops = 0,
                        }).ToList(),
                    };
                }).ToList();
                return Op(res.Any(x => x.flightSchedules.Count > 0) ? "SUCCESS" : "ERROR", new { flightSchedules = res }, res.Any(x => x.flightSchedules.Count > 0) ? null : "No flights on this route.");
            });
            Post(app, "/notificationapi-notificationapi/V1.0/api/FlightRegistration/SubscribeFlight", (b, r) =>
            {
                Store.PushRegistrations.Enqueue(b);
                // FlightSubscriptionRequests: one entry per leg; the app checks StatusAPI "Success".
                var legs = (Get(b, "FlightSubscriptionRequests") as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                if (legs.Count == 0) return Op("ERROR", null, "No flight to subscribe.");
                string Names(bool on) => string.Join(",", legs.Where(l => (bool?)l.GetValue("IsSubscribing", StringComparison.OrdinalIgnoreCase) == on).Select(l => Str(l, "Carrier") + Str(l, "FlightNumber")));
                return Op("Success", new { SubscribedFlights = Names(true), UnubscribedFlights = Names(false) });
            });
            Post(app, "/otherflight-starapi/V1.0/api/Bag/Track", (b, r) => BagTrack(b));
        }

        /// <summary>The travel date asked for; the app sends none (DateTime.MinValue) when it means today.</summary>
        static DateTime TravelDay(JToken b)
        {
            var day = Store.ParseDate(Find(b, "TravelDate", "DepartureDate"), DateTime.Today).Date;
            return day.Year < 2000 ? DateTime.Today : day;
        }

        static string Fmt(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss");

        /// <summary>State of a flight from the clock, leg by leg: scheduled, departed, arrived.</summary>
        public static object Status(List<BookedSegment> legs, DateTime day)
        {
            if (legs.Count == 0) return null;
            var now = DateTime.Now;
            return new
            {
                flightNumber = legs[0].FlightNumber, date = day.ToString("yyyy-MM-dd"), airlineCode = legs[0].Airline,
                flights = legs.Select(s =>
                {
                    var state = now < s.Departure ? "Scheduled" : now < s.Arrival ? "Departed" : "Arrived";
                    // GeneralStatusEnum names the app compares with.
                    var general = now < s.Departure ? "NOT_DEPARTED" : now < s.Arrival ? "IN_ROUTE" : "ARRIVED";
                    return new
                    {
                        Status = state, generalStatusEnum = general,
                        departureInfo = new { flightStatus = state, airportCode = s.Origin, airportName = Store.AirportName(s.Origin), terminal = "2", gate = "A" + (s.FlightNumber % 20 + 1), scheduledDateTime = Fmt(s.Departure), estimatedDateTime = Fmt(s.Departure), actualDateTime = now >= s.Departure ? Fmt(s.Departure) : null },
                        arrivalInfo = new { flightStatus = state, airportCode = s.Destination, airportName = Store.AirportName(s.Destination), terminal = "1", gate = "B" + (s.FlightNumber % 15 + 1), scheduledDateTime = Fmt(s.Arrival), estimatedDateTime = Fmt(s.Arrival), actualDateTime = now >= s.Arrival ? Fmt(s.Arrival) : null, baggageClaimAreaCode = now >= s.Arrival ? "3" : null },
                    };
                }).ToList(),
            };
        }

        /// <summary>A bag tag (6 to 10 letters or digits) on a flight of the timetable: its journey is that flight's route, its state follows the clock.</summary>
        static Microsoft.AspNetCore.Http.IResult BagTrack(JToken b)
        {
            var tag = Str(b, "bagTagNumber"); var flight = Str(b, "flightNumber");
            var day = Store.ParseDate(Str(b, "departureDate"), DateTime.Today);
            var seg = Store.FlightByNumber(Int(Regex.Replace(flight ?? "", "[^0-9]", ""), -1), day);
            if (string.IsNullOrWhiteSpace(tag) || !Regex.IsMatch(tag, "^[A-Za-z0-9]{6,10}$") || seg == null)
                return Op("ERROR", new { BagTrackingReqest = b }, "Bag not found.");
            var arrived = DateTime.Now >= seg.Arrival;
            object Stat(string station, string inStatus, string outStatus) => new
            {
                station, utcOffset = "+03:00",
                bagDetails = new { bagTagNumber = tag, bagType = "Checked", inboundStatus = inStatus, inboundStatusDesc = inStatus, outboundStatus = outStatus, outboundStatusDesc = outStatus, latestStatusTimestamp = Fmt(DateTime.Now) },
                outBound = new { flightNumber = "ET" + seg.FlightNumber, outboundStatus = outStatus, outboundStatusDesc = outStatus, destination = seg.Destination, scheduledDepartureDate = seg.Departure.ToString("yyyy-MM-dd") },
                inBound = new { flightNumber = "ET" + seg.FlightNumber, inboundStatus = inStatus, inboundStatusDesc = inStatus, origin = seg.Origin, scheduledDepartureDate = seg.Departure.ToString("yyyy-MM-dd") },
            };
            var first = Stat(seg.Origin, "CHECKED", DateTime.Now >= seg.Departure ? "LOADED" : "CHECKED");
            var last = Stat(seg.Destination, arrived ? "ARRIVED" : "EXPECTED", arrived ? "DELIVERED" : "EXPECTED");
            // The route lists the newest station first (the app reads route[0] as the latest).
            return Op("SUCCESS", new { currentBagStatus = arrived ? last : first, route = new[] { last, first }, BagTrackingReqest = b });
        }
    }
}
