using DallaVex.Shared;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Updates the contact and travel document details of the passengers chosen on the trip
    /// option passenger list (manage trip, passenger/DetailUpdate).
    /// </summary>
    public partial class MyTripOptionPax : MyTripOptionPaxXaml
    {
        public MyTripOptionPax(InitializeSeatsMTOResponse initializeSeatsMTOResponse,
            ObservableCollection<SelectedPNRPassenger> selectedPax, bool isFromTicketConfirmationPage = false)
        {
            ViewModel.PassengerList = selectedPax;
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            ViewModel.IsFromTicketConfirmationPage = isFromTicketConfirmationPage;

            InitializeComponent();

            if (Device.RuntimePlatform == "Android")
            {
                ViewModel.IsPlatformAndroid = true;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                ViewModel.IsPlatformiOS = true;
            }

            Initialize();
        }

        protected override async void Initialize()
        {
            NavigationPage.SetHasNavigationBar(this, true);

            ViewModel.SubmitButtonText = DallaVex.Shared.Resources.Next?.ToUpper();

            using (new HUD())
            {
                await this.ViewModel.PreparePassengerDetail();
                await this.ViewModel.UpdateUIElementDataAsync();
                await this.ViewModel.InitializeSelectedPaxDetailAsync();
            }
        }
    }
}
