/*
 * Request for hotel and e-visa details. It takes the same booking lookup keys as a PNR lookup,
 * plus a request type, an earlier lookup result, eligibility flags, a target email address and
 * rendered content.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class HotelandEvisaRequest
    {
        public string pnr { get; set; }
        public string flightnum { get; set; }
        public string airport { get; set; }
        public string lastname { get; set; }
        public string frequentFlyerNumber { get; set; }
        public string frequentFlyerAirline { get; set; }
        public string virtualCouponRecordNumber { get; set; }
        public bool IsDeviceiOS { get; set; }
        public string Email { get; set; }
        public HotelAndVisaRequestType hotelAndVisaRequestType { get; set; }
        public PNRlookupResponse lookUpRespones { get; set; }
        public CheckInType CheckInType { get; set; }
        public bool IsHotelEligibile { get; set; }
        public bool IsevisaEligibile { get; set; }
        /// <summary>
        /// Holds one byte array per entry and stays null until assigned, because no constructor
        /// creates it.
        /// </summary>
        public List<byte[]> Html { get; set; } 
        public string personName { get; set; } 
    }
}
