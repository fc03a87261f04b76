/*
 * Empty page class that only supplies AvailabletimeSlotViewModel as BaseContentPage's type
 * argument.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class AvailableTimeSlotPageXaml:BaseContentPage<AvailabletimeSlotViewModel>
    {
        public AvailableTimeSlotPageXaml()
        {
        }
    }
}
