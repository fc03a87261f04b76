/*
 * Plain data classes describe an exchange booking: passengers with names, contacts, preferences
 * and travel documents; ticket documents whose coupons point at travel parts; itineraries split
 * into parts and flight segments; and the request used to search flights for an exchange. The
 * classes hold only auto-properties with no logic or validation. They link to each other through
 * string @ref values and id strings rather than object references, so any joining is done by
 * matching those strings. Collections stay null until something assigns them.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Booking.Exchange
{
    public class PassengerInfo
    {
        public string dateOfBirth { get; set; }
        public string gender { get; set; }
        public string type { get; set; }
        public List<string> emails { get; set; }
        public List<Phone> phones { get; set; }
    }

    public class SpecialPreferences
    {
        public string mealPreference { get; set; }
        public string seatPreference { get; set; }
        public List<string> specialRequests { get; set; }
    }

    public class Preferences
    {
        public SpecialPreferences specialPreferences { get; set; }
        /// <summary>
        /// Frequent flyer entries are typed as object, so their shape is whatever the code filling
        /// the list puts there.
        /// </summary>
        public List<object> frequentFlyer { get; set; }
    }

    public class DocumentInfo
    {
        public string issuingCountry { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string nationality { get; set; }
        public string expirationDate { get; set; }
    }

    /// <summary>
    /// id is a string and passengerIndex an int; the two are separate keys, and nothing in this
    /// class ties one to the other.
    /// </summary>
    public class Passenger
    {
        public string id { get; set; }
        public int passengerIndex { get; set; }
        public PassengerDetails passengerDetails { get; set; }
        public PassengerInfo passengerInfo { get; set; }
        public Preferences preferences { get; set; }
        public DocumentInfo documentInfo { get; set; }
    }

    public class DocumentDetails
    {
        public string documentType { get; set; }
        public string documentNumber { get; set; }
    }

    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as a property name, so the property is named ref;
    /// it holds a string reference to another object rather than the object itself.
    /// </summary>
    public class Passenger2
    {
        public string @ref { get; set; }
    }

    public class TravelPart
    {
        public string @ref { get; set; }
    }

    public class Coupon
    {
        public int couponNumber { get; set; }
        public string couponStatus { get; set; }
        public TravelPart travelPart { get; set; }
    }

    public class Document
    {
        public string id { get; set; }
        public DocumentDetails documentDetails { get; set; }
        public Passenger2 passenger { get; set; }
        public List<Coupon> coupons { get; set; }
    }

    public class TravelPart2
    {
        public string @ref { get; set; }
    }

    public class Passenger4
    {
        public string @ref { get; set; }
    }

    public class Passenger3
    {
        public Passenger4 passenger { get; set; }
        public string eticketNumber { get; set; }
    }

    /// <summary>
    /// Declares no members, so an instance carries no data of its own.
    /// </summary>
    public class EligibilitiesCodes
    {
    }

    public class TravelPartsAdditionalDetail
    {
        public TravelPart2 travelPart { get; set; }
        public List<Passenger3> passengers { get; set; }
        public List<object> eligibilities { get; set; }
        public EligibilitiesCodes eligibilitiesCodes { get; set; }
    }

    public class Payment
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price price { get; set; }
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
        public string segmentStatus { get; set; }
    }

    public class Segment
    {
        public string type { get; set; }
        public string id { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public Flight flight { get; set; }
        public string origin { get; set; }
        public string originName { get; set; }
        public string destination { get; set; }
        public string destinationName { get; set; }
        /// <summary>
        /// departure and arrival are non-nullable DateTime values, so when unset they hold
        /// DateTime.MinValue rather than null.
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
        public string type { get; set; }
        public string id { get; set; }
        public List<Segment> segments { get; set; }
        /// <summary>
        /// stops and totalDuration are stored alongside the segments list and are not computed from
        /// it here.
        /// </summary>
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<object> connectionInformations { get; set; }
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

    public class ExchangeSearchFlightRequest
    {        
        public SearchRequest SearchCriteria { get; set; }
        /// <summary>
        /// ExchangeType is a free string and SegmentsToExchange holds plain ints; nothing in this
        /// class checks either value.
        /// </summary>
        public string ExchangeType { get; set; }
        public List<int> SegmentsToExchange { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }

}
