/*
 * A list of FlightSegementGroup items that also carries settable summary values (duration,
 * departure, price, flags); none are computed from the items.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class FlightSegementGroupList : List<FlightSegementGroup>
    {
        DateTime departureDateTime;

        public int Duration { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public double Price { get; set; }
        public bool IsLowestPrice { get; set; }
        public bool IsRoundTrip { get; set; }
        /// <summary>
        /// Stored as text, separate from the numeric Price; nothing here keeps the two in step.
        /// </summary>
        public string TotalPrice { get; set; }
        public string TotalCurrency { get; set; }
        public bool IsItemListed { get; set; }
    }
}
