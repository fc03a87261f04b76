/*
 * Builds the terms page from XAML, then prepares its view model inside a HUD scope.
 */
using DallaVex.Shared;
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
			// Initialize is async void, so the constructor returns before preparation finishes.
			Initialize ();
		}

		protected override async void Initialize ()
		{
			base.Initialize ();
			// The HUD is disposed once PrepareViewModel completes or throws.
			using (new HUD ())
			{
				await ViewModel.PrepareViewModel ();
			}
		}
    }
}
