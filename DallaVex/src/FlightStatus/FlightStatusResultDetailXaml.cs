/*
 * Ties the flight status detail page to its view model through the generic base content page.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultDetailXaml : BaseContentPage<FlightStatusResultDetailViewModel>
    {
        public FlightStatusResultDetailXaml()
        {
        }
    }
}
