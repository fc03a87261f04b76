/*
 * Models a bag-tracking result: a current status, a route made of statuses, a saved language and
 * the tracking request. Each status nests bag details, inbound and outbound flight legs, a station
 * and a UTC offset. Every leaf value, including dates and timestamps, is kept as a string.
 */
namespace DallaVex
{
    using System.Collections.Generic;


    public class BagTrackResponse : Shared.OperationResult
    {
        public BagStatus currentBagStatus { get; set; }

        /// <summary>
        /// Each entry in the route is a full BagStatus with its own station and offset.
        /// </summary>
        public List<BagStatus> route { get; set; }

        public string Savedlanguage { get; set; }

        /// <summary>
        /// Carries the tag number, departure date, flight number and calling airline tied to this
        /// result.
        /// </summary>
        public StarBagTrackRequest BagTrackingReqest { get; set; }
    }

    public class BagStatus
    {
        public BagDetails bagDetails { get; set; }

        public InBound inBound { get; set; }

        public OutBound outBound { get; set; }

        public string station { get; set; }

        public string utcOffset { get; set; }
    }

    public class BagDetails
    {
        public  string bagTagNumber { get; set; }

        public string bagType { get; set; }

        /// <summary>
        /// These status codes also appear on InBound and OutBound, so a status can be read at
        /// either level.
        /// </summary>
        public string inboundStatus { get; set; }

        public  string inboundStatusDesc { get; set; }

        public string outboundStatus { get; set; }

        public string outboundStatusDesc { get; set; }

        /// <summary>
        /// Kept as text; nothing here parses it or applies utcOffset to it.
        /// </summary>
        public string latestStatusTimestamp { get; set; }

        public string loadSeq { get; set; }

        public string uld { get; set; }
    }

    public class InBound
    {
        public string flightNumber { get; set; }

        public string inboundStatus { get; set; }

        public string inboundStatusDesc { get; set; }

        public string origin { get; set; }

        public string scheduledDepartureDate { get; set; }
    }

    public class OutBound
    {
        public string flightNumber { get; set; }

        public string outboundStatus { get; set; }

        public string outboundStatusDesc { get; set; }

        public string destination { get; set; }

        public string scheduledDepartureDate { get; set; }
    }

    public class StarBagTrackRequest
    {
        public  string bagTagNumber { get; set; }

        public  string departureDate { get; set; }

        public  string flightNumber { get; set; }

        public  string callingAirline { get; set; }
    }
}
