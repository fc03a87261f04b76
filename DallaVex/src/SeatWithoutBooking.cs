/*
 * Data shapes for asking for an aircraft seat map without a booking and for reading the reply. The
 * request names the flight by origin, destination, departure date and flight number, with an offer
 * reference and a brand id. The response adds to OperationResult a list of segment seat maps, each
 * pairing a flight segment with its seat map. A seat map nests cabins, which hold seat rows, which
 * hold seats carrying availability, entitlement, fee and pricing details.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex
{
    public class SeatWithOutBookingRequest
    {
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureDate { get; set; }
        public string FlightNumber { get; set; }
        /// <summary>
        /// Typed as object, so whatever offer reference value is assigned is serialized as is.
        /// </summary>
        public object selectedOfferRef { get; set; }
        public string brandId { get; set; }
    }

    public class SeatWithOutBookingResponse : OperationResult
    {
        public List<SegmentSeatMap> segmentSeatMaps { get; set; }
    }

    public class SegmentOfferInformation
    {
        public int flightsMiles { get; set; }
        public bool awardFare { get; set; }
    }

    public class Flights
    {
        /// <summary>
        /// Numeric here, whereas the request carries the flight number as a string.
        /// </summary>
        public int flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string operatingAirlineCode { get; set; }
        /// <summary>
        /// Elements of these object lists stay untyped; Newtonsoft.Json leaves them as JSON tokens
        /// or primitive values when deserializing.
        /// </summary>
        public List<object> stopAirports { get; set; }
        public string departureTerminal { get; set; }
        public string arrivalTerminal { get; set; }
    }

    public class Segment
    {
        public string type { get; set; }
        public string id { get; set; }
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public Flights flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string bookingClass { get; set; }
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
        public bool subjectToGovernmentApproval { get; set; }
    }

    /// <summary>
    /// Carries only an untyped alternatives list, as do Taxes and Total below.
    /// </summary>
    public class Prices
    {
        public List<object> alternatives { get; set; }
    }

    public class Taxes
    {
        public List<object> alternatives { get; set; }
    }

    public class Total
    {
        public List<object> alternatives { get; set; }
    }

    /// <summary>
    /// One seat: its code, availability and entitlement flags, fee waiver details with rule ids,
    /// characteristics, limitations and prices from the shared types.
    /// </summary>
    public class Seat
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
        /// <summary>
        /// These use the Prices, Taxes and Total types from DallaVex.Shared, not the ones declared
        /// in this file.
        /// </summary>
        public Shared.Prices prices { get; set; }
        public Shared.Taxes taxes { get; set; }
        public Shared.Total total { get; set; }
    }

    public class SeatRow
    {
        public int rowNumber { get; set; }
        public List<string> seatCodes { get; set; }
        public List<Seat> seats { get; set; }
    }

    /// <summary>
    /// One deck section with its seat column labels, its rows, and first and last row numbers.
    /// </summary>
    public class Cabin
    {
        public string deck { get; set; }
        public List<string> seatColumns { get; set; }
        public List<SeatRow> seatRows { get; set; }
        public int firstRow { get; set; }
        public int lastRow { get; set; }
    }

    public class SeatMap
    {
        public string id { get; set; }
        public List<object> rowsDisabledCauses { get; set; }
        public string aircraft { get; set; }
        public List<Cabin> cabins { get; set; }
    }

    public class SegmentSeatMap
    {
        /// <summary>
        /// Links one flight segment to the seat map for that segment.
        /// </summary>
        public Segment segment { get; set; }
        public SeatMap seatMap { get; set; }
    }
}
