/*
 * Fills the page's view model with one service and either a passenger name or a selected
 * passenger, then has it prepare itself; the close button asks for confirmation before returning
 * to the root of the navigation stack.
 */
using DallaVex.Shared;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableTimeSlotPage : AvailableTimeSlotPageXaml
    {
        public AvailableTimeSlotPage(string PaxName,Servicelist service)
        {
            InitializeComponent();
            ViewModel.Service = service;
            ViewModel.PaxName = PaxName;
            // Called only after the service and passenger name are assigned, so it runs with both
            // already set.
            ViewModel.PrepareViewModel();
        }
        public AvailableTimeSlotPage(ServicePassengerList selectedPassenger, Servicelist service)
        {
            InitializeComponent();
            ViewModel.Service = service;
            ViewModel.SelectedPassenger = selectedPassenger;
            ViewModel.PrepareViewModel();
        }

        private async void CloseButton_Clicked(object sender, System.EventArgs args)
        {
            var result = await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToNavigateToHomePage, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
            // DisplayAlert returns true only for the Yes button, so answering No leaves this page
            // open.
            if (result)
                await Navigation.PopToRootAsync();
        }
    }
}
