using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking.UI.Pages.User
{
    public partial class SelroRiaTermsAndConditions : SelroRiaTermsAndConditionsXaml
    {
        public SelroRiaTermsAndConditions ()
		{
			// Loads the page layout from its XAML markup.
			InitializeComponent ();
		}
    }
}
