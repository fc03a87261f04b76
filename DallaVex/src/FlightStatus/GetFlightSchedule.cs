/*
 * Response shapes for schedule lookups. The outer response holds FlightScheduleResponse items.
 * Each of those holds itineraries, and each itinerary lists its flights, the days it operates, and
 * total duration and stop counts.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.FlightStatus
{
    public class AllFlightScheduleResponse : OperationResult
    {
        /// <summary>
        /// Neither response constructor creates its list. This property is null when
        /// FlightScheduleService returns its default after an offline or failed call.
        /// </summary>
        public List<FlightScheduleResponse> flightSchedules { get; set; }
        public AllFlightScheduleResponse()
        {

        }
    }

    public class FlightScheduleResponse : OperationResult
    {
        public List<FlightScheduleRes> flightSchedules { get; set; }
        public FlightScheduleResponse()
        {
        }
    }
    public class FlightScheduleRes
    {
        public List<Flight> flights { get; set; }
        public List<OperatingDay> operatingDays { get; set; }
        public int totalDuration { get; set; }
        public int totalStops { get; set; }
       
    }
    public  class OperatingDay
    { 
        /// <summary>
        /// Kept as a string, while Flight.departure and Flight.arrival are DateTime values.
        /// </summary>
        public string date { get; set; }
        public string dayOfWeek { get; set; }
        public bool available { get; set; }
    }
    public  class Flight
    {
        public int flightNumber { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string operatingCarrier { get; set; }
        public string equipmentType { get; set; }
        public int numberOfStops { get; set; }
        public int duration { get; set; }
    }

}
