/*
 * Request body for fetching seat maps: session data, passengers with their special service codes,
 * segment ids, currency and whether all cabins are wanted.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class CheckInSeatMapRequest {
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public bool returnSession { get; set; }
        /// <summary>
        /// The constructor leaves this null until it is assigned.
        /// </summary>
        public List<PassengerSeatMap> passengers { get; set; }
        public List<string> segmentIds { get; set; }
        public string currency { get; set; }
        public bool includeAllCabins { get; set; }
        public CheckInSeatMapRequest() {
        }
    }
    
    public class PassengerSeatMap {
        public string id { get; set; }
        public List<string> specialServiceCodes { get; set; }
    }
}
