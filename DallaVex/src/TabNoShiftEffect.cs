/*
 * Routing effect that resolves the platform effect registered as "Xamarin.TabNoShiftEffect".
 */
namespace DallaVex
{
    using Xamarin.Forms;

    internal class TabNoShiftEffect : RoutingEffect
    {
        public TabNoShiftEffect() : base("Xamarin.TabNoShiftEffect")
        {
        }
    }
}
