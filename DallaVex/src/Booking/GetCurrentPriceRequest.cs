/*
 * Price request carrying only a CookieSabreDataRequest and a Flow, with no storefront number.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Current Price Request
    /// </summary>
    public class GetCurrentPriceRequest
    {
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public Flow Flow { get; set; }

    }
}
