/*
 * Defines a plain data model for a passenger check-in payload. A Passengers root holds passenger
 * records, emergency contacts and shared contact details. Each Passenger fans out into tickets,
 * documents, loyalty accounts, segments, flights, boarding passes, baggage and paid extras. The
 * types have no behaviour beyond parameterless constructors, which mostly create empty lists and
 * nested objects so a fresh graph can be filled in without null checks. Cross-links are kept as
 * string fields ending in Ref or Refs, which nothing here resolves or validates, and amounts,
 * quantities and dates are strings that callers must parse before doing arithmetic or comparisons.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade {
    /// <summary>
    /// Root of the graph. The constructor creates both lists empty and a ContactDetails whose own
    /// three lists are empty, so a new instance reports zero passengers instead of throwing on a
    /// null list. The setters can still replace any of these with null.
    /// </summary>
    public class Passengers {
        public List<Passenger> Passenger { get; set; }
        public List<EmergencyContact> EmergencyContact { get; set; }
        public ContactDetails ContactDetails { get; set; }

        public Passengers() {
            Passenger = new List<Passenger>();
            EmergencyContact = new List<EmergencyContact>();
            ContactDetails = new ContactDetails();
        }
    }
    /// <summary>
    /// Groups emails, phones and postal addresses as three independent lists, and nothing ties an
    /// entry in one list to an entry in another. The same type is used at the Passengers root and
    /// on each Passenger, as separate instances.
    /// </summary>
    public class ContactDetails {
        public List<ContactDetailsEmail> Email { get; set; }
        public List<ContactDetailsPhone> Phone { get; set; }
        public List<Address> Address { get; set; }

        public ContactDetails() {
            Email = new List<ContactDetailsEmail>();
            Phone = new List<ContactDetailsPhone>();
            Address = new List<Address>();
        }
    }
    /// <summary>
    /// Carries both CompanyName and a PersonName. The constructor creates the PersonName with every
    /// part null, so reading Address.PersonName.First on a fresh address yields null instead of
    /// throwing.
    /// </summary>
    public class Address {
        public string Id { get; set; }
        public string Type { get; set; }
        public string CompanyName { get; set; }
        public PersonName PersonName { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }

        public Address() {
            PersonName = new PersonName();
        }
    }
    /// <summary>
    /// The name parts are kept beside Raw, and nothing here derives Raw from the parts or the
    /// reverse. Code that reads both must set both itself. With no constructor, every part starts
    /// null.
    /// </summary>
    public class PersonName {
        public string Prefix { get; set; }
        public string First { get; set; }
        public string Middle { get; set; }
        public string Last { get; set; }
        public string Suffix { get; set; }
        public string Raw { get; set; }
    }
    public class ContactDetailsEmail {
        public string Id { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
    /// <summary>
    /// Every part of the number is a string, which keeps leading zeros that a numeric type would
    /// drop; an area code of "020" stays "020" instead of becoming 20.
    /// </summary>
    public class ContactDetailsPhone {
        public string Type { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public string Number { get; set; }
        public string Extension { get; set; }
    }
    /// <summary>
    /// ContactDetails here is a single string, not the ContactDetails class used elsewhere, so this
    /// contact's data is unstructured text. It cannot be moved into the structured Email or Phone
    /// lists without parsing.
    /// </summary>
    public class EmergencyContact {
        public string Id { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public string ContactDetails { get; set; }
        public string Relationship { get; set; }
    }
    /// <summary>
    /// Central per-passenger record. The constructor fills every nested object and list except
    /// Ticket, which stays null until assigned, so code walking a new Passenger can enumerate its
    /// other lists directly but must check Ticket first. DateOfBirth and Gender are free strings
    /// with no format enforced here.
    /// </summary>
    public class Passenger {
        public string Id { get; set; }
        public string RecordLocator { get; set; }
        public string NameNumber { get; set; }
        public string SyntheticIdentifier { get; set; }
        public PersonName PersonName { get; set; }
        public TypeClass Type { get; set; }
        public string RequestedType { get; set; }
        public string DateOfBirth { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// A plain string link; nothing in this model turns it into an object reference.
        /// </summary>
        public string PassengerRef { get; set; }


        public ContactDetails ContactDetails { get; set; }
        public List<EmergencyContact> EmergencyContact { get; set; }
        public IropContact IropContact { get; set; }
        public List<LoyaltyAccount> LoyaltyAccount { get; set; }
        public List<PassengerDocument> PassengerDocument { get; set; }
        public List<Ticket> Ticket { get; set; }
        public List<AirExtraDocument> AirExtraDocument { get; set; }
        /// <summary>
        /// Segments and itinerary parts sit inside holder objects that each own one list, so a
        /// segment is reached as PassengerSegments.PassengerSegment[i], not directly.
        /// </summary>
        public PassengerSegments PassengerSegments { get; set; }
        public PassengerItineraryParts PassengerItineraryParts { get; set; }
        public Eligibilities Eligibilities { get; set; }
        public string WeightCategory { get; set; }
        public TransportationSecurity TransportationSecurity { get; set; }
        public List<CheckedBaggage> CheckedBaggage { get; set; }
        public List<AirExtraBundle> AirExtraBundle { get; set; }
        /// <summary>
        /// Extras appear in three separate lists: here on the passenger, on each
        /// PassengerItineraryPart and on each PassengerSegment. Adding an extra to one list does
        /// not add it to the others.
        /// </summary>
        public List<AirExtra> AirExtra { get; set; }
        public string FiscalCode { get; set; }
        public TimaticVerificationResults TimaticVerificationResults { get; set; }

        public Passenger() {
            PersonName = new PersonName();
            Type = new TypeClass();
            ContactDetails = new ContactDetails();
            EmergencyContact = new List<EmergencyContact>();
            IropContact = new IropContact();
            LoyaltyAccount = new List<LoyaltyAccount>();
            PassengerDocument = new List<PassengerDocument>();
            AirExtraDocument = new List<AirExtraDocument>();
            PassengerSegments = new PassengerSegments();
            PassengerItineraryParts = new PassengerItineraryParts();
            Eligibilities = new Eligibilities();
            TransportationSecurity = new TransportationSecurity();
            CheckedBaggage = new List<CheckedBaggage>();
            AirExtraBundle = new List<AirExtraBundle>();
            AirExtra = new List<AirExtra>();
            TimaticVerificationResults = new TimaticVerificationResults();
        }
    }
    /// <summary>
    /// Quantity is a string, so a count such as "2" must be parsed before use. AirExtraBundleRef
    /// and the entries of PassengerSegmentRefs are plain strings that this model neither links nor
    /// checks. The constructor creates the nested objects and an empty ref list but leaves the id
    /// strings null.
    /// </summary>
    public class AirExtra {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Quantity { get; set; }
        public string AirExtraBundleRef { get; set; }
        public string SyntheticIdentifier { get; set; }
        public Ancillary Ancillary { get; set; }
        public MiscFee MiscFee { get; set; }
        public PaymentStatus PaymentStatus { get; set; }
        public SpecialServiceDescription SpecialServiceDescription { get; set; }
        public List<string> PassengerSegmentRefs { get; set; }
        public Mileage Weight { get; set; }


        public AirExtra() {
            Ancillary = new Ancillary();
            MiscFee = new MiscFee();
            PaymentStatus = new PaymentStatus();
            SpecialServiceDescription = new SpecialServiceDescription();
            PassengerSegmentRefs = new List<string>();
            Weight = new Mileage();
        }
    }
    /// <summary>
    /// All fields are strings and there is no constructor, so every field starts null.
    /// </summary>
    public class MiscFee {
        public string Id { get; set; }
        public string OfferName { get; set; }
        public string DealName { get; set; }
        public string SubCode { get; set; }
        public string Group { get; set; }
        public string ReasonForIssuance { get; set; }
    }
    /// <summary>
    /// Value and StatusCode are independent strings, and no code here keeps them consistent with
    /// each other.
    /// </summary>
    public class PaymentStatus {
        public string Value { get; set; }
        public string StatusCode { get; set; }
    }
    /// <summary>
    /// The constructor creates Properties, and that creates its Property list, so a new description
    /// has zero properties; the items themselves are never created here.
    /// </summary>
    public class SpecialServiceDescription {
        public string Code { get; set; }
        public string Text { get; set; }
        public Properties Properties { get; set; }

        public SpecialServiceDescription() {
            Properties = new Properties();
        }
    }
    public class Properties {
        public List<Property> Property { get; set; }

        public Properties() {
            Property = new List<Property>();
        }
    }
    /// <summary>
    /// ParentRef is one string and ChildRef is a list, so a bundle names at most one parent and any
    /// number of children. The child list starts empty and the parent starts null.
    /// </summary>
    public class AirExtraBundle {
        public string Id { get; set; }
        public string ParentRef { get; set; }
        public List<string> ChildRef { get; set; }

        public AirExtraBundle() {
            ChildRef = new List<string>();
        }
    }
    /// <summary>
    /// Both the document and each coupon carry their own PriceBreakdown, and nothing here sums
    /// coupon prices into the document price. The constructor creates both ref lists and the coupon
    /// list empty.
    /// </summary>
    public class AirExtraDocument {
        public string Id { get; set; }
        public string Number { get; set; }
        public string Type { get; set; }
        public string IssueDate { get; set; }
        public List<string> AirExtraRefs { get; set; }
        public List<AirExtraDocumentCoupon> AirExtraDocumentCoupon { get; set; }
        public PriceBreakdown PriceBreakdown { get; set; }
        public List<string> PaymentRefs { get; set; }

        public AirExtraDocument() {
            AirExtraRefs = new List<string>();
            AirExtraDocumentCoupon = new List<AirExtraDocumentCoupon>();
            PriceBreakdown = new PriceBreakdown();
            PaymentRefs = new List<string>();
        }
    }
    public class AirExtraDocumentCoupon {
        public string Number { get; set; }
        public string PassengerSegmentRef { get; set; }
        public PriceBreakdown PriceBreakdown { get; set; }

        public AirExtraDocumentCoupon() {
            PriceBreakdown = new PriceBreakdown();
        }
    }
    /// <summary>
    /// Total and Base are single entries, while taxes, fees, surcharges, commissions, discounts and
    /// ticketing fees are lists. A new PriceBreakdown builds two Base objects of three Amounts
    /// each, so it holds six Amount instances with null Value and Currency and six empty lists.
    /// Nothing computes Total from the parts.
    /// </summary>
    public class PriceBreakdown {
        public Base Total { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public List<Base> Fee { get; set; }
        public List<Base> Surcharge { get; set; }
        public List<Base> Commission { get; set; }
        public List<Base> Discount { get; set; }
        public List<TicketingFee> TicketingFee { get; set; }

        public PriceBreakdown() {
            Tax = new List<Base>();
            Fee = new List<Base>();
            Surcharge = new List<Base>();
            Commission = new List<Base>();
            Discount = new List<Base>();
            TicketingFee = new List<TicketingFee>();
            Total = new Base();
            Base = new Base();
        }
    }
    /// <summary>
    /// Shared shape for totals, taxes, fees and discounts. Override defaults to false. Points is a
    /// string kept apart from the three Amount fields, and the constructor creates each of those
    /// Amounts empty.
    /// </summary>
    public class Base {
        public string Code { get; set; }
        public bool Override { get; set; }
        public Amount ReferenceAmount { get; set; }
        public Amount Amount { get; set; }
        public Amount EquivAmount { get; set; }
        public string Points { get; set; }
        public string TaxType { get; set; }

        public Base() {
            ReferenceAmount = new Amount();
            Amount = new Amount();
            EquivAmount = new Amount();
        }
    }
    /// <summary>
    /// Value is a string, so an amount such as "12.50" must be parsed before arithmetic, and the
    /// parse depends on the decimal separator the culture expects. Currency is a separate string,
    /// and nothing here checks that amounts being combined share it.
    /// </summary>
    public class Amount {
        public string Value { get; set; }
        public string Currency { get; set; }
    }
    /// <summary>
    /// Holds its own ReferenceAmount and Amount pair instead of a Base, plus a Waived record. On a
    /// new fee Waived.Value reads false, which cannot be told apart from an explicit false.
    /// </summary>
    public class TicketingFee {
        public string SubCode { get; set; }
        public bool Other { get; set; }
        public string Type { get; set; }
        public string CommercialName { get; set; }
        public Amount ReferenceAmount { get; set; }
        public Amount Amount { get; set; }
        public string Points { get; set; }
        public Waived Waived { get; set; }

        public TicketingFee() {
            ReferenceAmount = new Amount();
            Amount = new Amount();
            Waived = new Waived();
        }
    }
    public class Waived {
        public bool Value { get; set; }
        public string ReasonCode { get; set; }
    }


    /// <summary>
    /// The constructor creates the bag tag, weight, size and an empty ref list. Status and Airline
    /// start null.
    /// </summary>
    public class CheckedBaggage {
        public BagTag BagTag { get; set; }
        public string Status { get; set; }
        public string Airline { get; set; }
        public Mileage Weight { get; set; }
        public Mileage Size { get; set; }
        public List<string> AirExtraRefs { get; set; }

        public CheckedBaggage() {
            BagTag = new BagTag();
            Weight = new Mileage();
            Size = new Mileage();
            AirExtraRefs = new List<string>();
        }
    }
    /// <summary>
    /// BagTagNumber is a string here but a List&lt;long&gt; in BaggageCheckedInBaggage. Moving a
    /// tag between the two needs parsing one way and formatting the other, and a long keeps no
    /// leading zeros, so "0123" becomes 123.
    /// </summary>
    public class BagTag {
        public string BagTagNumber { get; set; }
        public string BagTagState { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
    }
    /// <summary>
    /// The constructor creates all three holders, and each holder creates its own empty list, so
    /// every list on a new IropContact can be enumerated at once.
    /// </summary>
    public class IropContact {
        public Phones Phones { get; set; }
        public Emails Emails { get; set; }
        public Refusals Refusals { get; set; }

        public IropContact() {
            Phones = new Phones();
            Emails = new Emails();
            Refusals = new Refusals();
        }
    }
    public class Emails {
        public List<EmailsEmail> Email { get; set; }

        public Emails() {
            Email = new List<EmailsEmail>();
        }
    }

    /// <summary>
    /// SegmentRefs starts as an empty list, not null; the other fields start null.
    /// </summary>
    public class EmailsEmail {
        public string Id { get; set; }
        public string SyntheticIdentifier { get; set; }
        public List<string> SegmentRefs { get; set; }
        public string Address { get; set; }
        public string LanguageCode { get; set; }

        public EmailsEmail() {
            SegmentRefs = new List<string>();
        }
    }
    /// <summary>
    /// The Phone list holds RefusalElement items, the same type that Refusals.Refusal holds. A
    /// phone entry and a refusal therefore share Id, SyntheticIdentifier, SegmentRefs, Number and
    /// Reason, and which fields carry data depends on the list an item sits in.
    /// </summary>
    public class Phones {
        public List<RefusalElement> Phone { get; set; }

        public Phones() {
            Phone = new List<RefusalElement>();
        }
    }

    public class RefusalElement {
        public string Id { get; set; }
        public string SyntheticIdentifier { get; set; }
        public List<string> SegmentRefs { get; set; }
        public string Number { get; set; }
        public string Reason { get; set; }

        public RefusalElement() {
            SegmentRefs = new List<string>();
        }
    }

    public class Refusals {
        public List<RefusalElement> Refusal { get; set; }

        public Refusals() {
            Refusal = new List<RefusalElement>();
        }
    }
    /// <summary>
    /// Used as a list on Passenger and as a single object on PassengerSegment and BoardingPassRS.
    /// Each is a separate instance, so updating one does not update the others. Points is a string
    /// while Mileage is a nested object, and both dates are unformatted strings.
    /// </summary>
    public class LoyaltyAccount {
        public string Id { get; set; }
        public string MemberAirline { get; set; }
        public string MemberId { get; set; }
        public Mileage Mileage { get; set; }
        public string Points { get; set; }
        public LoyaltyTierLevel LoyaltyTierLevel { get; set; }
        public string MembershipStartDate { get; set; }
        public string LatestAwardDate { get; set; }

        public LoyaltyAccount() {
            Mileage = new Mileage();
            LoyaltyTierLevel = new LoyaltyTierLevel();
        }
    }
    /// <summary>
    /// Number is a string, so ordering tiers numerically requires parsing it first.
    /// </summary>
    public class LoyaltyTierLevel {
        public string Name { get; set; }
        public string Number { get; set; }
        public string Tag { get; set; }
    }
    /// <summary>
    /// Wraps the document together with how it was entered. MultinameHolder defaults to false.
    /// </summary>
    public class PassengerDocument {
        public PassengerDocumentDocument Document { get; set; }
        public string InputMethod { get; set; }
        public bool MultinameHolder { get; set; }
        public string HolderType { get; set; }

        public PassengerDocument() {
            Document = new PassengerDocumentDocument();
        }
    }
    /// <summary>
    /// Has its own PersonName, DateOfBirth and Gender, separate from those on Passenger, so the two
    /// can differ. Issue and expiry dates are strings with no format enforced here.
    /// </summary>
    public class PassengerDocumentDocument {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Number { get; set; }
        public PersonName PersonName { get; set; }
        public string Nationality { get; set; }
        public string CountryOfBirth { get; set; }
        public string PlaceOfBirth { get; set; }
        public string DateOfBirth { get; set; }
        public string IssuingCountry { get; set; }
        public string ApplicableCountry { get; set; }
        public string IssuingPlace { get; set; }
        public string IssueDate { get; set; }
        public string ExpiryDate { get; set; }
        public string Gender { get; set; }

        public PassengerDocumentDocument() {
            PersonName = new PersonName();
        }

    }
    /// <summary>
    /// Holder whose constructor creates the part list empty.
    /// </summary>
    public class PassengerItineraryParts {
        public List<PassengerItineraryPart> PassengerItineraryPart { get; set; }

        public PassengerItineraryParts() {
            PassengerItineraryPart = new List<PassengerItineraryPart>();
        }
    }

    /// <summary>
    /// Each part carries its own AirExtra list, created empty and independent of the
    /// passenger-level list.
    /// </summary>
    public class PassengerItineraryPart {
        public string Id { get; set; }
        public string ItineraryPartRef { get; set; }
        public List<AirExtra> AirExtra { get; set; }

        public PassengerItineraryPart() {
            AirExtra = new List<AirExtra>();
        }
    }

    /// <summary>
    /// Holder whose constructor creates the segment list empty.
    /// </summary>
    public class PassengerSegments {
        public List<PassengerSegment> PassengerSegment { get; set; }

        public PassengerSegments() {
            PassengerSegment = new List<PassengerSegment>();
        }
    }

    /// <summary>
    /// The constructor creates every nested object and list, including a LoyaltyAccount and an
    /// Eligibilities instance distinct from those on the Passenger. Its string fields start null.
    /// </summary>
    public class PassengerSegment {
        public string Id { get; set; }
        public string SegmentRef { get; set; }
        public string RevenueType { get; set; }
        public List<string> SpecialServiceCodes { get; set; }
        public TicketNumber TicketNumber { get; set; }
        public string FareInfoRef { get; set; }
        public List<PassengerFlight> PassengerFlight { get; set; }
        public LoyaltyAccount LoyaltyAccount { get; set; }
        public List<AirExtra> AirExtra { get; set; }
        public NonRevenuePassengerInfo NonRevenuePassengerInfo { get; set; }
        public AdditionalTravelInformation AdditionalTravelInformation { get; set; }
        public Eligibilities Eligibilities { get; set; }

        public PassengerSegment() {
            SpecialServiceCodes = new List<string>();
            TicketNumber = new TicketNumber();
            PassengerFlight = new List<PassengerFlight>();
            LoyaltyAccount = new LoyaltyAccount();
            AirExtra = new List<AirExtra>();
            NonRevenuePassengerInfo = new NonRevenuePassengerInfo();
            AdditionalTravelInformation = new AdditionalTravelInformation();
            Eligibilities = new Eligibilities();
        }
    }
    /// <summary>
    /// The constructor creates only ResidencyDocumentType and VisaVerified. TimaticDocumentType,
    /// StayType and ReturnDate stay null until assigned, so readers must check them. Those three
    /// share the ReturnDate type, which is an Id and Value pair of strings.
    /// </summary>
    public class AdditionalTravelInformation {
        public ReturnDate TimaticDocumentType { get; set; }
        public ResidencyDocumentType ResidencyDocumentType { get; set; }
        public ReturnDate StayType { get; set; }
        public ReturnDate ReturnDate { get; set; }
        public VisaVerified VisaVerified { get; set; }

        public AdditionalTravelInformation() {
            ResidencyDocumentType = new ResidencyDocumentType();
            VisaVerified = new VisaVerified();
        }
    }
    public class ResidencyDocumentType {
        public string Id { get; set; }
        public string Value { get; set; }
        public string ResidencyCountry { get; set; }
    }
    public class ReturnDate {
        public string Id { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// Value defaults to false on a new instance, so a missing verification reads the same as a
    /// negative one.
    /// </summary>
    public class VisaVerified {
        public string Id { get; set; }
        public bool Value { get; set; }
    }

    /// <summary>
    /// All fields are strings and there is no constructor, so each starts null.
    /// </summary>
    public class NonRevenuePassengerInfo {
        public string PriorityCode { get; set; }
        public string SeniorityDate { get; set; }
        public string UpgradeCode { get; set; }
    }
    /// <summary>
    /// Seat and PreReservedSeat are separate PreReservedSeatClass instances, both created empty.
    /// CheckedIn defaults to false. The constructor does not create FlightRefs, so it is null on a
    /// new instance and must be assigned before items are added.
    /// </summary>
    public class PassengerFlight {
        public string Id { get; set; }
        public List<string> FlightRefs { get; set; }
        public string PriorityCode { get; set; }
        public PreReservedSeatClass Seat { get; set; }
        public PreReservedSeatClass PreReservedSeat { get; set; }
        public bool CheckedIn { get; set; }
        public BoardingPassRS BoardingPass { get; set; }
        public LoungeCard LoungeCard { get; set; }
        public Eligibilities Eligibilities { get; set; }

        public PassengerFlight() {
            Seat = new PreReservedSeatClass();
            BoardingPass = new BoardingPassRS();
            LoungeCard = new LoungeCard();
            Eligibilities = new Eligibilities();
            PreReservedSeat = new PreReservedSeatClass();
        }
    }
    /// <summary>
    /// The constructor creates every nested object, including its own TicketNumber, PersonName and
    /// LoyaltyAccount copies, which are separate from those on the passenger. The string fields and
    /// barCodeByteImage start null.
    /// </summary>
    public class BoardingPassRS {
        public string Source { get; set; }
        public bool PriorityVerificationCard { get; set; }
        public string RecordLocator { get; set; }
        public TicketNumber TicketNumber { get; set; }
        public string TicketCouponNumber { get; set; }
        public PersonName PersonName { get; set; }
        public LoyaltyAccount LoyaltyAccount { get; set; }
        public FlightDetail FlightDetail { get; set; }
        public FareInfo FareInfo { get; set; }
        public BoardingPassSeat Seat { get; set; }
        public BookingMethod Deck { get; set; }
        public string Group { get; set; }
        public string Zone { get; set; }
        public string StandbyPriority { get; set; }
        public string UpgradePriority { get; set; }
        public string CheckInSequenceNumber { get; set; }
        public string BarCode { get; set; }
        public FormattedBoardingPass FormattedBoardingPass { get; set; }
        public Baggage Baggage { get; set; }
        public Agent Agent { get; set; }
        public SupplementaryData SupplementaryData { get; set; }
        public string CabinText { get; set; }
        public byte[] barCodeByteImage { get; set; }

        public BoardingPassRS() {
            TicketNumber = new TicketNumber();
            PersonName = new PersonName();
            LoyaltyAccount = new LoyaltyAccount();
            FlightDetail = new FlightDetail();
            FareInfo = new FareInfo();
            Seat = new BoardingPassSeat();
            Deck = new BookingMethod();
            FormattedBoardingPass = new FormattedBoardingPass();
            Baggage = new Baggage();
            Agent = new Agent();
            SupplementaryData = new SupplementaryData();
        }
    }
    public class Agent {
        public string Sign { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
    /// <summary>
    /// The constructor creates the carry-on weight and the checked-bag record, and that record
    /// creates its own weight and empty tag list.
    /// </summary>
    public class Baggage {
        public Mileage CarryOnWeight { get; set; }
        public BaggageCheckedInBaggage CheckedInBaggage { get; set; }

        public Baggage() {
            CarryOnWeight = new Mileage();
            CheckedInBaggage = new BaggageCheckedInBaggage();
        }
    }
    /// <summary>
    /// Quantity is a string that is kept apart from the tag list, and nothing here keeps them in
    /// step; Quantity "2" alongside three tag numbers is not rejected.
    /// </summary>
    public class BaggageCheckedInBaggage {
        public string Quantity { get; set; }
        public Mileage TotalWeight { get; set; }
        public List<long> BagTagNumber { get; set; }

        public BaggageCheckedInBaggage() {
            TotalWeight = new Mileage();
            BagTagNumber = new List<long>();
        }
    }
    /// <summary>
    /// A flat set of display strings plus image bytes, with no constructor, so every field is null
    /// until it is set.
    /// </summary>
    public class DisplayData {
        public byte[] barCodeByteImage { get; set; }
        public string OperatingAirlineName { get; set; }
        public string MarketingAirlineName { get; set; }
        public string BoardingTime { get; set; }
        public string ScheduledDepartureDate { get; set; }
        public string ScheduledDepartureTime { get; set; }
        public string EstimatedDepartureDate { get; set; }
        public string EstimatedDepartureTime { get; set; }
        public string DepartureAirportName { get; set; }
        public string ScheduledArrivalTime { get; set; }
        public string EstimatedArrivalTime { get; set; }
        public string ArrivalAirportName { get; set; }
        public string CabinClassCode { get; set; }
        public string ThruAirportName { get; set; }
        public string WetleaseOperatedByText { get; set; }
        public string WetleaseAirlineName { get; set; }
        public string WetleaseAircraftTypeName { get; set; }
        public string CommuterOperatedByText { get; set; }
        public string CommuterAirlineName { get; set; }
        public string LoyaltyAccountTierName { get; set; }
        public string SkyPriorityText { get; set; }
        public string PriorityText { get; set; }
        public string PriorityAaccessText { get; set; }
        public string PriorityBoardingText { get; set; }
        public string TsaPreCheckText { get; set; }
        public string EdifactApiText { get; set; }
        public string CarryOnText { get; set; }
        public string FlightCouponText { get; set; }
        public string TicketTypeText { get; set; }
        public string DocumentTypeText { get; set; }
        public string SpecialService { get; set; }
        public string PingTipText { get; set; }
        public string SpeedText { get; set; }
        public string EvenMoreSpeedText { get; set; }
        public string BoardingPassOnlyText { get; set; }
        public string PlusInfantText { get; set; }
        public string ChildText { get; set; }
        public string ThruText { get; set; }
        public string PremiumText { get; set; }
        public string ExitText { get; set; }
        public string TboText { get; set; }
        public string CabinText { get; set; }
        public string AgentCityName { get; set; }
        public string Accommodation { get; set; }
        public string SpanishResidentText { get; set; }
        public string SpanishLargeFamilyText { get; set; }
    }
    /// <summary>
    /// Image and Document are ImageClass instances, and Pectab holds three more. A new instance
    /// therefore has five ImageClass objects, all with null fields.
    /// </summary>
    public class FormattedBoardingPass {
        public ImageClass Image { get; set; }
        public ImageClass Document { get; set; }
        public Pectab Pectab { get; set; }

        public FormattedBoardingPass() {
            Image = new ImageClass();
            Document = new ImageClass();
            Pectab = new Pectab();
        }
    }

    /// <summary>
    /// Value, ContentType and Name are independent strings; nothing here checks that they agree.
    /// </summary>
    public class ImageClass {
        public string Value { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
    }
    public class Pectab {
        public ImageClass Layout { get; set; }
        public ImageClass Template { get; set; }
        public ImageClass Data { get; set; }

        public Pectab() {
            Layout = new ImageClass();
            Template = new ImageClass();
            Data = new ImageClass();
        }
    }

    /// <summary>
    /// Value is kept beside Row and Column, and nothing here derives one from the other.
    /// </summary>
    public class BoardingPassSeat {
        public string Value { get; set; }
        public string Row { get; set; }
        public string Column { get; set; }
    }
    /// <summary>
    /// Every flag defaults to false and every string to null on a new instance.
    /// </summary>
    public class SupplementaryData {
        public bool Selectee { get; set; }
        public bool SkyPriority { get; set; }
        public string ThroughAirport { get; set; }
        public string ThroughCountry { get; set; }
        public string InfraeroElectronicStamp { get; set; }
        public string DhsStatus { get; set; }
        public string TboAirport { get; set; }
        public bool SpanishResident { get; set; }
        public bool SpanishLargeFamily { get; set; }
        public bool ExclusiveWaitingArea { get; set; }
        public bool LoungeAccess { get; set; }
    }

    /// <summary>
    /// Holds the full Number alongside its split parts, and nothing keeps them consistent, so a
    /// caller that sets only Number leaves the parts null.
    /// </summary>
    public class TicketNumber {
        public string Number { get; set; }
        public string AirlineAccountingCode { get; set; }
        public string SerialNumber { get; set; }
        public string CheckDigit { get; set; }
    }
    /// <summary>
    /// The chain LoungeCard, FormattedLoungeCard, Image plus Pectab gives a new card four
    /// ImageClass objects with null fields.
    /// </summary>
    public class LoungeCard {
        public FormattedLoungeCard FormattedLoungeCard { get; set; }

        public LoungeCard() {
            FormattedLoungeCard = new FormattedLoungeCard();
        }
    }
    public class FormattedLoungeCard {
        public ImageClass Image { get; set; }
        public Pectab Pectab { get; set; }

        public FormattedLoungeCard() {
            Image = new ImageClass();
            Pectab = new Pectab();
        }
    }
    /// <summary>
    /// Value, Type and AirExtraRef are plain strings with no constructor, so each starts null.
    /// </summary>
    public class PreReservedSeatClass {
        public string Value { get; set; }
        public string Type { get; set; }
        public string AirExtraRef { get; set; }
    }
    /// <summary>
    /// The constructor creates the number, coupon list, price breakdown, payment refs and discount
    /// details. Issued and Refundable default to false, and the dates are strings.
    /// </summary>
    public class Ticket {
        public string Id { get; set; }
        public TicketNumber TicketNumber { get; set; }
        public bool Issued { get; set; }
        public bool Refundable { get; set; }
        public string IssueDate { get; set; }
        public string ExpiryDate { get; set; }
        public string Endorsement { get; set; }
        public string TourCode { get; set; }
        public List<TicketCoupon> TicketCoupon { get; set; }
        public PriceBreakdown PriceBreakdown { get; set; }
        public List<string> PaymentRefs { get; set; }
        public DiscountDetails DiscountDetails { get; set; }

        public Ticket() {
            TicketNumber = new TicketNumber();
            TicketCoupon = new List<TicketCoupon>();
            PriceBreakdown = new PriceBreakdown();
            PaymentRefs = new List<string>();
            DiscountDetails = new DiscountDetails();
        }
    }
    /// <summary>
    /// Three independent lists, all created empty. Nothing here keeps them the same length or pairs
    /// entries by index.
    /// </summary>
    public class DiscountDetails {
        public List<string> DealName { get; set; }
        public List<string> OfferName { get; set; }
        public List<string> PromotionCode { get; set; }

        public DiscountDetails() {
            DealName = new List<string>();
            OfferName = new List<string>();
            PromotionCode = new List<string>();
        }
    }
    /// <summary>
    /// Status and CouponNumber are strings. The constructor creates BaggageDisclosure, so a new
    /// coupon never holds it as null.
    /// </summary>
    public class TicketCoupon {
        public string SegmentRef { get; set; }
        public string Status { get; set; }
        public string CouponNumber { get; set; }
        public BaggageDisclosure BaggageDisclosure { get; set; }
        public string FareBasisCode { get; set; }

        public TicketCoupon() {
            BaggageDisclosure = new BaggageDisclosure();
        }
    }
}
