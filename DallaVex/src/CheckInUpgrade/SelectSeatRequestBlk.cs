/*
 * Request for selecting several seats at once: session data plus one entry per seat, each naming a
 * seat number and a passenger flight id.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class SelectSeatRequestBlk {
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public bool returnSession { get; set; }
        public List<SeatSelectSingleRequest> selectSeatRequests { get; set; }
    }
    
    public class SeatSelectSingleRequest : BasePrice {
        public string seatNumber { get; set; }
        public string passengerFlightId { get; set; }
        /// <summary>
        /// Price is a string and HasPrice is set separately; nothing here derives one from the
        /// other.
        /// </summary>
        public string Price { get; set; }
        public bool HasPrice { get; set; }
    }

}
