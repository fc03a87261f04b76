/*
 * Models the purchase call and its reply. A PurchaseRequest bundles PaymentRequest entries with
 * billing, fraud-screening, hold-option, member-profile and corporate-booking data. Each
 * PaymentRequest can carry card fields, an installment choice, third-party results, redirect URLs
 * and afop client details. The PurchaseResponse returns messages, advisories, an optional
 * RedirectInfo and the resulting Pnr with its itinerary, passengers, documents, payments and a
 * nested price breakdown. Several members map to JSON keys that begin with '@' through
 * Newtonsoft.Json attributes, and most list properties start empty rather than null.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class PurchaseRequest
    {
        /// <summary>
        /// A new request therefore has an empty payment list and a non-null MemberProfile. Callers
        /// add PaymentRequest entries to payment and fill the profile's fields directly.
        /// </summary>
        public PurchaseRequest()
        {
            payment = new List<PaymentRequest>();
            MemberProfile = new RiskifiedMemberProfileDetailRequest();
        }
        public bool paymentRequired { get; set; }
        public List<PaymentRequest> payment { get; set; }
        public BillingData billingData { get; set; }
        /// <summary>
        /// languageForBooking, remarksAndSSRs, profileInput and queuePlacementData are typed
        /// object. Any assigned value is serialized as it stands, and on reading Newtonsoft leaves
        /// a raw JToken rather than a typed model.
        /// </summary>
        public object languageForBooking { get; set; }
        public FraudNetData fraudNetData { get; set; }
        public object remarksAndSSRs { get; set; }
        public string PromoCode { get; set; }
        public object profileInput { get; set; }
        public object queuePlacementData { get; set; }
        public string holdOptionId { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        /// <summary>
        /// The TelveRia payer's billing details, sent with the purchase.
        /// </summary>
        public AfopClientDetail afopClientDetail { get; set; }

        //Adding Corporate Booking properties
        public string TinNumber { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public bool IsVoucherRequired { get; set; }
        public bool IsAutomatedCheckInRequired { get; set; }
        public string Remark { get; set; }
        public bool IsNotificationOn { get; set; }
        public string Language { get; set; }
        public string DepartureDate { get; set; }
        public AppPlatform Platform { get; set; }
        public string DeviceId { get; set; }
        public bool IsUrbanAirShip { get; set; }
        /// <summary>
        /// PurchaseType and Platform are enums, so when they are not set they hold the enum's zero
        /// value.
        /// </summary>
        public PurchaseType PurchaseType { get; set; }
        public bool IsConsentOn { get; set; }
        public bool PayInEthiopianBirr { get; set; }
        public RiskifiedMemberProfileDetailRequest MemberProfile { get; set; }
        public string RiskifiedOrderId { get; set; }
        public string CountryCode { get; set; }
    }

    public class PaymentRequest
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public AmountRequest amount { get; set; }
        /// <summary>
        /// The card fields number, cvc, holderName, expirationDate and cardCode are plain strings
        /// with no format checks here. pin is typed object and is serialized unchanged.
        /// </summary>
        public string number { get; set; }
        public string cvc { get; set; }
        public object pin { get; set; }
        public string holderName { get; set; }
        public string expirationDate { get; set; }
        public string cardCode { get; set; }
        /// <summary>
        /// installment, received3rdPartyData, redirectData and redirectUrlData stay null unless
        /// set, so they serialize as null unless the serializer is configured to ignore nulls.
        /// </summary>
        public Installment installment { get; set; }
        public Received3rdPartyData received3rdPartyData { get; set; }
        public object selectedDCCOffer { get; set; }
        public RedirectData redirectData { get; set; }
        /// <summary>
        /// This redirectUrlData is separate from the one inside redirectData, and nothing here
        /// copies one into the other.
        /// </summary>
        public RedirectUrlData redirectUrlData { get; set; }
        public AfopClientDetail afopClientDetail { get; set; }
        public string fopCode { get; set; }
        public string fopSubcode { get; set; }
        public string cancelURL { get; set; }
        public string successURL { get; set; }
        public string payerId { get; set; }
        public string token { get; set; }
        public string status { get; set; }
        public string paymentCode { get; set; }
    }

    /// <summary>
    /// Billing address and contact data; PhonePurchase splits the phone into type, country code,
    /// area code and number.
    /// </summary>
    public class BillingData
    {
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string city { get; set; }
        public string province { get; set; }
        public string zipCode { get; set; }
        public string country { get; set; }
        public PhonePurchase phone { get; set; }
        public string email { get; set; }
    }

    public class AmountRequest : BasePrice { }

    public class PhonePurchase
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
    }

    /// <summary>
    /// Holds one URL per redirect outcome. Only the property names tell pending, approved,
    /// declined, error and cancel apart, and any of them may be null.
    /// </summary>
    public class RedirectUrlData
    {
        public string defaultURL { get; set; }
        public string pendingURL { get; set; }
        public string approvedURL { get; set; }
        public string declinedURL { get; set; }
        public string errorURL { get; set; }
        public string cancelURL { get; set; }
    }

    /// <summary>
    /// paRes, verificationResult and transactionId are typed object, so they accept any JSON shape.
    /// </summary>
    public class RedirectData
    {
        public RedirectUrlData redirectUrlData { get; set; }
        public object paRes { get; set; }
        public object verificationResult { get; set; }
        public object transactionId { get; set; }
        public BrowserDetails browserDetails { get; set; }
    }

    /// <summary>
    /// The screen sizes, colour depth, time-zone offset and challenge window size are ints, and the
    /// two capability fields are bools. When unset they read 0 and false rather than null.
    /// </summary>
    public class BrowserDetails
    {
        public bool browserJavaEnabled { get; set; }
        public bool browserJavascriptEnabled { get; set; }
        public int browserScreenColorDepth { get; set; }
        public int browserScreenHeight { get; set; }
        public int browserScreenWidth { get; set; }
        public int browserTimeZoneOffset { get; set; }
        public int challengeWindowSize { get; set; }
        public string browserLanguageCode { get; set; }
    }

    public class Received3rdPartyData
    {
        public string resultCode { get; set; }
        public string paymentRef { get; set; }
        public string responseCode { get; set; }
        public string supplierId { get; set; }
        public string merchantId { get; set; }
        public string mac { get; set; }
    }

    /// <summary>
    /// Payer details that can sit on the whole PurchaseRequest and, separately, on each
    /// PaymentRequest; nothing here copies one to the other. birthDate is a string, so its format
    /// is whatever the caller supplies.
    /// </summary>
    public class AfopClientDetail
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string birthDate { get; set; }
        public string gender { get; set; }
        public string email { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string postcode { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public object issuer { get; set; }
        public string district { get; set; }
        public string homeAddress { get; set; }
        public AfopClients afopClients { get; set; }
    }

    /// <summary>
    /// phoneNumber has no constructor default, so it stays null until set.
    /// </summary>
    public class AfopClients
    {
        public List<string> phoneNumber { get; set; }
    }

    /// <summary>
    /// months is a string, not a number, so it is sent exactly as given.
    /// </summary>
    public class Installment
    {
        public string installmentId { get; set; }
        public string bankName { get; set; }
        public string months { get; set; }
    }

    /// <summary>
    /// httpHeaders is a string array with no default and stays null until set. timestamp is also a
    /// string rather than a DateTime.
    /// </summary>
    public class FraudNetData
    {
        public string[] httpHeaders { get; set; }
        public string deviceFingerPrintId { get; set; }
        public string timestamp { get; set; }
        public string ipAddress { get; set; }
    }

    /// <summary>
    /// messages and advisories start empty, while pnr and redirectInfo stay null unless the reply
    /// includes them.
    /// </summary>
    public class PurchaseResponse : OperationResult
    {
        public PurchaseResponse()
        {
            advisories = new List<Advisory>();
            messages = new List<Message>();
        }
        public List<Message> messages { get; set; }
        public Pnr pnr { get; set; }
        public List<Advisory> advisories { get; set; }
        public RedirectInfo redirectInfo { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        /// <summary>
        /// timeStamp is a non-nullable DateTime, so when the JSON lacks it the value is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime timeStamp { get; set; }
        public String message { get; set; }
        public string RiskifiedOrderId { get; set; }
    }

    public class RedirectInfo
    {
        [JsonProperty("@type")]
        public string type { get; set; }
        public string transactionId { get; set; }
        public string payerAuthenticationRequestForm { get; set; }
        public string verificationResult { get; set; }
        public string redirectUrl { get; set; }
        public string flowStatus { get; set; }
    }

    /// <summary>
    /// The constructor creates all seven list members, so a reply missing any of them still yields
    /// empty lists. itinerary, priceBreakdown, contact, pseudoCity, fraudCheckResult and
    /// timeToTicket stay null when absent, and IsTicketed and iropAffected default to false.
    /// </summary>
    public class Pnr
    {
        public Pnr()
        {
            specialServiceRequests = new List<SpecialServiceRequestInitializeSeats>();
            remarks = new List<object>();
            documentPaymentDetails = new List<DocumentPaymentDetailInitializeSeats>();
            payments = new List<PaymentPurchace>();
            travelPartsAdditionalDetails = new List<TravelPartsAdditionalDetail>();
            documents = new List<DocumentInitializeSeats>();
            passengers = new List<Passenger>();
        }
        public bool IsTicketed { get; set; }
        public string reloc { get; set; }
        public bool iropAffected { get; set; }
        public ItineraryPurchase itinerary { get; set; }
        public List<Passenger> passengers { get; set; }
        public List<DocumentInitializeSeats> documents { get; set; }
        public List<TravelPartsAdditionalDetail> travelPartsAdditionalDetails { get; set; }
        public List<PaymentPurchace> payments { get; set; }
        public List<DocumentPaymentDetailInitializeSeats> documentPaymentDetails { get; set; }
        public PriceBreakdown priceBreakdown { get; set; }
        public Contact contact { get; set; }
        public List<object> remarks { get; set; }
        public List<SpecialServiceRequestInitializeSeats> specialServiceRequests { get; set; }
        public PseudoCity pseudoCity { get; set; }
        public FraudCheckResult fraudCheckResult { get; set; }
        public TimeToTicket timeToTicket { get; set; }
    }

    public class ItineraryPurchase
    {
        public ItineraryPurchase()
        {
            itineraryParts = new List<ItineraryPartResponse>();
        }
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public List<ItineraryPartResponse> itineraryParts { get; set; }
    }
    public class Passenger3
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }

    public class SeatPurchace
    {
        public string seatCode { get; set; }
    }

    public class Passenger2
    {
        public Passenger3 passenger { get; set; }
        public SeatPurchace seat { get; set; }
        public string eticketNumber { get; set; }
    }
    public class EligibilitiesCodes
    {

    }
    /// <summary>
    /// passengers and eligibilities start empty, and eligibilities holds untyped objects.
    /// EligibilitiesCodes declares no members, so Newtonsoft keeps none of that JSON object's
    /// contents.
    /// </summary>
    public class TravelPartsAdditionalDetail
    {
        public TravelPartsAdditionalDetail()
        {
            passengers = new List<Passenger2>();
            eligibilities = new List<object>();
        }
        public TravelPart travelPart { get; set; }
        public List<Passenger2> passengers { get; set; }
        public List<object> eligibilities { get; set; }
        public EligibilitiesCodes eligibilitiesCodes { get; set; }
    }

    public class PaymentPurchace
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price price { get; set; }
    }

    public class BreakdownElementAssignment2
    {
        public string passengerType { get; set; }
        public int quantity { get; set; }
    }

    public class SubElement3
    {
        public string label { get; set; }
        public Price price { get; set; }
        public PricePerUnit pricePerUnit { get; set; }
    }

    public class SubElement2
    {
        public SubElement2()
        {
            subElements = new List<SubElement3>();
        }
        public string label { get; set; }
        public Price price { get; set; }
        public PricePerUnit pricePerUnit { get; set; }
        /// <summary>
        /// Nothing here computes price from pricePerUnit and the assignment's quantity; both are
        /// taken as sent.
        /// </summary>
        public BreakdownElementAssignment2 breakdownElementAssignment { get; set; }
        public List<SubElement3> subElements { get; set; }
    }

    public class SubElement
    {
        public SubElement()
        {
            subElements = new List<SubElement2>();
        }
        public string label { get; set; }
        public Price price { get; set; }
        public BreakdownElementAssignment breakdownElementAssignment { get; set; }
        public List<SubElement2> subElements { get; set; }
    }

    /// <summary>
    /// Root of a price tree: PriceBreakdown holds SubElement entries, each SubElement holds
    /// SubElement2 entries, and each SubElement2 holds SubElement3 leaves. Every level except the
    /// leaf creates its child list, so a walk through the tree meets empty lists rather than nulls
    /// unless the JSON sends null.
    /// </summary>
    public class PriceBreakdown
    {
        public PriceBreakdown()
        {
            subElements = new List<SubElement>();
        }
        public string label { get; set; }
        public Price price { get; set; }
        public List<SubElement> subElements { get; set; }
    }

    public class Address2
    {
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string postcode { get; set; }
        public string state { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string addressType { get; set; }
    }

    public class PseudoCity
    {
        public string pseudoCityCode { get; set; }
        public string stationId { get; set; }
    }

    /// <summary>
    /// fraudCheckStatus is an enum, so an absent value reads as its zero member.
    /// </summary>
    public class FraudCheckResult
    {
        public FraudCheckStatus fraudCheckStatus { get; set; }
        public bool shouldPresentCard { get; set; }
    }

}
