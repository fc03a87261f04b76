/*
 * Code-behind for a page whose close button asks the user to confirm, and on Yes returns to the
 * navigation root.
 */
using DallaVex.Shared.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirportServicesPage : AirportServicesPageXaml
    {
        public AirportServicesPage()
        {
            InitializeComponent();
        }

        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            // DisplayAlert gives true when the accept (Yes) button is tapped.
            bool result = await DisplayAlert(Shared.Resources.AreYouSureYouWantToNavigateToHomePage, null, Shared.Resources.Yes, Shared.Resources.No);

            if (result == false)
            {
                return;
            }

            // Pops every page above the stack's root page.
            await Navigation.PopToRootAsync();
        }

    }
}
