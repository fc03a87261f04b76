/*
 * Wraps a CookieSabreDataRequest as the sole content of this request.
 */
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class MyTripsWebProfileRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }

}
