/*
 * Data shapes for a booking's itinerary: an Itinerary holds ItineraryParts, each part holds
 * Segments, and each Segment nests a Flight, its offer details and its status code.
 * PassengerDetails and Phone stand alone, with no link to the itinerary types in this file. None
 * of the types has logic; they only carry values between layers.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Booking.Models.CancelAndRefund.Init
{
    public class SegmentOfferInformation
    {
        public int flightsMiles { get; set; }
        public bool awardFare { get; set; }
    }

    public class Flight
    {
        public int flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string operatingAirlineCode { get; set; }
        /// <summary>
        /// Entries are typed as object, so any reader must cast or inspect each one.
        /// </summary>
        public List<object> stopAirports { get; set; }
        public string departureTerminal { get; set; }
        public string arrivalTerminal { get; set; }
    }

    public class SegmentStatusCode
    {
        public string code { get; set; }
        public string segmentStatus { get; set; }
    }

    public class Segment
    {
        public string type { get; set; }
        public string id { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        /// <summary>
        /// Plain int whose unit this file does not fix; keep it consistent with totalDuration and
        /// layoverDuration.
        /// </summary>
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public Flight flight { get; set; }
        public string origin { get; set; }
        public string originName { get; set; }
        public string destination { get; set; }
        public string destinationName { get; set; }
        /// <summary>
        /// departure and arrival are DateTime with no offset field, so this type does not record
        /// which time zone they are in.
        /// </summary>
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        /// <summary>
        /// Holds both a code and a status text; neither is checked against the other here.
        /// </summary>
        public SegmentStatusCode segmentStatusCode { get; set; }
        public string bookingClass { get; set; }
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
        /// <summary>
        /// Plain flag copied through as given; no logic in this file reads it.
        /// </summary>
        public bool subjectToGovernmentApproval { get; set; }
    }

    public class ItineraryPart
    {
        public string type { get; set; }
        public string id { get; set; }
        public List<Segment> segments { get; set; }
        /// <summary>
        /// Stored count that is not derived from segments, so it can disagree with segments.Count.
        /// </summary>
        public int stops { get; set; }
        public int totalDuration { get; set; }
        /// <summary>
        /// Untyped list, like stopAirports, so each entry must be cast before use.
        /// </summary>
        public List<object> connectionInformations { get; set; }
        /// <summary>
        /// Part-level booking class kept apart from each Segment's own bookingClass.
        /// </summary>
        public string bookingClass { get; set; }
    }

    public class Itinerary
    {
        public string type { get; set; }
        public string id { get; set; }
        public List<ItineraryPart> itineraryParts { get; set; }
    }

    public class PassengerDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string prefix { get; set; }
    }

    public class Phone
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
        public string extension { get; set; }
    }
}
