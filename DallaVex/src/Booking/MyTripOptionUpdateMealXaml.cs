/*
 * Base page for the meal update page, typed to MyReservationTripOptionPaxUpdateViewModel, with no
 * added behaviour.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public class MyTripOptionUpdateMealXaml : BaseContentPage<MyReservationTripOptionPaxUpdateViewModel>
    {
        public MyTripOptionUpdateMealXaml()
        {
        }
    }
}
