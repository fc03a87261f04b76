/*
 * Login step of the airport service booking. Its constructor stores the selected request on the
 * view model and immediately calls GetLoginToken. The close button cancels the whole booking after
 * a Yes/No prompt.
 */
using DallaVex.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirportServicesPragmaticLoginPage : AirportServicesPragmaticLoginPageXaml
    {
        public AirportServicesPragmaticLoginPage(SelectAirportServiceRequest selectedAirportService)
        {
            InitializeComponent();

            // A null request skips both the assignment and the GetLoginToken call, so the view
            // model's state stays unchanged.
            if (selectedAirportService != null)
            {
                ViewModel.SelectedAirportServices = selectedAirportService;
                ViewModel.GetLoginToken();
            }
        }
        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var result = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, Shared.Resources.Yes, Shared.Resources.No);

            if (!result)
                return;

            await Navigation.PopToRootAsync();
        }
    }
}
