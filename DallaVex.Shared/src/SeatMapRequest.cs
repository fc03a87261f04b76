/*
 * Adds nothing to CookieSabreDataRequest beyond giving the request its own type.
 */
namespace DallaVex.Shared
{
    public class SeatMapRequest : CookieSabreDataRequest
    {
        public SeatMapRequest() { }
    }
}
