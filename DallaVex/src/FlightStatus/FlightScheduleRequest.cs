/*
 * Request body for a schedule lookup. It holds a list of origin, destination and departure-date
 * entries, each tagged with a RequestType.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.FlightStatus
{
    public class FlightScheduleRequest
    {
    /// <summary>
    /// The empty constructor does not create this list, so it is null until assigned.
    /// </summary>
    public List<FlightSchedule> FlightSchedule { get; set; }
    public FlightScheduleRequest()
    {}
    }
    public  class FlightSchedule
    {
        public RequestType requestType { get; set; } 
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departureDate { get; set; }
    }
}
