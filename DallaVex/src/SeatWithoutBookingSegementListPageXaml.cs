/*
 * Gives the segment list page a concrete non-generic base bound to
 * SeatWithoutBookingSegementListViewModel through BaseContentPage.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public class SeatWithoutBookingSegementListPageXaml : BaseContentPage<SeatWithoutBookingSegementListViewModel>
    {
        public SeatWithoutBookingSegementListPageXaml()
        {
        }
    }
}
