/*
 * Seat reservation request: a PNR and a list of SeatRes, each naming a passenger, segment, flight
 * and seat, with price data from BasePrice.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SeatReservationRQ
    {
        public string PNR { get; set; }
        public List<SeatRes> lstSeatRes { get; set; }
    }

    public class SeatRes : BasePrice
    {
        public bool IsSeatSkipped { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNumber { get; set; }
        /// <summary>
        /// Departure is held both as DepartureDateTime and as the string departureTime, each set on
        /// its own.
        /// </summary>
        public DateTime DepartureDateTime { get; set; }
        public string departureTime { get; set; }
        /// <summary>
        /// The passenger is identified both by the int PassengerIndex and by the string
        /// passengerId, and nothing here ties the two together.
        /// </summary>
        public int PassengerIndex { get; set; }
        public string passengerId { get; set; }
        public string NameNumber { get; set; }
        public string SeatNumber { get; set; }
        public bool SeatHasPrice { get; set; }
        public string SegmentId { get; set; }
        public bool BoardingPass { get; set; }
        public bool ChangeOfGauge { get; set; }
        public string Preference{get; set;}
       
    }
}
