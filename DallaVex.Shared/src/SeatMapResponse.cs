/*
 * Models a seat map reply as an object tree that JSON is read into. SeatMapResponse, an
 * OperationResult, holds one SegmentSeatMap per segment, each pairing a Segment with a SeatMap and
 * per-passenger seat maps. A SeatMap nests cabins, then rows, then SeatResponse entries, whose
 * Prices, Taxes and Total hold BasePrice lists. Most lists are created empty in constructors, so
 * an object built in code, or read from JSON that omits the field, has an empty list rather than
 * null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SeatMapResponse : OperationResult
    {
        public List<SegmentSeatMap> segmentSeatMaps { get; set; }
        /// <summary>
        /// Starting segmentSeatMaps empty lets a response with no segments be looped over without a
        /// null check.
        /// </summary>
        public SeatMapResponse() 
        { 
            segmentSeatMaps = new List<SegmentSeatMap>();
        }
    }

    public class SegmentSeatMap
    {
        public Segment segment { get; set; }
        public SeatMap seatMap { get; set; }
        /// <summary>
        /// No constructor initializes this list, so it stays null unless the JSON supplies it.
        /// </summary>
        public List<PassengerSeatMap> passengerSeatMaps { get; set; }
    }

    public class PassengerSeatMap
    {
        /// <summary>
        /// Defaults to false when the JSON leaves it out; the passenger's own seatMap sits beside
        /// the segment-level one in SegmentSeatMap.
        /// </summary>
        public bool seatSelectionEnabledForPax { get; set; }
        public SeatMap seatMap { get; set; }
        public Passenger passenger { get; set; }
    }

    public class Passenger
    {
        public int passengerIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("@id")]
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("@ref")]
        public string @ref { get; set; }
        public PassengerDetails passengerDetails { get; set; }
    }

    public class PassengerDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string prefix { get; set; }
        public string middleName { get; set; }
        /// <summary>
        /// Typed as object, so any JSON value for maidenName or suffix is kept without being forced
        /// into a string.
        /// </summary>
        public object maidenName { get; set; }
        public object suffix { get; set; }
        public string title { get; set; }
    }

    public class Segment
    {
        [Newtonsoft.Json.JsonProperty("@type")]
        public string type { get; set; }
        [Newtonsoft.Json.JsonProperty("@id")]
        public string id { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        /// <summary>
        /// The int fields read as 0 when absent, and departure and arrival are parsed into DateTime
        /// by the JSON reader.
        /// </summary>
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public FlightSeat flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public System.DateTime departure { get; set; }
        public System.DateTime arrival { get; set; }
        public string bookingClass { get; set; }
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
    }

    public class SegmentOfferInformation
    {
        public int flightsMiles { get; set; }
        public bool awardFare { get; set; }
    }

    public class FlightSeat
    {
        /// <summary>
        /// An int here, while MarketingCarrier and OperatingCarrier in the request contracts carry
        /// flightNumber as a string.
        /// </summary>
        public int flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string operatingAirlineCode { get; set; }
        public string operatingAirlineName { get; set; }
        public List<object> stopAirports { get; set; }
        public FlightSeat()
        {
            stopAirports = new List<object>();
        }
    }

    public class Prices
    {
        /// <summary>
        /// Each element of alternatives is itself a list of BasePrice, so one alternative can hold
        /// several prices; Prices, Taxes and Total share this shape and start with no alternatives.
        /// </summary>
        public List<List<BasePrice>> alternatives { get; set; }
        public Prices() { alternatives = new List<List<BasePrice>>(); }
    }

    public class Taxes
    {
        public List<List<BasePrice>> alternatives { get; set; }
        public Taxes() { alternatives = new List<List<BasePrice>>(); }
    }

    public class Total
    {
        public List<List<BasePrice>> alternatives { get; set; }
        public Total() { alternatives = new List<List<BasePrice>>(); }
    }

    public class SeatResponse
    {
        public List<string> slotCharacteristics { get; set; }
        public string storefrontSlotCode { get; set; }
        public bool available { get; set; }
        public bool entitled { get; set; }
        public bool feeWaived { get; set; }
        public bool freeOfCharge { get; set; }
        public bool originallySelected { get; set; }
        public string code { get; set; }
        public List<string> designations { get; set; }
        public string entitledRuleId { get; set; }
        public string feeWaivedRuleId { get; set; }
        public List<string> seatCharacteristics { get; set; }
        public List<string> limitations { get; set; }
        public string refundIndicator { get; set; }
        public DiscountInfo discountInfo { get; set; }
        public Prices prices { get; set; }
        public Taxes taxes { get; set; }
        public Total total { get; set; }
        public SeatResponse()
        {
            limitations = new List<string>();
            seatCharacteristics = new List<string>();
            designations = new List<string>();
            slotCharacteristics = new List<string>();
        }
    }


    public class DiscountInfo
    {
        public string offerName { get; set; }
        public int percentage { get; set; }
        public OriginalPrices originalPrices { get; set; }
        public TotalDiscount totalDiscount { get; set; }
    }

    public class OriginalPrices
    {
        /// <summary>
        /// Unlike Prices, Taxes and Total, OriginalPrices and TotalDiscount have no constructor, so
        /// alternatives is null until set.
        /// </summary>
        public List<List<BasePrice>> alternatives { get; set; }
    }

    public class TotalDiscount
    {
        public List<List<BasePrice>> alternatives { get; set; }
    }

    public class SeatRow
    {
        public int rowNumber { get; set; }
        public List<string> seatCodes { get; set; }
        public List<SeatResponse> seats { get; set; }

        public SeatRow()
        {
            seatCodes = new List<string>();
            seats = new List<SeatResponse>();
        }
    }

    public class CabinSeat
    {
        public string deck { get; set; }
        public List<string> seatColumns { get; set; }
        public List<SeatRow> seatRows { get; set; }
        /// <summary>
        /// Stored exactly as received; nothing here checks firstRow or lastRow against the
        /// rowNumber values in seatRows.
        /// </summary>
        public int firstRow { get; set; }
        public int lastRow { get; set; }

        public CabinSeat()
        {
            seatColumns = new List<string>();
            seatRows = new List<SeatRow>();
        }
    }

    public class SeatMap
    {
        [Newtonsoft.Json.JsonProperty("@id")]
        public string id { get; set; }
        public List<object> rowsDisabledCauses { get; set; }
        public string aircraft { get; set; }
        public List<CabinSeat> cabins { get; set; }
        public SeatMap()
        {
            cabins = new List<CabinSeat>();
            rowsDisabledCauses = new List<object>();
        }
    }
}
