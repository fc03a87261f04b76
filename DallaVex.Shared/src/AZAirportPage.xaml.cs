/*
 * Lets the user pick an airport from an alphabetical list fed by either a departure source or an
 * arrival source. Each constructor stores one source, sets the other to null and marks the active
 * kind with IsAZDepartureAirport or IsAZArrivalAirport. OnAppearing uses those flags to choose
 * which LoadAirportList overload to call. The page starts busy and becomes not busy only after
 * that load finishes. IsViewModelInitialized stops later appearances from reloading until the
 * tabbed picker clears it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared.Interfaces;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AZAirportPage : AZAirportPageXaml
    {
        private IAZDepartureAirport _aZDepartureAirport;
        private IAZArrivalAirport _aZArrivalAirport;

        /// <summary>
        /// Departure form, and the only form that hands an airport exclusion list to the view
        /// model.
        /// </summary>
        public AZAirportPage(IAZDepartureAirport aZDepartureAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport countryCode = null, List<string> airportExcludeOptions = null)
        {
            _aZDepartureAirport = aZDepartureAirport;
            _aZArrivalAirport = null;
            ViewModel.IsAZArrivalAirport = false;
            ViewModel.IsAZDepartureAirport = true;
            // IsBusy and IsNotBusy are always set as an opposite pair, and OnAppearing flips both
            // once loading ends.
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy= false;
            ViewModel.AirportChanged = onAirportSelected;
            // The parameter named countryCode is an Airport and becomes the preselected airport.
            ViewModel.SelectedAirport = countryCode;
            ViewModel.AirportExcludeOptions = airportExcludeOptions;
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "airport.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            // All view model values are in place before the XAML is built and bound.
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Arrival form; it sets no AirportExcludeOptions, so no exclusion list reaches the view
        /// model from here.
        /// </summary>
        public AZAirportPage(IAZArrivalAirport aZArrivalAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport countryCode = null)
        {
            _aZArrivalAirport = aZArrivalAirport;
            _aZDepartureAirport = null;
            ViewModel.IsAZArrivalAirport = true;
            ViewModel.IsAZDepartureAirport = false;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            ViewModel.SelectedAirport = countryCode;
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "airport.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }
        protected override async void OnAppearing()
        {


            // The flag is set before the await, so if the page appears again while the load is
            // running, it does not start a second load.
            if (!ViewModel.IsViewModelInitialized)
            {
                ViewModel.IsViewModelInitialized = true;
                if(ViewModel.IsAZDepartureAirport)
                    await ViewModel.LoadAirportList(_aZDepartureAirport);
                else if (ViewModel.IsAZArrivalAirport)
                    await ViewModel.LoadAirportList(_aZArrivalAirport);
                // The search bar gets focus only after the list has loaded.
                airportListSearchBar.Focus();
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }

        }

        protected override void OnDisappearing()
        {
            airportListSearchBar.Unfocus();
           
        }
    }
    public class AZAirportPageXaml : BaseContentPage<AZAirportPageViewModel> { }
}
