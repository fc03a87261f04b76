using DallaVex.Booking.ViewModels.User;
using DallaVex.Shared;
using DallaVex.Shared.UI.Controls;
using DallaVex.Shared.UI.Converters;
using Xamarin.Forms;

namespace DallaVex.Booking.UI.Pages.User
{
    /// <summary>
    /// Page with no extra code-behind; its content and behaviour come from the base page and its
    /// view model.
    /// </summary>
    public class SelroRiaTermsAndConditionsXaml : BaseContentPage<SelroRiaTermsAndConditionsViewModel>
    {
        public SelroRiaTermsAndConditionsXaml()
        {
        }
    }
}
