/*
 * Shows a searchable airport list and passes the chosen airport to the given callback.
 * IsViewModelInitialized limits loading to the first appearance, and the busy state is dropped
 * once the list arrives.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirportWithTopDestinations : AirportWithTopDestinationsXaml
    {
        public AirportWithTopDestinations(System.Action<Airport> onAirportSelected)
        {
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "airport.png";
            }

            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);

        }

        protected override async void OnAppearing()
        {


            if (!ViewModel.IsViewModelInitialized)
            {
                // The flag is set before the await, so an appearance during loading does not
                // trigger a reload.
                ViewModel.IsViewModelInitialized = true;
                await ViewModel.LoadAirportList();
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
                // Unlike the alphabetical page, this page clears the busy flags before it focuses
                // the search bar.
                airportListSearchBar.Focus();
            }

        }

        protected override void OnDisappearing()
        {

            airportListSearchBar.Unfocus();

        }


        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }
    }
    public class AirportWithTopDestinationsXaml : BaseContentPage<AirportWithTopDestinationsViewModel> { }
}
