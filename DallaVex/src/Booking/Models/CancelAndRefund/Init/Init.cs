/*
 * Defines the classes a cancel-and-refund init reply is read into, centred on Pnr. Pnr gathers
 * passengers, documents with coupons, per-travel-part baggage details, payments, a price
 * breakdown, contact data, fraudCheckResult, fare rules, special service requests and PseudoCity
 * data. Related objects point at each other through @ref strings, which this model binds from the
 * JSON key ref and never resolves. Price classes hold alternatives as an IList of IList of this
 * namespace's Alternative, and Newtonsoft fills those members with List instances. Numbered
 * classes such as Passenger2 to Passenger5 and Price to Price5 are distinct types sharing a shape.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Booking.Models.CancelAndRefund.Init
{

    public class PassengerInfo
    {
        public string dateOfBirth { get; set; }
        public string gender { get; set; }
        public string type { get; set; }
        public List<string> emails { get; set; }
        public System.Collections.Generic.List<Phone> phones { get; set; }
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

    public class Passenger
    {
        public string id { get; set; }
        /// <summary>
        /// An absent passengerIndex reads as 0, so it cannot be told apart from an explicit 0.
        /// </summary>
        public int passengerIndex { get; set; }
        public PassengerDetails passengerDetails { get; set; }
        public PassengerInfo passengerInfo { get; set; }
        public Preferences preferences { get; set; }
        public DocumentInfo documentInfo { get; set; }

        /// <summary>
        /// The internal setter means only code in this assembly can assign it. Newtonsoft's default
        /// resolver does not write through a non-public setter, so after deserialization this is
        /// false until set in code, yet it is still written out when serializing because the getter
        /// is public.
        /// </summary>
        public bool ShowSegmentDetails { get; internal set; }
    }

    public class DocumentDetails
    {
        public string documentType { get; set; }
        public string documentNumber { get; set; }
    }

   

    public class Passenger2
    {
        /// <summary>
        /// Holds only a ref string in place of a full passenger; lacking JsonProperty, it binds the
        /// JSON key ref.
        /// </summary>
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

    /// <summary>
    /// Each document ties its document details to one passenger ref and a list of coupons, each
    /// coupon pointing at a travel part by ref.
    /// </summary>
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

    public class BaggageAllowanceDefinition
    {
        /// <summary>
        /// totalUnits is a string, not a number, so any arithmetic needs a parse first;
        /// baggageRestrictions elements, typed as object, come back as JSON tokens or raw values.
        /// </summary>
        public string totalUnits { get; set; }
        public System.Collections.Generic.List<object> baggageRestrictions { get; set; }
        public string baggageAllowanceType { get; set; }
    }

    public class CheckedInBaggage
    {
        public List<BaggageAllowanceDefinition> baggageAllowanceDefinition { get; set; }
    }

    public class Passenger3
    {
        public Passenger4 passenger { get; set; }
        public CheckedInBaggage checkedInBaggage { get; set; }
        public string eticketNumber { get; set; }
    }

    /// <summary>
    /// Has no members, so any fields under eligibilitiesCodes are dropped under default settings;
    /// only whether the object was present survives, as null or not.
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

    public class Price
    {
        /// <summary>
        /// The outer list holds alternatives and each alternative is a list of Alternative entries,
        /// so [[x], [y, z]] gives two alternatives, the second with two entries.
        /// </summary>
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    public class Payment
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price price { get; set; }
    }

    public class Document2
    {
        public string @ref { get; set; }
    }

    public class Price2
    {
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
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
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    /// <summary>
    /// Links one document by ref to its endorsements, its payments and a total, with each payment
    /// carrying its own price alternatives.
    /// </summary>
    public class DocumentPaymentDetail
    {
        public Document2 document { get; set; }
        public List<string> endorsements { get; set; }
        public System.Collections.Generic.List<Payment2> payments { get; set; }
        public Total total { get; set; }
    }

    public class Price3
    {
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    public class Price4
    {
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    public class TravelPart3
    {
        public string @ref { get; set; }
    }

    public class BreakdownElementAssignment
    {
        public TravelPart3 travelPart { get; set; }
    }

    public class Price5
    {
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    public class Passenger5
    {
        public string @ref { get; set; }
    }

    public class BreakdownElementAssignment2
    {
        public Passenger5 passenger { get; set; }
        public string passengerType { get; set; }
    }

    public class PricePerUnit
    {
        public System.Collections.Generic.IList<System.Collections.Generic.IList<DallaVex.Booking.Models.CancelAndRefund.Init.Alternative>> alternatives { get; set; }
    }

    public class SubElement2
    {
        public string label { get; set; }
        public Price5 price { get; set; }
        public BreakdownElementAssignment2 breakdownElementAssignment { get; set; }
        public PricePerUnit pricePerUnit { get; set; }
    }

    public class SubElement
    {
        public string label { get; set; }
        public Price4 price { get; set; }
        public BreakdownElementAssignment breakdownElementAssignment { get; set; }
        public List<SubElement2> subElements { get; set; }
    }

    /// <summary>
    /// The breakdown runs three levels: PriceBreakdown, then SubElement tied to a travel part ref,
    /// then SubElement2 tied to a passenger ref and type with a per-unit price; no list exists
    /// below SubElement2.
    /// </summary>
    public class PriceBreakdown
    {
        public string label { get; set; }
        public Price3 price { get; set; }
        public List<SubElement> subElements { get; set; }
    }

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
        public System.Collections.Generic.List<Phone2> phones { get; set; }
        public System.Collections.Generic.List<Address> addresses { get; set; }
    }

    public class FraudCheckResult
    {
        public FraudCheckStatus fraudCheckStatus { get; set; }
        public bool shouldPresentCard { get; set; }
    }

    public class SegmentKey
    {
        public string origin { get; set; }
        public string destination { get; set; }
        /// <summary>
        /// Both times are non-nullable DateTime, so a missing key leaves DateTime.MinValue and a
        /// JSON null makes Newtonsoft throw.
        /// </summary>
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }

    public class FareRule
    {
        public string category { get; set; }
        public string ruleCode { get; set; }
        public string ruleText { get; set; }
    }

    public class FareBasisRules
    {
        public string fareBasis { get; set; }
        public List<FareRule> fareRules { get; set; }
    }

    /// <summary>
    /// Each entry lists the segments it applies to in segmentKeys, each keyed by origin,
    /// destination and times, and gives one fare basis with its rules.
    /// </summary>
    public class SegmentFareRule
    {
        public List<SegmentKey> segmentKeys { get; set; }
        public FareBasisRules fareBasisRules { get; set; }
    }

    public class FareRulesResult
    {
        public List<SegmentFareRule> segmentFareRules { get; set; }
    }

    public class SegmentKey2
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }

    public class SpecialServiceRequest
    {
        public string code { get; set; }
        public string description { get; set; }
        public SegmentKey2 segmentKey { get; set; }
        /// <summary>
        /// Nullable here, unlike Passenger.passengerIndex, so a request without an index reads as
        /// null while 0 stays a real value.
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

    /// <summary>
    /// Nothing here checks that the refs held in documents, baggage details or breakdown entries
    /// match a passenger id or travel part in the same Pnr.
    /// </summary>
    public class Pnr
    {
        public string reloc { get; set; }
        public bool iropAffected { get; set; }
        public Itinerary itinerary { get; set; }
        public List<Passenger> passengers { get; set; }
        public List<Document> documents { get; set; }
        public List<TravelPartsAdditionalDetail> travelPartsAdditionalDetails { get; set; }
        public List<Payment> payments { get; set; }
        public System.Collections.Generic.List<DocumentPaymentDetail> documentPaymentDetails { get; set; }
        public PriceBreakdown priceBreakdown { get; set; }
        public Contact contact { get; set; }
        public FraudCheckResult fraudCheckResult { get; set; }
        public FareRulesResult fareRulesResult { get; set; }
        /// <summary>
        /// remarks elements are typed as object, so they arrive as JSON tokens or raw values rather
        /// than model classes.
        /// </summary>
        public List<object> remarks { get; set; }
        public List<SpecialServiceRequest> specialServiceRequests { get; set; }
        public PseudoCity pseudoCity { get; set; }
    }
}
