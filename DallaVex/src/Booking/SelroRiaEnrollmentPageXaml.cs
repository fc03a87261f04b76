/*
 * A page whose view model is SelroRiaEnrollmentViewModel, set up through BaseContentPage; its
 * constructor adds nothing.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Booking;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class SelroRiaEnrollmentPageXaml : BaseContentPage<SelroRiaEnrollmentViewModel>
    {
        public SelroRiaEnrollmentPageXaml()
        {
        }
    }
}
