/*
 * Nested result for status lookups by route. For each of three days (yesterday, today and
 * tomorrow) alongside one Date, it holds a list of routes. Each route holds one
 * FlightStatusResponse per segment, reusing the same shape as the by-flight-number lookup.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.FlightStatus
{
    public class FinalFlightStatusByRouteResponse : OperationResult
    {
        /// <summary>
        /// All three day slots are created here. Consumers can reach each
        /// RouteFlightStatusResponses list without null checks, unless a setter replaces it.
        /// </summary>
        public FinalFlightStatusByRouteResponse()
        {
            TodayFlightStatusResponse = new DayRouteFlightStatusResponse();
            YesterdayFlightStatusResponse = new DayRouteFlightStatusResponse();
            TomorrowFlightStatusResponse = new DayRouteFlightStatusResponse();
        }
        public DateTime Date { get; set; }
        public DayRouteFlightStatusResponse YesterdayFlightStatusResponse { get; set; }
        public DayRouteFlightStatusResponse TodayFlightStatusResponse { get; set; }
        public DayRouteFlightStatusResponse TomorrowFlightStatusResponse { get; set; }

    }

    public class DayRouteFlightStatusResponse
    {
        public DayRouteFlightStatusResponse()
        {
            // Starts empty, so a day with no routes gives an empty list rather than null.
            RouteFlightStatusResponses = new List<RouteFlightStatusResponse>();
        }
       
        public List<RouteFlightStatusResponse> RouteFlightStatusResponses { get; set; }
      
    }
    public class RouteFlightStatusResponse
    {
        public RouteFlightStatusResponse()
        {
            // Segments start as an empty list. Each entry is a complete FlightStatusResponse with
            // its own flights list.
            SegmentFlightStatusResponses = new List<FlightStatusResponse>();
        }
      
        public List<FlightStatusResponse> SegmentFlightStatusResponses { get; set; }
    }

}
