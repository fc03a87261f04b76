using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// One request can carry several seat operations for the same booking cookie data.
    /// </summary>
    public class SeatSelectRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        public List<SeatOperation> seatOperations { get; set; }

        public SeatSelectRequest()
        {
            seatOperations = new List<SeatOperation>();
        }
    }

    /// <summary>
    /// Seat change for one passenger on one segment.
    /// </summary>
    public class SeatOperation
    {
        /// <summary> 
        /// The error or success messages of the seat map
        /// </summary>
        public object messages { get; set; }

        /// <summary>
        /// Row and Column
        /// </summary>
        public string seatCode { get; set; }

        /// <summary>
        /// Associated flight segment
        /// </summary>
        public SelectedSegment selectedSegment { get; set; }

        /// <summary>
        /// Index of the passenger
        /// </summary>
        public int passengerIndex { get; set; }


    }
}
