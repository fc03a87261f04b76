/*
 * Declares a non-generic page type that fixes BaseContentPage to the seat map passenger-list view
 * model.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public class PassengerListForChangeSeatMapXaml : BaseContentPage<PassengerListForChangeSeatMapViewModel>
    {
         public PassengerListForChangeSeatMapXaml()
        {
        }
    }
}
