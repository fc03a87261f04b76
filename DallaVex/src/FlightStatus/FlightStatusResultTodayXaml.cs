/*
 * Declares a page whose generic base pairs it with FlightStatusResultTodayViewModel, adding
 * nothing of its own.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultTodayXaml : BaseContentPage<FlightStatusResultTodayViewModel>
    {
        /// <summary>
        /// Does nothing beyond the implicit base constructor call.
        /// </summary>
        public FlightStatusResultTodayXaml()
        {
        }
    }
}
