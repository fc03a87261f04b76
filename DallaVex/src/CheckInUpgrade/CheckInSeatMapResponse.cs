/*
 * Describes a seat map reply as plain data: the reservation, the passengers with their segments
 * and ancillaries, a list of seat maps and the price ranges. Each seat map nests cabins, columns
 * and rows, and each row holds slots that can carry a Seat. Links between the parts are mostly
 * string ids, such as passengerRefs, Slot.columnRef, Seat.PriceRef and PassengerRefs, and no type
 * here resolves them. No list property has an initializer, so any list can be null when the reply
 * leaves it out.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class CheckInSeatMapResponse : OperationResult {
        public Reservation reservation { get; set; }
        public SeatMapPassengers passengers { get; set; }
        /// <summary>
        /// Each entry pairs a segment and the segment that was requested with its own cabins, rows,
        /// columns and pricing, plus the passengerRefs it applies to.
        /// </summary>
        public List<SeatMapsResponse> seatMap { get; set; }
        public List<PriceRange> priceRange { get; set; }
        public List<Result> results { get; set; }
    }
    
    
    public class SeatMapPassengers {
        public List<SeatMapPassenger> seatMapPassenger { get; set; }
    }

    public class SeatMapPassenger {
        public string id { get; set; }
        public Passenger passenger { get; set; }
        public List<string> specialServiceCodes { get; set; }
        public List<PassengerSegment> passengerSegment { get; set; }
        public AncillaryTravelPortions ancillaryTravelPortions { get; set; }
        public List<string> passengerFareRefs { get; set; }
    }

    public class AncillaryTravelPortions {
        public List<AncillaryTravelPortion> AncillaryTravelPortion { get; set; }
    }

    public class AncillaryTravelPortion {
        public string Id { get; set; }
        public List<Ancillary> Ancillary { get; set; }
        public TravelPortion TravelPortion { get; set; }
    }
    public class PriceRange {
        public string Id { get; set; }
        public long Index { get; set; }
        public double MinPrice { get; set; }
        public double MaxPrice { get; set; }
        public string Currency { get; set; }
    }
    
    
    public class SeatMapsResponse {
        public string id { get; set; }
        public List<string> passengerRefs { get; set; }
        public Segment segment { get; set; }
        public Segment requestedSegment { get; set; }
        public List<Cabin> cabin { get; set; }
        public Pricing pricing { get; set; }
        public bool smokingAllowed { get; set; }
        public PassengerSeatDetails passengerSeatDetails { get; set; }
        public bool isSeatMapReconstructed { get; set; }
        /// <summary>
        /// Columns and rows appear both at this level and inside each Cabin, so code that reads the
        /// map has to choose which copy to use.
        /// </summary>
        public List<Column> seatColumns { get; set; }
        public List<Row> rows { get; set; }
    }

    public class Cabin {
        public string bookingClass { get; set; }
        public List<Column> Column { get; set; }
        public List<Row> row { get; set; }
    }
    public class Column {
        public string id { get; set; }
        public string name { get; set; }
        public List<string> customCharacteristic { get; set; }
        public List<Characteristic> characteristic { get; set; }
    }

    public class Characteristic {
        public string value { get; set; }
        public string location { get; set; }
    }
    public class Row {
        public string number { get; set; }
        /// <summary>
        /// notPresent is only a flag on a row that still has its number and slot list; nothing here
        /// removes such rows.
        /// </summary>
        public bool notPresent { get; set; }
        public string deck { get; set; }
        public List<Slot> slot { get; set; }
        public List<string> characteristic { get; set; }
        public List<string> customCharacteristic { get; set; }
    }

    public class Slot {
        public string columnRef { get; set; }
        /// <summary>
        /// A slot can hold a seat, facilities, a position or any mix of these; this type requires
        /// none of them.
        /// </summary>
        public Seat seat { get; set; }
        public List<Facility> facility { get; set; }
        public string position { get; set; }
        public List<string> customCharacteristic { get; set; }
    }

    public class Facility {
        public string type { get; set; }
        public string location { get; set; }
    }

    public class Seat {
        public string number { get; set; }
        /// <summary>
        /// status is the raw text and statusEnum is a SeatMapStatus. Both are independent settable
        /// properties, and nothing here derives one from the other.
        /// </summary>
        public string status { get; set; }
        public SeatMapStatus statusEnum { get; set; }
        public string BlockCode { get; set; }
        public bool Chargeable { get; set; }
        public string PriceRef { get; set; }
        public bool RearFacing { get; set; }
        public bool PriorityHold { get; set; }
        public List<string> Limitation { get; set; }
        public List<string> Designation { get; set; }
        public string BrandType { get; set; }
        /// <summary>
        /// FeeWaiver and Entitlement share the Entitlement shape, which is a bool Value plus a
        /// RuleId string.
        /// </summary>
        public Entitlement FeeWaiver { get; set; }
        public Entitlement Entitlement { get; set; }
        public bool Reserved { get; set; }
        /// <summary>
        /// Holds a Column object directly, unlike Slot, which refers to its column only through the
        /// columnRef string.
        /// </summary>
        public Column Column { get; set; }
        public bool NoConfiguredSeat { get; set; }
    }

    public class Entitlement {
        public bool Value { get; set; }
        public string RuleId { get; set; }
    }
    
    public class PassengerSeatDetails {
        public List<PassengerSeatDetail> PassengerSeatDetail { get; set; }
    }

    /// <summary>
    /// Groups per-passenger price, fee waiver and entitlement lists under the passengers named in
    /// PassengerRefs.
    /// </summary>
    public class PassengerSeatDetail {
        public List<string> PassengerRefs { get; set; }
        public List<SeatPrice> SeatPrice { get; set; }
        public List<SeatFeeWaiver> SeatFeeWaiver { get; set; }
        public List<SeatEntitlement> SeatEntitlement { get; set; }
    }

   
}
