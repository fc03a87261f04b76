/*
 * Plain request shapes for looking up flight status, either by airline and flight number or by
 * origin and destination, each with a departure date.
 */
using Fusillade;

using System;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class FlightStatusReq
    {
       
    }
   
    public class FlightStatusByFlightNoReq
    {
        public DateTime DepartureDate { get; set; }
        public string AirlineCode { get; set; }
        /// <summary>
        /// A string here, while FlightStatusResponse.flightNumber is an int.
        /// </summary>
        public string FlightNumber { get; set; }
    }

    public class FlightStatusByRouteReq
    {
    public string Origin { get; set; }
    public string AirlineCode { get; set; }
        public string Destination { get; set; }
        public DateTime DepartureDate { get; set; }
}
}
