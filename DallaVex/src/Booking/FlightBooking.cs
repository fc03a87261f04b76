/*
 * Request and response models for selecting flights and seats, pricing breakdowns, upsell offers
 * and the booking state built up along the way. Each request type here carries a
 * CookieSabreDataRequest. Most response types derive from OperationResult. Prices appear as an
 * outer list of alternatives, each an inner list of BasePrice-derived entries. Breakdowns nest to
 * any depth through SubElements. SelectedFullFlightDetails gathers passengers, selected itinerary
 * parts, totals, exchange and ancillary data, and its constructor pre-creates most of its
 * collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Pairs basket hash codes with the chosen itinerary parts. The outgoing hash is a plain int
    /// that reads 0 when unset, while the return hash is nullable and stays null.
    /// </summary>
    public class SelectFlightRequest
    {
        public int OutGoingShoppingBasketHashCode { get; set; }
        public int? ReturnShoppingBasketHashCode { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public List<SelectedItineraryPart> itineraryParts { get; set; }

        /// <summary>
        /// Pre-creates the nested request and the parts list, so callers can fill them in without
        /// null checks.
        /// </summary>
        public SelectFlightRequest()
        {
            CookieSabreDataRequest = new CookieSabreDataRequest();
            itineraryParts = new List<SelectedItineraryPart>();
        }
    }

    /// <summary>
    /// One chosen leg. DataAnnotations-aware UI labels and validation messages show the Display
    /// names instead of the lowercase property names.
    /// </summary>
    public class SelectedItineraryPart
    {
        [Display(Name = "From")]
        public From from { get; set; }

        [Display(Name = "To")]
        public To to { get; set; }

        [Display(Name = "When")]
        public When when { get; set; }

        /// <summary>
        /// Nullable, so an unset reference stays null rather than defaulting to 0.
        /// </summary>
        [Display(Name = "Selected offer reference")]
        public int? selectedOfferRef { get; set; }
    }

    /// <summary>
    /// Holds its own status, type, errorCode, timeStamp and message alongside whatever
    /// OperationResult defines. timeStamp is non-nullable and reads DateTime.MinValue when never
    /// set.
    /// </summary>
    public class SelectFlightResponse : OperationResult
    {
        public Total total { get; set; }
        public List<ProductBreakdown> productBreakdowns { get; set; }
        public ItineraryInformation itineraryInformation { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// One labelled group of charges with its own total. breakdownElements is not pre-created, so
    /// it is null unless assigned or deserialized.
    /// </summary>
    public class ProductBreakdown
    {
        public string label { get; set; }
        public List<BreakdownElement> breakdownElements { get; set; }
        public Total total { get; set; }
    }

    /// <summary>
    /// A charge line with an optional per-unit price and an assignment saying which travel part or
    /// passenger it applies to. subElements starts the recursive tree.
    /// </summary>
    public class BreakdownElement
    {
        public string label { get; set; }
        public Price price { get; set; }
        public PricePerUnit pricePerUnit { get; set; }
        public BreakdownElementAssignment breakdownElementAssignment { get; set; }
        public List<SubElements> subElements { get; set; }
    }

    /// <summary>
    /// Recursive node: subElements holds more SubElements, so code walking a breakdown must recurse
    /// and treat a null list as a leaf. For example, element, then sub A, then sub A1 is two levels
    /// down.
    /// </summary>
    public class SubElements
    {
        public string label { get; set; }
        public Price price { get; set; }
        public BreakdownElementAssignment breakdownElementAssignment { get; set; }
        public List<SubElements> subElements { get; set; }
    }

    /// <summary>
    /// The outer list holds alternatives, each an inner list of Alternative entries. Unlike Total,
    /// nothing pre-creates the list, so it is null until set.
    /// </summary>
    public class Price
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    /// <summary>
    /// Same shape as Price, kept as a separate type for the per-unit figure.
    /// </summary>
    public class PricePerUnit
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    /// <summary>
    /// The offer chosen for one basket hash code, with its itinerary parts, offer flags and
    /// advisories.
    /// </summary>
    public class OffersSelected
    {
        public int shoppingBasketHashCode { get; set; }
        public string brandId { get; set; }
        public SeatsRemaining seatsRemaining { get; set; }
        public List<ItineraryPart> itineraryPart { get; set; }
        public OfferInformation offerInformation { get; set; }
        public List<Advisory> advisories { get; set; }
    }

    /// <summary>
    /// A connection's duration and whether it involves a change of airport.
    /// </summary>
    public class ConnectionInformation
    {
        public int duration { get; set; }
        public bool changeOfAirport { get; set; }
    }

    /// <summary>
    /// Shares its full member set with TravelPart and Itinerary but has no common base type, so the
    /// three shapes do not change together. cancelledSegments and itineraryParts let the structure
    /// nest.
    /// </summary>
    public class CancelledSegment
    {
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string destination { get; set; }
        public string type { get; set; }
        public string origin { get; set; }
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<ConnectionInformation> connectionInformations { get; set; }
        public string bookingClass { get; set; }
        public List<CancelledSegment> cancelledSegments { get; set; }
        public List<Advisory> advisories { get; set; }
        public List<ItineraryPart> itineraryParts { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public Flight flight { get; set; }
        public SegmentStatusCode segmentStatusCode { get; set; }
        public int layoverDuration { get; set; }
        public string previouslySelectedBookingClass { get; set; }
        public string fareBasis { get; set; }
    }

    public class FlightAncillary
    {
        public string id { get; set; }
        public string subCode { get; set; }
    }

    public class Advisory
    {
        public string level { get; set; }
        public string code { get; set; }
        public string imageHint { get; set; }
        public string image { get; set; }
    }

    public class SegmentStatusCode
    {
        public string code { get; set; }
        public string segmentStatus { get; set; }
    }

    /// <summary>
    /// Same members as CancelledSegment, plus a reference id.
    /// </summary>
    public class TravelPart
    {
        [Newtonsoft.Json.JsonProperty("@ref")]
        public string @ref { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string destination { get; set; }
        public string type { get; set; }
        public string origin { get; set; }
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<ConnectionInformation> connectionInformations { get; set; }
        public string bookingClass { get; set; }
        public List<CancelledSegment> cancelledSegments { get; set; }
        public List<Advisory> advisories { get; set; }
        public List<ItineraryPart> itineraryParts { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public Flight flight { get; set; }
        public SegmentStatusCode segmentStatusCode { get; set; }
        public int layoverDuration { get; set; }
        public string previouslySelectedBookingClass { get; set; }
        public string fareBasis { get; set; }
    }

    /// <summary>
    /// Links a charge to a travel part, a passenger or passenger type, and a quantity that reads 0
    /// when not supplied.
    /// </summary>
    public class BreakdownElementAssignment
    {
        public TravelPart travelPart { get; set; }
        public Passenger passenger { get; set; }
        public string passengerType { get; set; }
        public int quantity { get; set; }
    }

    /// <summary>
    /// Adds nothing to BasePrice, so it has the same members as Amount. Price and PricePerUnit use
    /// it where Total uses Amount.
    /// </summary>
    public class Alternative : BasePrice
    {

    }

    /// <summary>
    /// Itinerary, promo codes used, selected offers, passengers and advisories. None of the lists
    /// are pre-created.
    /// </summary>
    public class ItineraryInformation
    {
        public Itinerary itinerary { get; set; }
        public List<string> promoCodesUsed { get; set; }
        public List<OffersSelected> offersSelected { get; set; }
        public PassengersList passengers { get; set; }
        public List<Advisory> advisories { get; set; }
    }

    /// <summary>
    /// Passenger list plus loyalty and contact data, nested under ItineraryInformation.passengers.
    /// </summary>
    public class PassengersList
    {
        public List<Passenger> passengers { get; set; }
        public BusinessLoyalty businessLoyalty { get; set; }
        public Contact contact { get; set; }
    }

    /// <summary>
    /// Same member set as CancelledSegment and TravelPart, without the reference id. Its DateTime
    /// members read DateTime.MinValue when not supplied.
    /// </summary>
    public class Itinerary
    {
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string destination { get; set; }
        public string type { get; set; }
        public string origin { get; set; }
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<ConnectionInformation> connectionInformations { get; set; }
        public string bookingClass { get; set; }
        public List<CancelledSegment> cancelledSegments { get; set; }
        public List<Advisory> advisories { get; set; }
        public List<ItineraryPart> itineraryParts { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public Flight flight { get; set; }
        public SegmentStatusCode segmentStatusCode { get; set; }
        public int layoverDuration { get; set; }
        public string previouslySelectedBookingClass { get; set; }
        public string fareBasis { get; set; }
    }

    /// <summary>
    /// The constructor creates segmentSeatMaps empty, but selectedSeats is left null until
    /// assigned.
    /// </summary>
    public class SeatMapFinalResponse : OperationResult
    {
        public List<SegmentFinalSeatMap> segmentSeatMaps { get; set; }

        public List<SelectedSeat> selectedSeats { get; set; }
        public SeatMapFinalResponse()
        {
            segmentSeatMaps = new List<SegmentFinalSeatMap>();
        }
    }

    /// <summary>
    /// Pairs a segment with its seat map.
    /// </summary>
    public class SegmentFinalSeatMap
    {
        public Segment segment { get; set; }
        public SeatMap seatMap { get; set; }
    }

    /// <summary>
    /// The seat held by the passenger at passengerIndex on the segment identified by segmentKey.
    /// </summary>
    public class SelectedSeat
    {
        public string seatCode { get; set; }
        public SegmentKey segmentKey { get; set; }
        public int passengerIndex { get; set; }
    }

    public class SeatMapMTORequest
    {
        /// <summary>
        /// Required: DataAnnotations validation fails when this nested request is null.
        /// </summary>
        [Required]
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }

        /// <summary>
        /// Both attributes accept null, so promoSSRs is optional. A non-null value must be 3 to 120
        /// characters long and match the pattern: an optional leading hyphen, then comma-separated
        /// codes of three letters or digits. For example, "AB1,CD2" (7 characters) passes, "-AB1"
        /// passes, and "AB" fails both checks. n codes take 4n-1 characters, or 4n with the hyphen,
        /// so at most 30 codes fit in 120.
        /// </summary>
        [StringLength(120, MinimumLength = 3)]
        [RegularExpression("^-?[A-Za-z0-9]{3}(,[A-Za-z0-9]{3})*$")]
        public string promoSSRs { get; set; }
    }

    /// <summary>
    /// The seat operations plus the nested session request; neither is pre-created.
    /// </summary>
    public class SelectSeatMTORequest
    {
        public SelectSeatMTO SelectSeatMTO { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }


    }
    public class SelectSeatMTO
    {
        public List<SeatOperationMTO> seatOperations { get; set; }
    }
    /// <summary>
    /// One seat assignment: seatCode for passengerIndex on the segment matched by origin,
    /// destination and departure. messages is typed object, so it takes any JSON value.
    /// </summary>
    public class SeatOperationMTO
    {
        public object messages { get; set; }
        public string seatCode { get; set; }
        public SelectedSegmentMTO selectedSegment { get; set; }
        public int passengerIndex { get; set; }
    }

    /// <summary>
    /// Identifies a segment by origin, destination and departure; it has the same fields as
    /// SelectedSegmentSeatMap.
    /// </summary>
    public class SelectedSegmentMTO
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
    }

    /// <summary>
    /// messages holds untyped entries; seatOperationResults reports, for each operation, whether it
    /// succeeded.
    /// </summary>
    public class SelectSeatMTOResponse : OperationResult
    {

        public List<object> messages { get; set; }
        public List<SeatOperationResult> seatOperationResults { get; set; }
    }

    /// <summary>
    /// Echoes one seat operation with its own successful flag, so each seat can be checked
    /// separately.
    /// </summary>
    public class SeatOperationResult
    {
        public SeatOperationSeatMap seatOperation { get; set; }
        public bool successful { get; set; }
    }

    /// <summary>
    /// Same shape as SeatOperationMTO without the messages field.
    /// </summary>
    public class SeatOperationSeatMap
    {
        public string seatCode { get; set; }
        public SelectedSegmentSeatMap selectedSegment { get; set; }
        public int passengerIndex { get; set; }
    }

    public class SelectedSegmentSeatMap
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
    }

    /// <summary>
    /// Booking state gathered across flight selection, passengers, payment, exchange and
    /// ancillaries. Non-nullable dates such as ReturnDate read DateTime.MinValue when never
    /// assigned.
    /// </summary>
    public class SelectedFullFlightDetails
    {
        public DateTime DepartureDate { get; set; }
        public DateTime ReturnDate { get; set; }
        /// <summary>
        /// Nullable, unlike DepartureDate and ReturnDate, so an absent value stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? OriginalHiddenDate4Xchange { get; set; }
        public int NumberOfAdult { get; set; }
        public int NumberOfInfant { get; set; }
        public int NumberOfChildren { get; set; }
        public ShowFareIn ShowFareIn { get; set; }
        public TripType TripType { get; set; }
        public TripType OriginalTripType4Xchange { get; set; }
        public List<Passenger> PassengerDetails { get; set; }
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public string PNR { get; set; }
        public string OrderId { get; set; }
        public GeneralPaymentOption GeneralPaymentOption { get; set; }
        public List<PassengerInfo> PassengerInfoList { get; set; }
        public CreditCardPaymentOption CreditOrDebitPaymentOption { get; set; }
        public bool AwardBooking { get; set; }
        public bool HasProfileAttachedToBooking { get; set; }
        public bool IsUserLoggedInForRedemption { get; set; }
        public string PromoCode { get; set; }
        public bool IsPromoCodeApplied { get; set; }
        public string Email { get; set; }
        public CabinClassResponse BookingClass { get; set; }

        public List<BrandedResultsItineraryPart> SelectedFlightList { get; set; }
        public Total TotalPrice { get; set; }
        public AwardTotal AwardTotal { get; set; }
        public CashTotal CashTotal { get; set; }
        /// <summary>
        /// Starts at 5 on every new instance; nothing here defines its unit.
        /// </summary>
        public int SessionExpireTime { get; set; } = 5;

        public List<ProductBreakdown> ProductBreakdowns { get; set; }

        /// <summary>
        /// The constructor creates this list empty. HistoricAirbounds returns this same list
        /// instance, so changes made through either name show in both.
        /// </summary>
        public List<MultiCitySegment> MultiCitySegments { get; set; }
        /// <summary>
        /// The legs of a stored multi-city search.
        /// </summary>
        public List<MultiCitySegment> HistoricAirbounds => MultiCitySegments;

        public int MultiCityCurrentFlightIndex { get; set; }

        /// <summary>
        /// Pre-creates every collection except PassengerItineraryDocs, which stays null until
        /// assigned. Each step can therefore add to the other collections directly.
        /// </summary>
        public SelectedFullFlightDetails()
        {
            PassengerInfoList = new List<PassengerInfo>();
            PassengerDetails = new List<Passenger>();
            SelectedFlightList = new List<BrandedResultsItineraryPart>();
            ProductBreakdowns = new List<ProductBreakdown>();
            MultiCitySegments = new List<MultiCitySegment>();
            AncillaryOperationResult = new List<AncillaryOperationResult>();
            // ObservableCollection raises change notifications when items are added or removed,
            // unlike the plain lists above.
            PassengerPartialInfoList = new System.Collections.ObjectModel.ObservableCollection<PassengerPartialInfo>();
            EnteredPassangerInfoList = new System.Collections.ObjectModel.ObservableCollection<PassengerDetailsViewModel>();
        }

        public Contact PaxContactInfo { get; set; }

        public bool IsExchangeFlight { get; set; }
        public ExchangeType ExchangeType { get; set; }

        /// <summary>
        /// Exchange figures use Price, the nested alternatives shape, rather than Total, and stay
        /// null unless set.
        /// </summary>
        public Price TotalToBeChargedForExchange { get; set; }

        public Price OrginalTotalPrice { get; set; }

        public Price OrginalTotalPricePayedBefore { get; set; }


        public List<PassengerItineraryDoc> PassengerItineraryDocs { get; set; }

        public List<AncillaryOperationResult> AncillaryOperationResult { get; set; }
        
        public bool IsSeatReserverd { get; set; }

        public bool IsClassUpgraded { get; set; }

        public bool IsConsentOn { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<PassengerPartialInfo> PassengerPartialInfoList { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<PassengerDetailsViewModel> EnteredPassangerInfoList { get; set; }
    }

    /// <summary>
    /// One multi-city leg with its airports, date, brand hash code, flight number and id.
    /// </summary>
    public class MultiCitySegment
    {
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public DateTime DepartureDate { get; set; }
        public int BrandHashCode { get; set; }
        public string FlightNumber { get; set; }
        public string Id { get; set; }
    }

    public class ServiceRequestResponse
    {
        public List<ServiceRequest> ServiceRequestList { get; set; }

        /// <summary>
        /// Creates the list empty so a response with no requests still enumerates safely.
        /// </summary>
        public ServiceRequestResponse()
        {
            ServiceRequestList = new List<ServiceRequest>();
        }
    }

    public class ServiceRequest
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string AllowedPassangerTypes { get; set; }
        public RequestType RequestType { get; set; }

        /// <summary>
        /// When serialized with Newtonsoft, this property reads and writes the JSON key
        /// ENServiceName instead of NameEN.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ENServiceName")]
        public string NameEN { get; set; }
    }

    /// <summary>
    /// Inherits CookieSabreDataRequest and also nests a separate instance of it. The nested one is
    /// not created here, so it is null unless set.
    /// </summary>
    public class PostUpSellRequest : CookieSabreDataRequest
    {
        public bool removeOptionSelected { get; set; }
        /// <summary>
        /// A plain list of ints; nothing here checks its values or duplicates.
        /// </summary>
        public List<int> selectFlights { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }

    /// <summary>
    /// Successful is a separate flag alongside whatever OperationResult defines.
    /// </summary>
    public class PostUpSellResponse : OperationResult
    {
        public bool Successful { get; set; }
    }


    /// <summary>
    /// upsellItem and upsellFeatures are created with each instance, and their own initializers
    /// create items, both Brands lists and both FeaturesList objects. A new response is therefore
    /// non-null down to those lists.
    /// </summary>
    public class UpsellResponse : OperationResult
    {
        public InitiallySelectedHashCodes initiallySelectedHashCode { get; set; }
        public string upsellMode { get; set; }
        public Upsellitemmatrix2 upsellItem { get; set; } = new Upsellitemmatrix2();

        public UpsellFeatures upsellFeatures { get; set; } = new UpsellFeatures();
    }

    /// <summary>
    /// Inbound and outbound hash codes; both read 0 when not supplied.
    /// </summary>
    public class InitiallySelectedHashCodes
    {
        public int inbound { get; set; }
        public int outbound { get; set; }
    }

    /// <summary>
    /// items is pre-created; features and comparedPrice are not and stay null until set.
    /// </summary>
    public class Upsellitemmatrix2
    {
        public List<string> features { get; set; }
        public Brands items { get; set; } = new Brands();

        public ComparedPrice comparedPrice { get; set; }
    }

    public class Brands
    {
        public List<Item> inbound { get; set; } = new List<Item>();
        public List<Item> outbound { get; set; } = new List<Item>();
    }

    /// <summary>
    /// One brand option. itemPrices splits its price by inbound and outbound, while totalPrice
    /// holds its own alternatives set.
    /// </summary>
    public class Item
    {
        public string code { get; set; }
        public string name { get; set; }
        public ItemPrices itemPrices { get; set; }
        public List<FeatureValue> featureValues { get; set; }

        public TotalPrice totalPrice { get; set; }
        public bool selected { get; set; }
    }

    public class ItemPrices
    {
        public Inbound inbound { get; set; }
        public Outbound outbound { get; set; }
    }

    /// <summary>
    /// Same fields as Outbound; each direction carries its own selected flag, price and basket hash
    /// code.
    /// </summary>
    public class Inbound
    {
        public bool itemSelected { get; set; }
        public ItemPrice itemPrice { get; set; }
        public int shoppingBasketHashCode { get; set; }
    }

    public class ItemPrice
    {
        public List<List<Amount>> alternatives { get; set; }
    }


    public class Outbound
    {
        public bool itemSelected { get; set; }
        public ItemPrice itemPrice { get; set; }
        public int shoppingBasketHashCode { get; set; }
    }

    public class ComparedPrice
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class FeatureValue
    {
        public string type { get; set; }
        public Price price { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null rather than false; the @ escapes the checked
        /// keyword.
        /// </summary>
        public bool? @checked { get; set; }
    }

    public class TotalPrice
    {
        public List<List<Amount>> alternatives { get; set; }
    }

    public class UpsellFeatures
    {
        public FeaturesList inbound { get; set; } = new FeaturesList();
        public FeaturesList outbound { get; set; } = new FeaturesList();
    }
    /// <summary>
    /// Features is created empty; ItemPrice and the text fields stay null until set.
    /// </summary>
    public class FeaturesList
    {
        public List<string> Features { get; set; } = new List<string>();
        public ItemPrice ItemPrice { get; set; }
        public string BrandCode { get; set; }
        public string Heading { get; set; }
        public string Subheading { get; set; }
        public string ImageUrl { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
    }
}
