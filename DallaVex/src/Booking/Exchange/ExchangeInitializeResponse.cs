/*
 * Data shapes for the response that opens a booking exchange, plus the nested types it reaches.
 * They hold only auto-properties, so they keep no rules of their own and anything can be null or
 * left at its default. ExchangeInitializeResponse is the root, and each nested class is reached
 * through its properties. Price breakdowns form a fixed tree: PriceBreakdown, then SubElement per
 * travel part, then SubElement2 per passenger.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking.Exchange
{
    public class ExchangeInitializeResponse: OperationResult
    {
        public TripTypeExch TripType { get; set; }
        public string reloc { get; set; }
        public bool iropAffected { get; set; }
        public Itinerary itinerary { get; set; }
        public List<Passenger> passengers { get; set; }
        public List<Document> documents { get; set; }
        public List<TravelPartsAdditionalDetail> travelPartsAdditionalDetails { get; set; }
        public List<Payment> payments { get; set; }
        public List<DocumentPaymentDetail> documentPaymentDetails { get; set; }
        public PriceBreakdown priceBreakdown { get; set; }
        public Contact contact { get; set; }
        public FraudCheckResult fraudCheckResult { get; set; }
        public FareRulesResult fareRulesResult { get; set; }
        /// <summary>
        /// Elements have no declared type, so any reader has to check each item's runtime type
        /// before using it.
        /// </summary>
        public List<object> remarks { get; set; }
        public List<SpecialServiceRequest> specialServiceRequests { get; set; }
        public PseudoCity pseudoCity { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }
    public class SpecialServiceRequest
    {
        public string code { get; set; }
        public string description { get; set; }
        public SegmentKey segmentKey { get; set; }
        /// <summary>
        /// Nullable so that "no passenger" stays distinct from index 0, which is a valid first
        /// passenger.
        /// </summary>
        public int? passengerIndex { get; set; }
    }
    public class PseudoCity
    {
        public string pseudoCityCode { get; set; }
        public string stationId { get; set; }
        public string accountingCode { get; set; }
        public string officeStationCode { get; set; }
        public string accountingCity { get; set; }
    }
    public class FareRulesResult
    {
        public List<object> segmentFareRules { get; set; }
    }
    public class SegmentKey
    {
        public string origin { get; set; }
        public string destination { get; set; }
        /// <summary>
        /// Not nullable, so an absent value leaves DateTime.MinValue rather than null; check for
        /// that before comparing times.
        /// </summary>
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }
    /// <summary>
    /// Contact.phones holds this type; it has the same fields as Phone.
    /// </summary>
    public class Phone2
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
        public string extension { get; set; }
    }
    public class Address
    {
        public string street1 { get; set; }
        public string postcode { get; set; }
        public string state { get; set; }
        public string city { get; set; }
        public string country { get; set; }
    }
    public class Contact
    {
        public List<string> emails { get; set; }
        public List<Phone2> phones { get; set; }
        public List<Address> addresses { get; set; }
    }
    public class FraudCheckResult
    {
        public FraudCheckStatus fraudCheckStatus { get; set; }
        public bool shouldPresentCard { get; set; }
    }
    public class PricePerUnit
    {
        /// <summary>
        /// Each entry of the outer list is one alternative, itself an untyped list of values.
        /// Price2, Price3, Price5 and Total use the same nested shape.
        /// </summary>
        public List<List<object>> alternatives { get; set; }
    }
    /// <summary>
    /// Lowest level of the price tree: it has no subElements, so the breakdown is at most three
    /// levels deep. It ties its price to a passenger and a passenger type.
    /// </summary>
    public class SubElement2
    {
        public string label { get; set; }
        public Price5 price { get; set; }
        public BreakdownElementAssignment2 breakdownElementAssignment { get; set; }
        public PricePerUnit pricePerUnit { get; set; }
    }
    /// <summary>
    /// Middle level of the price tree: its price is tied to a travel part, and its children break
    /// that price down per passenger.
    /// </summary>
    public class SubElement
    {
        public string label { get; set; }
        public Price4 price { get; set; }
        public BreakdownElementAssignment breakdownElementAssignment { get; set; }
        public List<SubElement2> subElements { get; set; }
    }
    public class PriceBreakdown
    {
        public string label { get; set; }
        public Price price { get; set; }
        public List<SubElement> subElements { get; set; }
    }
    public class Price5
    {
        public List<List<object>> alternatives { get; set; }
    }
    public class Passenger5
    {
        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as the property name, so the member's name is
        /// "ref". The same holds for Document2 and TravelPart3.
        /// </summary>
        public string @ref { get; set; }
    }
    public class BreakdownElementAssignment2
    {
        public Passenger5 passenger { get; set; }
        public string passengerType { get; set; }
    }
    public class Document2
    {
        public string @ref { get; set; }
    }
    public class Price2
    {
        public List<List<object>> alternatives { get; set; }
    }
    public class Payment2
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price2 price { get; set; }
    }
    public class Total
    {
        public List<List<object>> alternatives { get; set; }
    }
    /// <summary>
    /// Links one document, by reference string, to its endorsements, the payments applied to it
    /// (each with its own price) and an overall total.
    /// </summary>
    public class DocumentPaymentDetail
    {
        public Document2 document { get; set; }
        public List<string> endorsements { get; set; }
        public List<Payment2> payments { get; set; }
        public Total total { get; set; }
    }
    public class Price3
    {
        public List<List<object>> alternatives { get; set; }
    }
    public class Price4
    {
        /// <summary>
        /// Unlike the other price types, alternatives here is a flat list, so each alternative is a
        /// single untyped value rather than a list.
        /// </summary>
        public List<object> alternatives { get; set; }
    }
    public class TravelPart3
    {
        public string @ref { get; set; }
    }
    public class BreakdownElementAssignment
    {
        public TravelPart3 travelPart { get; set; }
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
