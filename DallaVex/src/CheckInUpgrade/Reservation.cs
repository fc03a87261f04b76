/*
 * Model tree for a reservation: Reservation holds the itinerary, which splits into parts, then
 * segments, then per-leg flight details. Eligibility verdicts hang off the itinerary, each part
 * and each segment, and ancillary offers are described together with their rules. Nearly every
 * constructor creates its nested objects and lists, so a fresh tree can be walked or filled
 * without null checks; the one exception is noted on Segment. Most scalar data, including dates,
 * times and counts, is held as strings, so any arithmetic or comparison needs parsing first. Value
 * and Code pairs reuse the BookingMethod type throughout, and value and unit pairs reuse Mileage.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    //root
    public class Reservation
    {
        /// <summary>
        /// Creates all six nested objects, so callers can add Itinerary.ItineraryPart entries or
        /// read Passengers straight away. Scalar strings such as Id and RecordLocator stay null
        /// until assigned.
        /// </summary>
        public Reservation()
        {
            this.GroupReservationDetails = new GroupReservationDetails();
            this.Passengers = new Passengers();
            this.Itinerary = new Itinerary();
            this.Pricing = new Pricing();
            this.TravelOrganizer = new TravelOrganizer();
            this.BusinessLoyaltyAccount = new BusinessLoyaltyAccount();
        }

        public string Id { get; set; }
        public string RecordLocator { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
        public string TicketTimeLimit { get; set; }
        public string RevenueType { get; set; }
        /// <summary>
        /// Always present because the constructor creates it, so a booking that is not a group
        /// reads as an object whose fields are all null, not as a null reference.
        /// </summary>
        public GroupReservationDetails GroupReservationDetails { get; set; }
        public Passengers Passengers { get; set; }
        public Itinerary Itinerary { get; set; }
        public Pricing Pricing { get; set; }
        public TravelOrganizer TravelOrganizer { get; set; }
        public BusinessLoyaltyAccount BusinessLoyaltyAccount { get; set; }
        public string LanguagePreference { get; set; }
    }

    /// <summary>
    /// Wrapper around a list of ancillaries. The list starts empty, so an offer with no extras
    /// yields zero items rather than null.
    /// </summary>
    public class Ancillaries
    {
        public Ancillaries()
        {
            this.Ancillary = new List<Ancillary>();
        }

        public List<Ancillary> Ancillary { get; set; }
    }

    public class Ancillary
    {
        /// <summary>
        /// Creates every nested object and list, so a new Ancillary has empty Value/Code pairs, an
        /// empty rules object and empty lists rather than nulls.
        /// </summary>
        public Ancillary()
        {
            ReasonForIssuance = new BookingMethod();
            this.SpecialService = new SpecialService();
            this.ElectronicMiscDocType = new ElectronicMiscDocType();
            this.BookingMethod = new BookingMethod();
            Weight = new List<Mileage>();
            this.AncillaryRules = new AncillaryRules();
            ServiceType = new BookingMethod();
            BundledAncillaryRefs = new List<string>();
        }

        public string Id { get; set; }
        public string SubCode { get; set; }
        public string SsimCode { get; set; }
        public string Group { get; set; }
        /// <summary>
        /// ReasonForIssuance, BookingMethod and ServiceType all share the BookingMethod Value/Code
        /// type, so the type itself does not say which of the three roles an instance plays.
        /// </summary>
        public BookingMethod ReasonForIssuance { get; set; }
        public string CommercialName { get; set; }
        public string Airline { get; set; }
        public SpecialService SpecialService { get; set; }
        public string Vendor { get; set; }
        public ElectronicMiscDocType ElectronicMiscDocType { get; set; }
        public BookingMethod BookingMethod { get; set; }
        public bool DisplayOnly { get; set; }
        /// <summary>
        /// A list of value and unit pairs, so an ancillary can carry several weight figures; each
        /// entry pairs a string Value with a string Unit.
        /// </summary>
        public List<Mileage> Weight { get; set; }
        public string BagType { get; set; }
        public AncillaryRules AncillaryRules { get; set; }    
        /// <summary>
        /// Plain strings, not object links, so matching an entry to another ancillary needs a
        /// search by whatever key the string holds.
        /// </summary>
        public List<string> BundledAncillaryRefs { get; set; }
        public BookingMethod ServiceType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Address of the terms of this extra service.
        /// </summary>
        public string TermsAndConditions { get; set; }

    }

    public class AncillaryRules
    {
        /// <summary>
        /// Creates the refund and fee-method pairs, the eligibility and custom-rule objects and an
        /// empty free-of-charge list, so nested reads never meet null on a new instance.
        /// </summary>
        public AncillaryRules()
        {
            FormOfRefund = new BookingMethod();
            FeeApplicationMethod = new BookingMethod();
            FreeOfChargeRules = new List<string>();
            this.FreeAllowanceEligibility = new FreeAllowanceEligibility();
            this.CustomRules = new CustomRules();
        }
        public string TourCode { get; set; }
        /// <summary>
        /// The bool flags here default to false, so an unset rule reads as non-refundable,
        /// non-exchangeable, non-commissionable and so on.
        /// </summary>
        public bool Refundable { get; set; }
        public BookingMethod FormOfRefund { get; set; }
        public bool Exchangeable { get; set; }
        public bool Commissionable { get; set; }
        public bool Interlineable { get; set; }
        public BookingMethod FeeApplicationMethod { get; set; }
        public List<string> FreeOfChargeRules { get; set; }
        public bool PurchaseAtTicketIssue { get; set; }
        public string PurchaseBy { get; set; }
        public bool InventoryControlled { get; set; }
        public FreeAllowanceEligibility FreeAllowanceEligibility { get; set; }
        public CustomRules CustomRules { get; set; }
        public bool PaperTicketRequired { get; set; }

    }

    /// <summary>
    /// MaxQuantityPerPassenger is a string, so a value such as "2" must be parsed before it can
    /// limit a quantity; the two bools default to false.
    /// </summary>
    public class CustomRules
    {
        public string MaxQuantityPerPassenger { get; set; }
        public bool Convertible { get; set; }
        public bool ApplyHighestTierLevel { get; set; }
        public string ExcludedFormOfPayment { get; set; }
    }

    //leaf
    public class BookingMethod
    {
        /// <summary>
        /// Generic pair of a Value string and a Code string. It is reused for segment status,
        /// upgrade status, ancillary reason, booking method and service type, refund form, fee
        /// method and fare vendor.
        /// </summary>
        public string Value { get; set; }
        public string Code { get; set; }
    }

    //leaf
    public class FreeAllowanceEligibility
    {
        /// <summary>
        /// Quantity is a string, so an unset allowance is null, not "0".
        /// </summary>
        public string Quantity { get; set; }
    }

    //leaf 
    public class ElectronicMiscDocType
    {
        public string Value { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// ConsumedAtIssuance defaults to false when it is never set.
        /// </summary>
        public bool ConsumedAtIssuance { get; set; }
    }

    public class SpecialService
    {
        /// <summary>
        /// Creates RequiredProperties, so SpecialService.RequiredProperties.PropertyDefinition is
        /// reachable as an empty list without null checks.
        /// </summary>
        public SpecialService()
        {
            this.RequiredProperties = new RequiredProperties();
        }

        public string Code { get; set; }
        public string Type { get; set; }
        public RequiredProperties RequiredProperties { get; set; }
    }

    public class RequiredProperties
    {
        public RequiredProperties()
        {
            this.PropertyDefinition = new List<PropertyDefinition>();
        }

        public List<PropertyDefinition> PropertyDefinition { get; set; }
    }

    //leaf
    public class Mileage
    {
        /// <summary>
        /// Value is text, so both a Distance and each Weight entry need parsing before arithmetic,
        /// and Unit must be read alongside Value before two figures are compared.
        /// </summary>
        public string Value { get; set; }
        public string Unit { get; set; }
    }

    public class BusinessLoyaltyAccount
    {
        /// <summary>
        /// Created empty by Reservation, so these fields read null when the booking has no business
        /// account.
        /// </summary>
        public string MemberAirline { get; set; }
        public string MemberId { get; set; }
        public string ProgramId { get; set; }
        public string Pin { get; set; }
    }

    public class Eligibilities
    {
        /// <summary>
        /// The list starts empty. The same Eligibilities type is attached to Itinerary,
        /// ItineraryPart and Segment, so verdicts can sit at any of those three levels.
        /// </summary>
        public Eligibilities()
        {
            this.Eligibility = new List<Eligibility>();
        }

        public List<Eligibility> Eligibility { get; set; }
    }

    public class Eligibility
    {
        /// <summary>
        /// The Reason list starts empty, so an Eligibility with no reasons gives zero entries
        /// rather than null.
        /// </summary>
        public Eligibility()
        {
            this.Reason = new List<Reason>();
        }

        public string Type { get; set; }
        /// <summary>
        /// This flag has negative sense and defaults to false, so an entry with Type set and no
        /// NotEligible value counts as eligible until NotEligible is set to true.
        /// </summary>
        public bool NotEligible { get; set; }
        public List<Reason> Reason { get; set; }
    }

    public class Reason
    {
        public Reason()
        {
            // The Property list starts empty, so a reason given only as Category, Details and
            // Message text needs no null check on Property.
            this.Property = new List<Property>();
        }

        public string Category { get; set; }
        public string Details { get; set; }
        public string Message { get; set; }
        public List<Property> Property { get; set; }
    }

    //leaf
    public class Property
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class GroupReservationDetails
    {
        /// <summary>
        /// Both counts are strings, for example "10" and "3", so they must be parsed before seats
        /// can be compared or subtracted.
        /// </summary>
        public string Name { get; set; }
        public string Size { get; set; }
        public string NumberOfSeatsRemaining { get; set; }
    }


    public class Itinerary
    {
        public Itinerary()
        {
            // Both the part list and the eligibility container are created here, so an empty
            // itinerary has zero parts rather than a null list.
            this.ItineraryPart = new List<ItineraryPart>();
            this.Eligibilities = new Eligibilities();
        }

        public List<ItineraryPart> ItineraryPart { get; set; }
        public Eligibilities Eligibilities { get; set; }
    }

    public class ItineraryPart
    {
        public ItineraryPart()
        {
            // Creates the segment list, the eligibility container and the marriage group list, so
            // each is empty rather than null on a new part.
            this.Segment = new List<Segment>();
            this.Eligibilities = new Eligibilities();
            this.MarriageGroup = new List<MarriageGroup>();
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public List<Segment> Segment { get; set; }
        public Eligibilities Eligibilities { get; set; }
        public List<MarriageGroup> MarriageGroup { get; set; }
    }

    public class MarriageGroup
    {
        public MarriageGroup()
        {
            // The list starts empty; its entries are plain strings rather than Segment references.
            SegmentRefs = new List<string>();
        }

        public List<string> SegmentRefs { get; set; }
    }

    public class Segment
    {
        public Segment()
        {
            // Creates the two status pairs, the flight detail list, the fare info, the security
            // list and the eligibilities. BaggageCheckInRules is not created here and stays null
            // until assigned, so reading its fields needs a null check.
            this.Status = new BookingMethod();
            BookingClassUpgradeStatus = new BookingMethod();
            this.FlightDetail = new List<FlightDetail>();
            this.FareInfo = new FareInfo();
            ApplicableTransportationSecurity = new List<string>();
            this.Eligibilities = new Eligibilities();
        }

        public string Id { get; set; }
        public string Number { get; set; }
        public BookingMethod Status { get; set; }
        public BookingMethod BookingClassUpgradeStatus { get; set; }
        /// <summary>
        /// A list, so one segment can hold several FlightDetail entries. The segment's own Airline,
        /// FlightNumber and airport fields are separate values and are not derived from this list
        /// here.
        /// </summary>
        public List<FlightDetail> FlightDetail { get; set; }
        public FareInfo FareInfo { get; set; }
        public string ProgramIdentifier { get; set; }
        public string OperatingAirlineRecordLocator { get; set; }
        public string SeatStatus { get; set; }
        public List<string> ApplicableTransportationSecurity { get; set; }
        public BaggageCheckInRules BaggageCheckInRules { get; set; }
        public Eligibilities Eligibilities { get; set; }
        public string Airline { get; set; }
        public string FlightNumber { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string OperatingAirline { get; set; }
        public string OperatingFlightNumber { get; set; }
        public string DisclosureAirline { get; set; }
        /// <summary>
        /// Dates and times are separate strings, so a departure moment is the pair DepartureDate
        /// and DepartureTime, combined and parsed by whoever reads them.
        /// </summary>
        public string DepartureDate { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivalDate { get; set; }
        public string ArrivalTime { get; set; }
        public string BookingClass { get; set; }
        public string Equipment { get; set; }
        public string CabinClass { get; set; }
        public string CabinText { get; set; }

    }

    public class BaggageCheckInRules
    {
        public BaggageCheckInRules()
        {
            // Creates both nested message objects, though the rules object itself exists only once
            // a Segment's BaggageCheckInRules is assigned.
            this.ReCheckInRequired = new ReCheckInRequired();
            this.HomePrintedBagTagRestricted = new HomePrintedBagTagRestricted();
        }

        public bool PetAllowed { get; set; }
        /// <summary>
        /// MaxQuantity and MaxGuaranteedQuantity are strings that need parsing; PetAllowed and
        /// LateCheckIn default to false.
        /// </summary>
        public string MaxQuantity { get; set; }
        public string MaxGuaranteedQuantity { get; set; }
        public bool LateCheckIn { get; set; }
        public ReCheckInRequired ReCheckInRequired { get; set; }
        public HomePrintedBagTagRestricted HomePrintedBagTagRestricted { get; set; }
    }

    //leaf
    public class HomePrintedBagTagRestricted
    {
        public string Type { get; set; }
        public string Message { get; set; }
    }
    //leaf
    public class ReCheckInRequired
    {
       
        public string Reason { get; set; }
        public string Message { get; set; }
    }

    public class FareInfo
    {
        public FareInfo()
        {
            // Only Vendor is created, because the other members are scalars or strings.
            Vendor = new BookingMethod();
        }
        public string Id { get; set; }
        public string BookingClass { get; set; }
        public string CabinClass { get; set; }
        public string FareBasisCode { get; set; }
        public string Brand { get; set; }
        public string GoverningAirline { get; set; }
        /// <summary>
        /// A double, with no currency field in this class; 0 is both the default and a possible
        /// real amount, so an unset fare cannot be told apart from a zero fare.
        /// </summary>
        public double Amount { get; set; }
        public string Type { get; set; }
        public string AtpcoTariff { get; set; }
        public string AtpcoRule { get; set; }
        public BookingMethod Vendor { get; set; }
        public bool PrivateTariff { get; set; }
        public string DiscountCategory { get; set; }

    }

    public class FlightDetail
    {
        public FlightDetail()
        {
            // Creates the stop list, the distance pair and the lease object, so a leg with no
            // stops has an empty FlightStop list.
            this.FlightStop = new List<FlightStop>();
            Distance = new Mileage();
            this.AircraftLease = new AircraftLease();
        }

        public string Id { get; set; }
        public string Airline { get; set; }
        public string FlightNumber { get; set; }
        public string DepartureAirport { get; set; }
        /// <summary>
        /// Scheduled and estimated times are kept side by side as strings, so finding a delay means
        /// parsing both DepartureTime and EstimatedDepartureTime.
        /// </summary>
        public string DepartureTime { get; set; }
        public string ArrivalAirport { get; set; }
        public string ArrivalTime { get; set; }
        public string OperatingAirline { get; set; }
        public string OperatingAirlineName { get; set; }
        public string OperatingFlightNumber { get; set; }
        public string DisclosureAirline { get; set; }
        public string Equipment { get; set; }
        public List<FlightStop> FlightStop { get; set; }
        public Mileage Distance { get; set; }
        public string Span { get; set; }
        public string EstimatedDepartureTime { get; set; }
        public string EstimatedArrivalTime { get; set; }
        public string DepartureFlightScheduleStatus { get; set; }
        public string ArrivalFlightScheduleStatus { get; set; }
        public string BoardingTime { get; set; }
        public string DepartureTerminal { get; set; }
        public string DepartureGate { get; set; }
        public string DepartureCountry { get; set; }
        public string ArrivalCountry { get; set; }
        /// <summary>
        /// Commuter, ChangeOfGauge and SubjectToGovernmentApproval all default to false when they
        /// are never set.
        /// </summary>
        public bool Commuter { get; set; }
        public AircraftLease AircraftLease { get; set; }
        public bool ChangeOfGauge { get; set; }
        public string ArrivalTerminal { get; set; }
        public bool SubjectToGovernmentApproval { get; set; }
        public string departureAirportName { get; set; }
        public string arrivalAirportName { get; set; }
    }

    public class AircraftLease
    {
        public string LessorAirline { get; set; }
        public string MarketingText { get; set; }
    }
}
