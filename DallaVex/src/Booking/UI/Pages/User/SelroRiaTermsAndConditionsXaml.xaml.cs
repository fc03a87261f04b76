/*
 * Declares a content page bound to SelroRiaTermsAndConditionsPageViewModel, whose constructor does
 * no work.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking.UI.Pages.User
{
    public class SelroRiaTermsAndConditionsXaml : BaseContentPage<SelroRiaTermsAndConditionsPageViewModel>
    {
        public SelroRiaTermsAndConditionsXaml()
        {
        }
    }
}
