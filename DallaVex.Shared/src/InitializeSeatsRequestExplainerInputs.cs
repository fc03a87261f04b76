/*
 * Defines plain data classes that Newtonsoft.Json fills from, or writes to, a nested airline
 * booking JSON payload. The payload covers fare rules per segment, contact details, layered price
 * breakdowns, ticket documents with coupons, passengers with preferences, and itineraries made of
 * segments and flights. Apart from one constructor default, the classes hold no logic. Objects
 * point at one another through plain strings kept under "@id" and "@ref" keys, and the code that
 * reads these objects has to match them itself. The address and visa classes carry DataAnnotations
 * rules, which apply only when a validator runs, not when JSON is read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// Root of the fare-rule data. Each entry in the list pairs the segments it covers with one
    /// fare basis and the rule texts filed under it.
    /// </summary>
    public class FareRulesResultInitializeSeats
    {
        public List<SegmentFareRuleInitializeSeats> segmentFareRules { get; set; }
    }
    public class SegmentFareRuleInitializeSeats
    {
        public List<SegmentKeyInitializeSeats> segmentKeys { get; set; }
        public FareBasisRulesInitializeSeats fareBasisRules { get; set; }
    }
    public class FareBasisRulesInitializeSeats
    {
        public string fareBasis { get; set; }
        public List<FareRuleInitializeSeats> fareRules { get; set; }
    }
    public class FareRuleInitializeSeats
    {
        public string category { get; set; }
        public string ruleCode { get; set; }
        public string ruleText { get; set; }
    }
    /// <summary>
    /// These times are DateTime, unlike the string times on SegmentInitializeSeats. Json.NET parses
    /// ISO 8601 text into them, and a missing key leaves default(DateTime).
    /// </summary>
    public class SegmentKeyInitializeSeats
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }
    public class ContactInitializeSeats
    {
        public List<string> emails { get; set; }
        public List<PhoneInitializeSeats> phones { get; set; }
        public List<Address2InitializeSeats> addresses { get; set; }
    }
    public class Address2InitializeSeats
    {
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string postcode { get; set; }
        public string state { get; set; }
        public string city { get; set; }
        public string country { get; set; }
    }
    public class PhoneInitializeSeats
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
        public string extension { get; set; }
    }
    /// <summary>
    /// A price breakdown nests four levels deep through separate classes: this one,
    /// SubElementInitializeSeats, SubElement2InitializeSeats and SubElement3InitializeSeats. Each
    /// level has its own label and price, and the second and third levels can also tie their amount
    /// to a travel part or a passenger type.
    /// </summary>
    public class PriceBreakdownInitializeSeats
    {
        public string label { get; set; }
        public Price3InitializeSeats price { get; set; }
        public List<SubElementInitializeSeats> subElements { get; set; }
    }
    public class SubElementInitializeSeats
    {
        public string label { get; set; }
        public Price4InitializeSeats price { get; set; }
        public BreakdownElementAssignmentInitializeSeats breakdownElementAssignment { get; set; }
        public List<SubElement2InitializeSeats> subElements { get; set; }
    }
    public class SubElement2InitializeSeats
    {
        public string label { get; set; }
        public Price5InitializeSeats price { get; set; }
        public PricePerUnitInitializeSeats pricePerUnit { get; set; }
        public BreakdownElementAssignment2InitializeSeats breakdownElementAssignment { get; set; }
        public List<SubElement3InitializeSeats> subElements { get; set; }
    }
    /// <summary>
    /// The deepest breakdown level has no subElements property. Under Json.NET's default
    /// MissingMemberHandling.Ignore, any further nesting in the JSON is dropped without an error.
    /// </summary>
    public class SubElement3InitializeSeats
    {
        public string label { get; set; }
        public Price6InitializeSeats price { get; set; }
        public PricePerUnit2InitializeSeats pricePerUnit { get; set; }
    }

    public class PricePerUnit2InitializeSeats
    {
        /// <summary>
        /// Every price in this file uses the same two-level list of Alternative entries, so a
        /// reader walks both lists to reach an amount and currency.
        /// </summary>
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class Price6InitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class BreakdownElementAssignment2InitializeSeats
    {
        /// <summary>
        /// passengerType and quantity say which kind of passenger a breakdown line applies to and
        /// how many of them. A JSON null for quantity makes Json.NET throw, because int cannot hold
        /// null.
        /// </summary>
        public string passengerType { get; set; }
        public int quantity { get; set; }
    }
    public class PricePerUnitInitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class Price5InitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class BreakdownElementAssignmentInitializeSeats
    {
        public TravelPart3InitializeSeats travelPart { get; set; }
    }

    public class TravelPart3InitializeSeats
    {
        /// <summary>
        /// The JSON key begins with "@", and the C# property is the verbatim identifier for the
        /// keyword ref. Without this attribute Json.NET would read and write the key "ref" instead.
        /// The value is an ordinary string, and Json.NET does not resolve it to an object.
        /// </summary>
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }
    public class Price4InitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class Alternative : BasePrice
    {
    }
    /// <summary>
    /// amount is a double, so decimal fractions are stored as binary approximations. Summing many
    /// amounts can drift by tiny fractions, for example 0.1 + 0.2 giving 0.30000000000000004.
    /// </summary>
    public class BasePrice
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }
    public class Price3InitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }
    public class DocumentPaymentDetailInitializeSeats
    {
        public Document2InitializeSeats document { get; set; }
        public List<string> endorsements { get; set; }
        public List<Payment2InitializeSeats> payments { get; set; }
        public TotalInitializeSeats total { get; set; }
    }
    public class TotalInitializeSeats
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    public class Payment2InitializeSeats
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price2InitializeSeats price { get; set; }
    }
    /// <summary>
    /// Has no properties, so under default settings only the presence of a price object survives
    /// deserialization, and any fields inside it are discarded.
    /// </summary>
    public class Price2InitializeSeats
    {
    }
    public class Document2InitializeSeats
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }
    public class PaymentInitializeSeats
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public PriceInitializeSeats price { get; set; }
    }
    public class PriceInitializeSeats
    {
    }
    public class TravelPartsAdditionalDetailInitializeSeats
    {
        public TravelPart2InitializeSeats travelPart { get; set; }
        public List<Passenger3InitializeSeats> passengers { get; set; }
        /// <summary>
        /// Elements of List&lt;object&gt; come out of Json.NET as JToken values such as JObject or
        /// JValue, not as typed classes, so callers must cast or query them.
        /// </summary>
        public List<object> eligibilities { get; set; }
        public EligibilitiesCodesInitializeSeats eligibilitiesCodes { get; set; }
    }
    public class EligibilitiesCodesInitializeSeats
    {
    }
    public class Passenger3InitializeSeats
    {
        public Passenger4InitializeSeats passenger { get; set; }
        /// <summary>
        /// Joins three things for one travel part: a passenger reference, the seat assigned to that
        /// passenger and the ticket number.
        /// </summary>
        public SeatInitInitializeSeats seat { get; set; }
        public string eticketNumber { get; set; }
    }
    public class SeatInitInitializeSeats
    {
        public string seatCode { get; set; }
        public string description { get; set; }
    }
    public class Passenger4InitializeSeats
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class TravelPart2InitializeSeats
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class DocumentInitializeSeats
    {
        [JsonProperty("@id")]
        public string id { get; set; }
        public DocumentDetailsInitializeSeats documentDetails { get; set; }
        public Passenger2InitializeSeats passenger { get; set; }
        public List<CouponInitializeSeats> coupons { get; set; }
    }
    public class CouponInitializeSeats
    {
        public int couponNumber { get; set; }
        public string couponStatus { get; set; }
        public TravelPartInitializeSeats travelPart { get; set; }
    }
    public class TravelPartInitializeSeats
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class Passenger2InitializeSeats
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class DocumentDetailsInitializeSeats
    {
        public string documentType { get; set; }
        public string documentNumber { get; set; }
        public List<AdditionalDetail> additionalDetails { get; set; }

        /// <summary>
        /// Starting with an empty list means a payload without additionalDetails still gives
        /// callers a list they can iterate. Json.NET's default ObjectCreationHandling.Auto adds
        /// JSON array items into this existing list, while an explicit JSON null replaces it with
        /// null.
        /// </summary>
        public DocumentDetailsInitializeSeats()
        {
            additionalDetails = new List<AdditionalDetail>();
        }
    }

    public class AdditionalDetail
    {
        public string refundIndicator { get; set; }
        public string groupCode { get; set; }
        public string subCode { get; set; }
        public string description { get; set; }
        public int quantity { get; set; }
    }

    public class PassengerInitializeSeats
    {
        [JsonProperty("@id")]
        public string id { get; set; }
        public int passengerIndex { get; set; }
        public PassengerDetailsInitializeSeats passengerDetails { get; set; }
        public PassengerInfoInitializeSeats passengerInfo { get; set; }
        public PreferencesInitializeSeats preferences { get; set; }
        public DocumentInfoInitializeSeats documentInfo { get; set; }
    }
    public class DocumentInfoInitializeSeats
    {
        public string issuingCountry { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string nationality { get; set; }
        /// <summary>
        /// Dates in this class stay as raw strings, so no format is checked on read. Any parsing or
        /// comparison is up to the caller.
        /// </summary>
        public string expirationDate { get; set; }
        public string countryOfBirth { get; set; }
        public string dateOfBirth { get; set; }
    }
    public class PreferencesInitializeSeats
    {
        public SpecialPreferencesInitializeSeats specialPreferences { get; set; }
        public List<FrequentFlyerInitializeSeats> frequentFlyer { get; set; }
    }

    public class SpecialPreferencesInitializeSeats
    {
        public string mealPreference { get; set; }
        public string seatPreference { get; set; }
        public List<object> specialRequests { get; set; }
    }
    public class PassengerInfoInitializeSeats
    {
        public string dateOfBirth { get; set; }
        public string gender { get; set; }
        public string redressNumber { get; set; }
        public string type { get; set; }
        public List<object> emails { get; set; }
        public List<PhoneInitializeSeats> phones { get; set; }
        public AddressInitializeSeats address { get; set; }
    }
    /// <summary>
    /// The attributes below do nothing during JSON deserialization. They are enforced only when
    /// something like Validator.TryValidateObject or MVC model validation runs. Both attribute
    /// types accept null, and RegularExpression also accepts an empty string.
    /// </summary>
    public class AddressInitializeSeats
    {
        /// <summary>
        /// Allows only ASCII letters, digits, hyphens and whitespace, up to 30 characters, so "12
        /// Main St." fails because of the period.
        /// </summary>
        [RegularExpression(@"^[0-9a-zA-Z\-\s]*$")]
        [StringLength(30, MinimumLength = 0)]
        public string street1 { get; set; }
        [RegularExpression(@"^[0-9a-zA-Z\-\s]*$")]
        [StringLength(30, MinimumLength = 0)]
        public string street2 { get; set; }
        /// <summary>
        /// Unlike the street fields, no whitespace is allowed. "AB12-3CD" (8 characters) passes,
        /// while "AB12 3CD" fails the pattern.
        /// </summary>
        [RegularExpression(@"^[0-9A-Za-z\-]*$")]
        [StringLength(10, MinimumLength = 0)]
        public string postcode { get; set; }
        [RegularExpression(@"^[0-9A-Za-z\-]*$")]
        [StringLength(30, MinimumLength = 0)]
        public string state { get; set; }
        /// <summary>
        /// An empty string matches the pattern but fails MinimumLength 2, so city must be null or 2
        /// to 30 letters, spaces or hyphens.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z\-\s]*$")]
        [StringLength(30, MinimumLength = 2)]
        public string city { get; set; }
        /// <summary>
        /// \p{L} accepts letters from any script, not just ASCII, and the length cap is 4
        /// characters.
        /// </summary>
        [RegularExpression(@"^[\p{L}0-9\-_\s']*$")]
        [StringLength(4, MinimumLength = 0)]
        public string country { get; set; }
        public string addressType { get; set; }
    }
    public class PassengerDetailsInitializeSeats
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleName { get; set; }
        public string prefix { get; set; }
        public string suffix { get; set; }
        public string maidenName { get; set; }
    }
    public class ItineraryInitializeSeats
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public List<ItineraryPartInitializeSeats> itineraryParts { get; set; }
    }

    public class ItineraryPartInitializeSeats
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public List<SegmentInitializeSeats> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<object> connectionInformations { get; set; }
        public string bookingClass { get; set; }
        public string brandId { get; set; }
    }
    public class SegmentInitializeSeats
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public SegmentOfferInformationInitializeSeats segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public FlightInitializeSeats flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        /// <summary>
        /// departure and arrival are kept as strings, unlike the DateTime times on
        /// SegmentKeyInitializeSeats and StopAirport, so they are never parsed here.
        /// </summary>
        public string departure { get; set; }
        public string arrival { get; set; }
        public SegmentStatusCodeInitializeSeats segmentStatusCode { get; set; }
        public string bookingClass { get; set; }
        /// <summary>
        /// Numeric and bool fields take 0 or false when the key is missing, so a missing value
        /// cannot be told apart from a real zero.
        /// </summary>
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
        public bool isFlatFreeUpgraded { get; set; }
    }
    public class SegmentStatusCodeInitializeSeats
    {
        public string code { get; set; }
        public string segmentStatus { get; set; }
    }
    public class FlightInitializeSeats
    {
        public int flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string operatingAirlineCode { get; set; }
        public List<StopAirport> stopAirports { get; set; }
        public string departureTerminal { get; set; }
        public string arrivalTerminal { get; set; }
    }
    public class SegmentOfferInformationInitializeSeats
    {
        public int flightsMiles { get; set; }
        public bool awardFare { get; set; }
    }
    public class FrequentFlyerInitializeSeats
    {
        public string airline { get; set; }
        public string marketingCarrier { get; set; }
        public string number { get; set; }
        public string tierLevel { get; set; }
        public string tierNumber { get; set; }
    }

    /// <summary>
    /// Validation here follows the same rules as AddressInitializeSeats. issueDate carries no
    /// attributes and is not checked at all.
    /// </summary>
    public class VisaInfoInitializeSeats
    {
        [RegularExpression(@"^[a-zA-Z\-\s]*$")]
        [StringLength(30, MinimumLength = 2)]
        public string issuingCountry { get; set; }
        [RegularExpression(@"^[a-zA-Z\-\s]*$")]
        [StringLength(30, MinimumLength = 2)]
        public string countryOfBirth { get; set; }
        public string issueDate { get; set; }
        /// <summary>
        /// The pattern uses + rather than *, yet RegularExpressionAttribute still accepts an empty
        /// string. Spaces and hyphens are rejected, so "A12 345" fails.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        [StringLength(15, MinimumLength = 0)]
        public string documentNumber { get; set; }
        /// <summary>
        /// MinimumLength 5 rejects short names: "Rome" (4 characters) fails, while "Milan" passes.
        /// </summary>
        [RegularExpression(@"^[0-9A-Za-z\-\s]*$")]
        [StringLength(60, MinimumLength = 5)]
        public string issuePlace { get; set; }
    }
    /// <summary>
    /// One intermediate stop on a flight, with its own arrival and departure times. elapsedTime and
    /// duration are ints and default to 0 when absent.
    /// </summary>
    public class StopAirport
    {
        public string airport { get; set; }
        public string airportName { get; set; }
        public DateTime arrival { get; set; }
        public DateTime departure { get; set; }
        public int elapsedTime { get; set; }
        public int duration { get; set; }
    }
}
