/*
 * Seat-map data in three groups: a request naming the segments to map, holder types that tie
 * Xamarin.Forms controls to seat state, and the seat-map response. The response nests as
 * SeatMapRS, then one EnhancedSeatRS per flight, each with a Cabin of Rows and Columns. Each Row
 * holds its Seats, and each Seat has boolean flags and detail lists. The only lists created in
 * constructors are SeatDisplayRQ.lstSeatMapRQ and SeatMapRS.ListSeatMapRS; every other list starts
 * null.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    #region Classes for request

    /// <summary>
    /// bookingId and SeatMapRequestType apply to the whole call, while lstSeatMapRQ holds the
    /// per-segment entries.
    /// </summary>
    public class SeatDisplayRQ
    {
        public long bookingId { get; set; }
        public List<SeatMapRQ> lstSeatMapRQ { get; set; }
        public SeatMapRequestType SeatMapRequestType { get; set; }
        public SeatDisplayRQ()
        {
            lstSeatMapRQ = new List<SeatMapRQ>();
        }
    } 

    /// <summary>
    /// Identifies a segment by operating and marketing carrier and flight, route, booking class,
    /// cabin, times, PNR and SegementID. The same SegementID spelling appears on Flight in the
    /// response, so the key carries across under one name.
    /// </summary>
    public class SeatMapRQ
    {
        public string OperatingCarrier { get; set; }
        public string OperatingFlightNumber { get; set; }
        public string MarketingCarrier { get; set; }
        public string MarketingFlightNumber { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string RBD { get; set; }
        public string CabinType { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public string PNR { get; set; }
        public string SegementID { get; set; }
    }
    
    /// <summary>
    /// Flat record of one chosen seat, keyed by SegmentID together with the route and flight
    /// number.
    /// </summary>
    public class SeatInfo
    {
        public string SeatNumber { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNumber { get; set; }
        public string SegmentID { get; set; }
    }

    #endregion

    #region Classes for controls used

    /// <summary>
    /// Ties a Xamarin.Forms Button to its seat state, and ButtonId gives each holder an identity
    /// separate from the Button reference.
    /// </summary>
    public class SeatMapCustomButton
    {
        
        public Button ButtonRef { get; set; }
        public Guid ButtonId { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public bool IsOccupid { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// ButtonRef here holds an Image, not a Button. Price data comes from BasePrice plus the local
    /// HasPrice and Price. IsCurrentlySelected sits beside IsSelected, so a seat can be marked in
    /// one without the other.
    /// </summary>
    public class SeatMapCustomLabel : BasePrice
    {
        public Image ButtonRef { get; set; }
        public Guid ButtonId { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public bool IsOccupid { get; set; }
        public DateTime Date { get; set; }
        public bool IsCurrentlySelected { get; set; }
        public string SeatNumber { get; set; }

        public bool HasPrice { get; set; }
        public string Price { get; set; }
        public List<string> Characterstics { get; set; }
    }

    #endregion Classes for controls used

    #region Seat Map Response

    public class SeatMapRS : OperationResult
    {
        public List<EnhancedSeatRS> ListSeatMapRS { get; set; }

        public SeatMapRS()
        {
            ListSeatMapRS = new List<EnhancedSeatRS>();
        }
    }

    public class EnhancedSeatRS
    {
        public string Equipment { get; set; }
        public Flight Flight { get; set; }
        public Cabin Cabin { get; set; }
    }

    /// <summary>
    /// FirstRow and LastRow are ints but Row.RowNumber is a string, so testing a row against this
    /// range needs parsing; for example, "12" must become 12 before comparing it with FirstRow.
    /// </summary>
    public class Cabin
    {
        public CabinClass CabinClass { get; set; }
        public List<Row> Row { get; set; }
        public List<Column> Column { get; set; }
        public int FirstRow { get; set; }
        public int LastRow { get; set; }
        public string ClassLocation { get; set; }
        public string SeatOccupationDefault { get; set; }
    }

    public class Limitations
    {
        public string Detail { get; set; }
    }

    public class Facilities
    {
        public string Detail { get; set; }
    }

    public class Row
    {
        public string RowNumber { get; set; }
        public List<Seat> Seat { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Every seat flag is an independent boolean, so a seat can be both OccupiedInd and
    /// ChargeableInd at once; the four detail lists hold free-text Detail entries and start null.
    /// </summary>
    public class Seat
    {
        public string Number { get; set; }
        public bool OccupiedInd { get; set; }
        public bool InoperativeInd { get; set; }
        public bool PremiumInd { get; set; }
        public bool ChargeableInd { get; set; }
        public bool ExitRowInd { get; set; }
        public bool RestrictedReclineInd { get; set; }
        public bool NoInfantInd { get; set; }
        public List<Occupation> lstOccupation { get; set; }
        public List<Limitations> lstLimitations { get; set; }
        public List<Facilities> lstFacilities { get; set; }
        public List<Location> lstLocation { get; set; }
    }

    public class Occupation
    {
        public string Detail { get; set; }
    }

    public class Location
    {
        public string Detail { get; set; }
    }

    public class Column
    {
        public string ColumnName { get; set; }
        public string Characteristics { get; set; }
    }

    public class CabinClass
    {
        public string RBD { get; set; }
    }

    /// <summary>
    /// lstMarketing allows several marketing carriers for the flight, while Operating holds exactly
    /// one.
    /// </summary>
    public class Flight
    {
        public DateTime DepartureDate { get; set; }
        public Operating Operating { get; set; }
        public List<Marketing> lstMarketing { get; set; }
        public string Destination { get; set; }
        public string Origin { get; set; }
        public string SegementID { get; set; }
    }

    /// <summary>
    /// Operating and Marketing have the same Carrier and Text shape but are separate types, so
    /// neither can be assigned to the other.
    /// </summary>
    public class Operating
    {
        public string Carrier { get; set; }
        public string Text { get; set; }
    }

    public class Marketing
    {
        public string Carrier { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Outcome of a seat reservation, adding a Success flag and a timeStamp to the OperationResult
    /// fields.
    /// </summary>
    public class SeatReseravationRS : OperationResult
    {
        public bool Success { get; set; }
        public DateTime timeStamp { get; set; }
    }
    #endregion Seat Map Response
}
