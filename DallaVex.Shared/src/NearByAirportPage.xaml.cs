/*
 * Shows the nearby-airports tab of the airport picker, in departure or arrival mode. A constructor
 * keeps one airport source, sets the matching mode flag, and passes the busy state, the selection
 * callback, the preselected airport, the code, the name and the direction to the view model. The
 * departure constructor also passes an exclude list. On appearing, the page loads the nearby list
 * once from the source chosen by the mode flags and then clears the busy state. It reloads only
 * after the initialized flag is reset.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared.Interfaces;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NearByAirportPage : NearByAirportPageXaml
    {
        /// <summary>
        /// Each constructor sets one of these two sources and nulls the other. OnAppearing picks
        /// between them by the view model's mode flags.
        /// </summary>
        IAZDepartureAirport _aZDepartureAirport;
        IAZArrivalAirport _aZArrivalAirport;
        /// <summary>
        /// Departure mode. The nearby tab is only created when a default airport country code
        /// exists in settings.
        /// </summary>
        public NearByAirportPage(IAZDepartureAirport aZDepartureAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport countryCode = null, List<string> airportExcludeOptions=null)
        {
            _aZDepartureAirport = aZDepartureAirport;
            _aZArrivalAirport = null;
            ViewModel.IsAZArrivalAirport = false;
            ViewModel.IsAZDepartureAirport = true;
            // The exclude list is handed to the view model as given and may be null.
            ViewModel.AirportExcludeOptions = airportExcludeOptions;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            // The parameter named countryCode is an Airport and is stored as the preselected
            // airport, not as a code.
            ViewModel.SelectedAirport = countryCode;
            ViewModel.AirportExcludeOptions = airportExcludeOptions;
            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS the tab bar shows this location icon; other platforms leave the icon
                // unset here.
                this.IconImageSource = "location.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            // View model values are all assigned before this call, so the first binding pass sees
            // the busy state and the mode.
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Arrival mode, with no exclude list passed.
        /// </summary>
        public NearByAirportPage(IAZArrivalAirport aZArrivalAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport countryCode = null)
        {
            // Arrival mode has no exclude list, so the view model keeps whatever exclude value it
            // had.
            _aZArrivalAirport = aZArrivalAirport;
            _aZDepartureAirport = null;
            ViewModel.IsAZArrivalAirport =true;
            ViewModel.IsAZDepartureAirport = false;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            ViewModel.SelectedAirport = countryCode;
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "location.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }
        protected override async void OnAppearing()
        {
            // The tabbed page resets this flag on each tab switch, so the nearby list is fetched
            // again whenever the tab reappears.
            if (!ViewModel.IsViewModelInitialized)
            {
                // Setting the flag before the await keeps a repeated OnAppearing during the load
                // from starting a second fetch.
                ViewModel.IsViewModelInitialized = true;
                if (ViewModel.IsAZDepartureAirport)
                    await ViewModel.LoadAirportList(_aZDepartureAirport);
                else if (ViewModel.IsAZArrivalAirport)
                    await ViewModel.LoadAirportList(_aZArrivalAirport);
                // Busy state ends only after the awaited load.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;

            }

        }

        protected override void OnDisappearing()
        {

        }
    }
    public class NearByAirportPageXaml : BaseContentPage<NearByAirportPageViewModel> { }
}
