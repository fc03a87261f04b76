/*
 * Request to update documents for one or more passengers of a session. The constructor creates the
 * session data and an empty passenger list. ReturnSession defaults to true and both Ignore flags
 * default to false.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class DocumentUpdateRQ
    {
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public bool ReturnSession { get; set; } = true;
        public List<PassengerDetail> passengerDetails { get; set; }
        public bool IgnoreDocumentUpdate { get; set; }
        public bool IgnoreTimaticVerify { get; set; }

        public DocumentUpdateRQ()
        {
            checkInSabreDataRequest = new CookieSabreDataRequest();
            passengerDetails = new List<PassengerDetail>();
        }
    }
}
