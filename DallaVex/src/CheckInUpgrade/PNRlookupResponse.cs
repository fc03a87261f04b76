/*
 * Result of a lookup. The constructor creates the session data so it can be filled directly, while
 * reservation and GroupCheckinUrl stay null until set.
 */
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class PNRlookupResponse : OperationResult
    {
        public Reservation reservation { get; set; }
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public string GroupCheckinUrl { get; set; }

        public PNRlookupResponse()
        {
            checkInSabreDataRequest = new CookieSabreDataRequest();
        }

    }
}
