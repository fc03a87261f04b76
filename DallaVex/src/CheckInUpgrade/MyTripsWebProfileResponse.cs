/*
 * Models a trips lookup result as a tree. The response, which also carries whatever
 * OperationResult holds, contains trips. Each trip has itinerary parts, and each part holds
 * segments, connection details and advisories. These are property bags with no behavior beyond
 * constructors. The response and each trip start with empty lists, but the lists inside
 * ItineraryParts are not initialized and stay null until assigned.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class MyTripsWebProfileResponse : OperationResult
    {
        public List<Trips> trips { get; set; }

        /// <summary>
        /// Starting empty means a response with no trips enumerates as zero items instead of
        /// throwing.
        /// </summary>
        public MyTripsWebProfileResponse()
        {
            trips = new List<Trips>();
        }
    }

    public class Trips
    {
        public bool IsPastReservation{ get; set; }
        public string pnr { get; set; }
        public string state { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string departureDate { get; set; }
        public List<ItineraryParts> itineraryParts { get; set; }

        public Trips()
        {
            itineraryParts = new List<ItineraryParts>();
        }
    }

    public class ItineraryParts
    {
        public List<Segments> segments { get; set; }

        public string stops { get; set; }

        public string totalDuration { get; set; }

        public List<ConnectionInformation> connectionInformations { get; set; }

        public string bookingClass { get; set; }

        public string brandId { get; set; }

        /// <summary>
        /// Reuses the Segments shape, so cancelled legs carry the same flight, timing and status
        /// fields as active ones.
        /// </summary>
        public List<Segments> cancelledSegments { get; set; }

        public List<Advisorie> advisories { get; set; }
    }

    public class ConnectionInformation
    {
        /// <summary>
        /// An int here, unlike the string durations in ItineraryParts and Segments.
        /// </summary>
        public int duration { get; set; }

        public bool changeOfAirport { get; set; }
    }

    public class Segments
    {
        public SegmentOfferInformation segmentOfferInformation { get; set; }

        public string duration { get; set; }

        public string cabinClass { get; set; }

        public string equipment { get; set; }

        public string aircraftLeaseText { get; set; }

        public Flight flight { get; set; }

        public string origin { get; set; }

        public string destination { get; set; }

        public string departure { get; set; }

        public string arrival { get; set; }

        public SegmentStatusCode segmentStatusCode { get; set; }

        public string bookingClass { get; set; }

        public string layoverDuration { get; set; }

        public string previouslySelectedBookingClass { get; set; }

        public string fareBasis { get; set; }

        public string subjectToGovernmentApproval { get; set; }
    }

    /// <summary>
    /// Both members are raw strings; nothing in this code maps them to fixed values.
    /// </summary>
    public class SegmentStatusCode
    {
        public string code { get; set; }

        public string segmentStatus { get; set; }
    }

    public class Advisorie
    {
        public string level { get; set; }

        public string code { get; set; }

        public string imageHint { get; set; }

        public string image { get; set; }
    }

    /// <summary>
    /// Groups FlightAncillary items, each identified only by an id and a subCode string.
    /// </summary>
    public class flightAncillaries
    {
        public List<FlightAncillary> flightAncillary { get; set; }
    }

    public class FlightAncillary
    {
        public string id { get; set; }

        public string subCode { get; set; }
    }

}
