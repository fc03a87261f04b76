/*
 * Shows the favourite-airports tab of the airport picker, in departure or arrival mode. Each
 * constructor stores one airport source and sets the matching mode flag on the view model. It also
 * sets the busy state, the selection callback, the preselected airport, the code, the name and the
 * direction flag. OnAppearing then loads the list from the source that matches the mode and clears
 * the busy state. The load runs once until the page's initialized flag is reset.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared.Interfaces;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoritesAirportPage : FavoritesAirportPageXaml
    {
        /// <summary>
        /// Each constructor sets one of these two sources and nulls the other. The view model's
        /// mode flags, not a null check, decide which one OnAppearing passes to the loader.
        /// </summary>
        IAZDepartureAirport _aZDepartureAirport;
        IAZArrivalAirport _aZArrivalAirport;
        public List<string> AirportExcludeOptions { get; set; }
        /// <summary>
        /// Departure mode with an exclude list. The flags set here decide which loader runs in
        /// OnAppearing.
        /// </summary>
        public FavoritesAirportPage(IAZDepartureAirport aZDepartureAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport selectedAirport = null, List<string> airportExcludeOptions = null)
        {
            _aZDepartureAirport = aZDepartureAirport;
            _aZArrivalAirport = null;
            ViewModel.IsAZArrivalAirport = false;
            ViewModel.IsAZDepartureAirport = true;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            // Stored as given, so it stays null when the caller presets no airport.
            ViewModel.SelectedAirport = selectedAirport;
            ViewModel.AirportExcludeOptions = airportExcludeOptions;
            // Only iOS gets this tab icon; other platforms keep the page's default.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "favorite.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            // Runs after every view model value is set, so the first binding pass already sees the
            // busy state, the mode and the callback.
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Arrival mode, with no exclude list.
        /// </summary>
        public FavoritesAirportPage(IAZArrivalAirport aZArrivalAirport, Action<Airport> onAirportSelected, string airportCode = null, string airportName = null, bool isDeparture = false, Airport selectedAirport = null)
        {
            _aZDepartureAirport = null;
            _aZArrivalAirport = aZArrivalAirport;
            ViewModel.IsAZArrivalAirport = true;
            ViewModel.IsAZDepartureAirport = false;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.AirportChanged = onAirportSelected;
            ViewModel.SelectedAirport = selectedAirport;
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "favorite.png";
            }
            ViewModel.AirportCode = airportCode;
            ViewModel.IsDeparture = isDeparture;
            ViewModel.AirportName = airportName;

            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }
        protected override async void OnAppearing()
        {


            // This view model uses IsPageInitialized rather than IsViewModelInitialized. The
            // tabbed page resets that flag on every tab change, forcing a reload.
            if (!ViewModel.IsPageInitialized)
            {
                // The flag is set before the await. A second OnAppearing during a slow load
                // therefore skips the block instead of starting another load.
                ViewModel.IsPageInitialized = true;
                // If neither mode flag were true, no load would run, but the busy state below
                // would still be cleared.
                if (ViewModel.IsAZDepartureAirport)
                    await ViewModel.LoadAirportList(_aZDepartureAirport);
                else if (ViewModel.IsAZArrivalAirport)
                    await ViewModel.LoadAirportList(_aZArrivalAirport);
                // Busy is cleared after the load, whichever source was used.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;

            }

        }
    }
    public class FavoritesAirportPageXaml : BaseContentPage<FavoritesAirportViewModel> { }
}
