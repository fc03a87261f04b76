/*
 * Data shapes for flight-status results. A bulk result holds three separate status payloads, for
 * yesterday, today and tomorrow, next to a single Date. Each payload lists flights, and each
 * flight carries departure and arrival details along with two status strings.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Collections.Generic;

namespace DallaVex.FlightStatus
{
    public class BulkFlightStatusResponse: OperationResult
    {
        public DateTime Date { get; set; }
        /// <summary>
        /// These three properties are not initialised here, unlike the day slots in
        /// FinalFlightStatusByRouteResponse. They stay null until set.
        /// </summary>
        public FlightStatusResponse YesterdayFlightStatusResponse { get; set; }
        public FlightStatusResponse TodayFlightStatusResponse { get; set; }
        public FlightStatusResponse TomorrowFlightStatusResponse { get; set; }
       
    }
    public class FlightStatusResponse
    {
        public FlightStatusResponse()
        {
            // The list starts empty, so an instance created by this constructor can be iterated or
            // appended to without a null check, as long as nothing assigns null to it.
            flights = new List<FlightStatusInfo>();
        }
        /// <summary>
        /// An int here, while FlightStatusByFlightNoReq.FlightNumber is a string.
        /// </summary>
        public int  flightNumber { get; set; }
        public  string date { get; set; }
        public  string airlineCode { get; set; }
        public List<FlightStatusInfo> flights { get; set; }
    }
    public class FlightStatusInfo
    {
        public DepartureInfo departureInfo { get; set; }
        public ArrivalInfo arrivalInfo { get; set; }       

        public  string Status { get; set; }
        public  string generalStatusEnum { get; set; }
    }
    public class ArrivalInfo
    {
        public  string flightStatus { get; set; }
        public  string airportCode { get; set; }
        public  string airportName { get; set; }
        public  string terminal { get; set; }
        public  string gate { get; set; }
        /// <summary>
        /// All times are kept as strings. Nothing in this file parses them into DateTime.
        /// </summary>
        public  string scheduledDateTime { get; set; }
        public  string estimatedDateTime { get; set; }
        public  string actualDateTime { get; set; }
        public  string baggageClaimAreaCode { get; set; }
    }
    /// <summary>
    /// Has the same fields as ArrivalInfo but is a separate class, so a change to one does not
    /// carry over to the other.
    /// </summary>
    public class DepartureInfo {
        public string flightStatus { get; set; }
        public string airportCode { get; set; }
        public string airportName { get; set; }
        public string terminal { get; set; }
        public string gate { get; set; }
        public string scheduledDateTime { get; set; }
        public string estimatedDateTime { get; set; }
        public string actualDateTime { get; set; }
        public string baggageClaimAreaCode { get; set; }
    }
}
