/*
 * Request carrying a CookieSabreDataRequest, a storefront number and a Flow, the same three fields
 * AddAncillaryRequest starts with.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Ancillary Request Payload
    /// </summary>
    public class AncillaryRequest
    {
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public int Storefront { get; set; }
        public Flow Flow { get; set; }
    }
}
