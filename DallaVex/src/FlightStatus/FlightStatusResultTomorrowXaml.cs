/*
 * Page whose base class is bound to FlightStatusResultTomorrowViewModel; it adds no behavior of
 * its own.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultTomorrowXaml : BaseContentPage<FlightStatusResultTomorrowViewModel>
    {
        public FlightStatusResultTomorrowXaml()
        {
        }
    }
}
