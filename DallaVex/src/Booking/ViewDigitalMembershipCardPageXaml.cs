/*
 * A page whose view model is ViewDigitalMembershipCardPageViewModel, set up through
 * BaseContentPage; its constructor adds nothing.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using DallaVex.Booking.ViewModels.User;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class ViewDigitalMembershipCardPageXaml : BaseContentPage<ViewDigitalMembershipCardPageViewModel>
    {
        public ViewDigitalMembershipCardPageXaml()
        {
        }
    }
}
