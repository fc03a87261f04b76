/*
 * Declares a Xamarin.Forms page tied to FlightStatusTrackingViewModel through BaseContentPage,
 * with no logic of its own.
 */
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex.FlightStatus
{
    public class FlightStatusTrackingPageXaml : BaseContentPage<FlightStatusTrackingViewModel>
    {
         /// <summary>
         /// The body is empty, but the parameterless base constructor still runs first.
         /// </summary>
         public FlightStatusTrackingPageXaml ()
         {
         }
    }
}
