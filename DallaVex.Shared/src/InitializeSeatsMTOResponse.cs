/*
 * Describes the result of initializing seats for a reservation: its details, trip type, rule
 * results for each trip option, custom options with URLs, and cookie request data.
 * PnrInitializeSeats nests the itinerary, passengers, documents, payments, price, contact, fare
 * rules, special service requests, pseudo city and time-to-ticket. TimeToTicket, the pseudo city
 * type and the special service request type are declared alongside it. The constructor creates
 * only customtripOptions, so every other list and object stays null until it is filled.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class InitializeSeatsMTOResponse : OperationResult
    {
        public PnrInitializeSeats pnr { get; set; }
        public TripType TripType { get; set; }
        public List<TripOptionInitializeSeats> tripOptions { get; set; }
        public List<CustomTripOption> customtripOptions { get; set; }

        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }

        /// <summary>
        /// Only customtripOptions starts as an empty list, so pnr and tripOptions must be
        /// null-checked before use.
        /// </summary>
        public InitializeSeatsMTOResponse()
        {
            customtripOptions = new List<CustomTripOption>();
        }

    }
    public class CustomTripOption
    {
        public string Name { get; set; }
        public bool IsEnabled { get; set; }
        public string URL { get; set; }
    }
    /// <summary>
    /// Holds a trip option name, a rule name, an enabled flag and a failure reason, all as plain
    /// values with no logic.
    /// </summary>
    public class TripOptionInitializeSeats
    {
        public string tripOption { get; set; }
        public string ruleName { get; set; }
        public bool enabled { get; set; }
        public string failureReason { get; set; }
    }

    public class PnrInitializeSeats
    {
        public bool IsPastReservation { get; set; }
        public bool isTicketed { get; set; }
        /// <summary>
        /// expireDate stays a raw string, and nothing here parses it.
        /// </summary>
        public string expireDate { get; set; }
        public string reloc { get; set; }
        public bool iropAffected { get; set; }
        public ItineraryInitializeSeats itinerary { get; set; }
        public List<PassengerInitializeSeats> passengers { get; set; }
        public List<DocumentInitializeSeats> documents { get; set; }
        public List<TravelPartsAdditionalDetailInitializeSeats> travelPartsAdditionalDetails { get; set; }
        public List<PaymentInitializeSeats> payments { get; set; }
        public List<DocumentPaymentDetailInitializeSeats> documentPaymentDetails { get; set; }
        public PriceBreakdownInitializeSeats priceBreakdown { get; set; }
        public ContactInitializeSeats contact { get; set; }
        public List<string> otherServiceInformation { get; set; }
        public FareRulesResultInitializeSeats fareRulesResult { get; set; }
        public List<object> remarks { get; set; }
        public List<SpecialServiceRequestInitializeSeats> specialServiceRequests { get; set; }
        public PseudoCityInitializeSeats pseudoCity { get; set; }
        public TimeToTicket timeToTicket { get; set; }
    }
    /// <summary>
    /// Splits the remaining time into four integers instead of a TimeSpan. For example, 1 day 2
    /// hours 30 minutes gives days=1, hours=2, minutes=30, seconds=0.
    /// </summary>
    public class TimeToTicket
    {
        public int days { get; set; }
        public int hours { get; set; }
        public int minutes { get; set; }
        public int seconds { get; set; }
    }
    public class PseudoCityInitializeSeats
    {
        public string pseudoCityCode { get; set; }
        public string stationId { get; set; }
    }
    /// <summary>
    /// passengerIndex is a string, not an int, so compare it as text or parse it first.
    /// </summary>
    public class SpecialServiceRequestInitializeSeats
    {
        public string passengerIndex { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public SegmentKey2InitializeSeats segmentKey { get; set; }
    }
    /// <summary>
    /// Keys a segment by origin, destination and DateTime departure and arrival.
    /// </summary>
    public class SegmentKey2InitializeSeats
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public System.DateTime departure { get; set; }
        public System.DateTime arrival { get; set; }
    }
}
