/*
 * Declares a page class whose base type takes FlightStatusResultYesterdayViewModel as type
 * argument; its constructor adds nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultYesterdayXaml : BaseContentPage<FlightStatusResultYesterdayViewModel>
    {
		public FlightStatusResultYesterdayXaml ()
		{
		}
    }
}
