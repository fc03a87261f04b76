/*
 * Plain property classes that make up a PartnerAirlineSeatMapRequest. The request holds a calling
 * airline, a record locator, a point of sale, one FlightSegment and an origin-destination type. A
 * segment carries departure and arrival, plus marketing and operating carriers that each hold a
 * booking class code. Every value, dates and times included, is a string, so nothing here parses
 * or formats them.
 */
namespace DallaVex.Shared
{
    public class Departure
    {
        public string airportCode { get; set; }
        public string date { get; set; }
        public string time { get; set; }
    }

    public class Arrival
    {
        public string airportCode { get; set; }
        public string date { get; set; }
        public string time { get; set; }
    }

    public class BookingClass1
    {
        public string code { get; set; }
    }

    public class MarketingCarrier
    {
        public string airlineId { get; set; }
        public string flightNumber { get; set; }
        public BookingClass1 bookingClass { get; set; }
    }

    /// <summary>
    /// OperatingCarrier has the same shape as MarketingCarrier, and both reuse BookingClass1 for
    /// the booking class code.
    /// </summary>
    public class OperatingCarrier
    {
        public string airlineId { get; set; }
        public string flightNumber { get; set; }
        public BookingClass1 bookingClass { get; set; }
    }

    public class FlightSegment
    {
        public string segmentKey { get; set; }
        public string fareBasisCode { get; set; }
        public Departure departure { get; set; }
        public Arrival arrival { get; set; }
        public MarketingCarrier marketingCarrier { get; set; }
        public OperatingCarrier operatingCarrier { get; set; }
        public string recordLocator { get; set; }
        public string recordLocatorCreateDate { get; set; }
    }

    public class OriginDestinationType
    {
        public string tripIndicator { get; set; }
        public string departureCode { get; set; }
        public string arrivalCode { get; set; }
    }

    /// <summary>
    /// Holds a single flightSegment, whereas PartnerAirlineSeatSelectRequest takes a list of them.
    /// </summary>
    public class PartnerAirlineSeatMapRequest
    {
        public string callingAirline { get; set; }
        public string recordLocator { get; set; }
        public string pointOfSale { get; set; }
        public FlightSegment flightSegment { get; set; }
        public OriginDestinationType originDestinationType { get; set; }
    }
}
