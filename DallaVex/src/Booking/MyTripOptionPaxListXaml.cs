/*
 * Base page type that ties the passenger list page to MyTripOptionPaxListXamlViewModel.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public class MyTripOptionPaxListXaml : BaseContentPage<MyTripOptionPaxListXamlViewModel>
    {
        public MyTripOptionPaxListXaml()
        {
        }
    }
}
