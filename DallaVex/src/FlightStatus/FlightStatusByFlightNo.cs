/*
 * Enums for search type and overall flight status, plus the body posted to the by-flight-number
 * status endpoint.
 */
using System;
using static DallaVex.FlightStatus.FlightStatusByRoute;

namespace DallaVex.FlightStatus
{
    public enum FlightStatusSearchType
    {
        ByFlightNumber = 1,
        ByRoute = 2
    }
    public enum GeneralStatusEnum
    {
        /// <summary>
        /// Starts at 1, so an unset value of 0 names no member.
        /// </summary>
        NO_TAKEOFF_INFO = 1,
        NOT_DEPARTED,
        NO_ARRIVAL_INFO,
        IN_ROUTE,
        ARRIVED,
        ERROR
    }
    public class FlightStatusByFlightNoReq
    {
        public string FlightNo { get; set; }
        public DateTime TravelDate { get; set; }
        public AppPlatform AppPlatform { get; set; }
    }
}
