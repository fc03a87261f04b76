/*
 * Defines the classes Newtonsoft.Json fills from an ancillary list reply: a top-level result
 * holding passengers, one itinerary of parts and segments, ancillaries and groups. Per-passenger
 * offers with prices are defined here as well. Objects point at one another through plain string
 * ids and refs mapped from the JSON keys @id, @ref and @type, so linking them is left to whatever
 * reads the result. Every amount sits in nested lists under several price classes of the same
 * shape.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking.Models.Ancillary
{
    public class AncillaryListResponseSabre : OperationResult
    {
        public List<AncillaryPassenger> ancillaryPassengers { get; set; }
        public Itinerary itinerary { get; set; }
        public List<Ancillary> ancillaries { get; set; }
        public List<AncillaryGroup> ancillaryGroups { get; set; }
        /// <summary>
        /// Unlike its siblings this member is PascalCase; Newtonsoft falls back to a
        /// case-insensitive match when reading, so a JSON key message still binds here, but writing
        /// emits Message.
        /// </summary>
        public List<string> Message { get; set; }
    }

    public class AncillaryPassenger
    {
        [JsonProperty("@id")]
        public string id { get; set; }
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    public int index { get; set; }
    public string firstName { get; set; }
    public string lastName { get; set; }
    public string type { get; set; }
    public string tierLevel { get; set; }
    public int tierLevelNumber { get; set; }
}
    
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
        public List<object> stopAirports { get; set; }
        public string departureTerminal { get; set; }
        public string arrivalTerminal { get; set; }
    }

    public class SegmentStatusCode
    {
        public string code { get; set; }
    }

    public class Segment
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public Flight flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        /// <summary>
        /// Both times are non-nullable, so a missing key leaves DateTime.MinValue, while an
        /// explicit JSON null makes Newtonsoft throw instead of setting a value.
        /// </summary>
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public SegmentStatusCode segmentStatusCode { get; set; }
        public string bookingClass { get; set; }
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
        public bool subjectToGovernmentApproval { get; set; }
    }

    public class ItineraryPart
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<object> connectionInformations { get; set; }
        public string bookingClass { get; set; }
    }

    public class Itinerary
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public List<ItineraryPart> itineraryParts { get; set; }
    }

    public class AncillaryConfiguration
    {
        public bool allowQuantity { get; set; }
        public int maxQuantityPerPax { get; set; }
    }

    public class TravelPart
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class BasePrice
    {
        /// <summary>
        /// The outer list holds alternatives and each alternative is its own list of Amount
        /// entries, so [[a, b], [c]] reads as two alternatives, the first with two amounts.
        /// </summary>
        public List<List<Amount>> alternatives { get; set; }
    }

    public class TotalTax
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class TotalPrice
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class TotalAssignedPrice
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class Price
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class TaxPrice
    {
        public string code { get; set; }
        public Price price { get; set; }
    }

    /// <summary>
    /// The four price members and the tax entries use separate classes of one shape, so their JSON
    /// is interchangeable but their C# types cannot be assigned to one another.
    /// </summary>
    public class AncillaryPrice
    {
        public BasePrice basePrice { get; set; }
        public TotalTax totalTax { get; set; }
        public TotalPrice totalPrice { get; set; }
        public TotalAssignedPrice totalAssignedPrice { get; set; }
        public List<TaxPrice> taxPrice { get; set; }
    }

    public class PassengerOffer
    {
        public AncillaryPassenger ancillaryPassenger { get; set; }
        public AncillaryPrice ancillaryPrice { get; set; }
        public BagCharacteristics bagCharacteristics { get; set; }
        /// <summary>
        /// The quantity counts and flags come straight from JSON; a missing number reads as 0 and a
        /// missing flag as false, so absence cannot be told from an explicit zero or false.
        /// </summary>
        public int assignedQuantity { get; set; }
        public bool includedInBundle { get; set; }
        public bool available { get; set; }
        public int originalAssignedQuantity { get; set; }
        public int currentlyAssignedQuantity { get; set; }
        public bool modificationAllowed { get; set; }
    }
}
