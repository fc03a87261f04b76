/*
 * Models a lowest-fare search and its results, grouped by route, then month, then date range. Each
 * grouping level inherits LowestAmount, so every level carries its own total, fare, tax and
 * currency. CheapestFareSearchODEthiopianCal carries a flat daily list per route instead of month
 * groups.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
   public class LowestFareSearchRequest
    {
        public int cabinClass { get; set; }
        public string Airport { get; set; }
        public int ReturnDateRange { get; set; }
        public TripType TripType { get; set; }
    }

    public class LowestFareSearchResponse : OperationResult
    {
        public string Origin { get; set; }

        public List<LowestFareSearchOD> lowestFareSearches { get; set; }

        /// <summary>
        /// Creates the route list empty, so a search with no results still returns a usable list.
        /// </summary>
        public LowestFareSearchResponse()
        {
            lowestFareSearches = new List<LowestFareSearchOD>();
        }
    }

    /// <summary>
    /// Route level. MonthLowestfares is not pre-created, so it is null unless set.
    /// </summary>
    public class LowestFareSearchOD : LowestAmount
    {
        public OriginDestination OriginDestination { get; set; }

        public List<MonthLowestfare> MonthLowestfares { get; set; }
    }

    public class MonthLowestfare : LowestAmount
    {
        public string Month { get; set; }
        public string Year { get; set; }
        public List<DateRangeLowestfare> DateRangeLowestfares { get; set; }
    }

    /// <summary>
    /// DepartureDate and ArrivalDate are strings, so any date parsing happens in the code that
    /// reads them.
    /// </summary>
    public class DateRangeLowestfare : LowestAmount
    {
        public int Range { get; set; }
        public int SeatRemaining { get; set; }
        public bool SoldOut { get; set; }
        public string DepartureDate { get; set; }
        public string ArrivalDate { get; set; }

        public string EthiopianMonthYear { get; set; }
        public int Day { get; set; }
    }

    public class OriginDestination
    {
        public TripTypes TripType { get; set; }
        public string ArrivalAirport { get; set; }
        public string ArrivalAirportName { get; set; }
        public string DepartureAirport { get; set; }
        public string DepartureAirportName { get; set; }
        public string DestinationImage { get; set; }
        public string DestinationImage_Mini { get; set; }
    }

    /// <summary>
    /// Total, Fare and Tax are stored independently; nothing here keeps Total equal to Fare plus
    /// Tax. For example, the values 100, 80 and 15 are all accepted together.
    /// </summary>
    public class LowestAmount
    {
        public double Total { get; set; }

        public double Fare { get; set; }
        public double Tax { get; set; }
        public string Currency { get; set; }

    }

    public class CheapestFareSearchODEthiopianCal : LowestAmount
    {
        public OriginDestination OriginDestination { get; set; }

        public List<DateRangeLowestfare> CheapestFareDaily { get; set; }

    }
}
