using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The Data block of a GetPNRBNPL answer: the booking's root record and the booking session
    /// the later payment continues.
    /// </summary>
    public class PNRBNPLData
    {
        public PNRRoot RootObject { get; set; }
        public Session sessionData { get; set; }
    }

    /// <summary>
    /// Root record of a held booking; commission is the agent commission on its price, if any.
    /// </summary>
    public class PNRRoot
    {
        public double? commission { get; set; }
    }

    /// <summary>
    /// Booking session of a held booking: the session cookies its payment calls send back.
    /// </summary>
    public class Session
    {
        public List<CookieSabreDataRequestKeyValues> SabreCookies { get; set; }

        public Session()
        {
            SabreCookies = new List<CookieSabreDataRequestKeyValues>();
        }
    }
}
