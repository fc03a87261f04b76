/*
 * Xamarin.Forms routing effect that resolves the platform effect registered as
 * Xamarin.LowestPriceButtonEffect.
 */
using Xamarin.Forms;

namespace DallaVex.Booking.Helpers
{
    public class LowestPriceButtonEffect : RoutingEffect
    {
        public LowestPriceButtonEffect() : base("Xamarin.LowestPriceButtonEffect")
        {
        }
    }
}
