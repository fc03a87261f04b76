/*
 * Builds a tabbed airport picker with an alphabetical tab, a favourites tab and, when settings
 * hold a default airport country, a nearby tab. Every tab shares the same source, callback and
 * presets. The two short constructors forward to the full ones with isFromSettings false and no
 * preset airport. The full ones choose the title from isFromSettings and from whether the source
 * is departure or arrival. Each tab change clears every child's initialization flag, so each tab
 * reloads the next time it appears.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Shared.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirportPickerTabbedPage : TabbedPage
    {
        /// <summary>
        /// The shorter forms the booking, multi-city and next-flight pages use: a picker for a
        /// search (not for settings), with no country preset.
        /// </summary>
        public AirportPickerTabbedPage(IAZDepartureAirport aZDepartureAirport, Action<Airport> onAirportSelected, string airportCode, string airportName, bool isDeparture = true)
            : this(aZDepartureAirport, onAirportSelected, airportCode, airportName, isDeparture, false, null)
        {
        }

        /// <summary>
        /// Arrival counterpart of the short form; here isDeparture defaults to false rather than
        /// true.
        /// </summary>
        public AirportPickerTabbedPage(IAZArrivalAirport aZArrivalAirport, Action<Airport> onAirportSelected, string airportCode, string airportName, bool isDeparture = false)
            : this(aZArrivalAirport, onAirportSelected, airportCode, airportName, isDeparture, false, null)
        {
        }

        /// <summary>
        /// Departure form; the exclusion list is passed to all three tabs alike.
        /// </summary>
        public AirportPickerTabbedPage(IAZDepartureAirport aZDepartureAirport, Action<Airport> onAirportSelected, string airportCode, string airportName, bool isDeparture, bool isFromSettings, Airport countryCode,List<string> airportExcludeOptions=null)
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            // On iOS the selected tab colour and the bar background are both set to white.
            if (Device.RuntimePlatform == Device.iOS)
            {
                SelectedTabColor = Color.White;
                BarBackgroundColor = Color.White;
            }
            if (isFromSettings)
            {
                this.Title = DallaVex.Shared.Resources.DefaultAirport;
            }
            else
            {
                this.Title = DallaVex.Shared.Resources.DepartureAirport;
            }
            Children.Add(new AZAirportPage(aZDepartureAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode, airportExcludeOptions));
            Children.Add(new FavoritesAirportPage(aZDepartureAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode, airportExcludeOptions));
            // The nearby tab exists only when settings hold a default airport country; without one
            // the picker has two tabs, and OnCurrentPageChanged relies on that count.
            if (Settings.Current.DefaultAirportCountryCode != null)
            {
                Children.Add(new NearByAirportPage(aZDepartureAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode, airportExcludeOptions));
            }
        }

        /// <summary>
        /// Arrival form; on iOS it sets only the bar background, not the selected tab colour, and
        /// it passes no exclusion list.
        /// </summary>
        public AirportPickerTabbedPage(IAZArrivalAirport aZArrivalAirport, Action<Airport> onAirportSelected, string airportCode, string airportName, bool isDeparture, bool isFromSettings, Airport countryCode)
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            if (Device.RuntimePlatform == Device.iOS)
            {
                BarBackgroundColor = Color.White;
            }
            if (isFromSettings)
            {
                this.Title = DallaVex.Shared.Resources.DefaultAirport;
            }
            else
            {
                this.Title = DallaVex.Shared.Resources.ArrivalAirport;
            }
            Children.Add(new AZAirportPage(aZArrivalAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode));
            Children.Add(new FavoritesAirportPage(aZArrivalAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode));
            if (Settings.Current.DefaultAirportCountryCode != null)
            {
                Children.Add(new NearByAirportPage(aZArrivalAirport, onAirportSelected, airportCode, airportName, isDeparture, countryCode));
            }

        }
      
        /// <summary>
        /// Children are cast by position, so the order here must match the order the constructors
        /// add them in.
        /// </summary>
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            // Example: with a default country set there are 3 children; moving from the
            // alphabetical tab to favourites clears all three flags, so going back to the first
            // tab runs LoadAirportList again.
            if (Children.Count == 3)
            {
                (((AZAirportPage)Children[0]).BindingContext as AZAirportPageViewModel).IsViewModelInitialized = false;
                (((FavoritesAirportPage)Children[1]).BindingContext as FavoritesAirportViewModel).IsPageInitialized = false;
                (((NearByAirportPage)Children[2]).BindingContext as NearByAirportPageViewModel).IsViewModelInitialized = false;
            }
            if (Children.Count == 2)
            {

                (((AZAirportPage)Children[0]).BindingContext as AZAirportPageViewModel).IsViewModelInitialized = false;
                (((FavoritesAirportPage)Children[1]).BindingContext as FavoritesAirportViewModel).IsPageInitialized = false;
            }

        }



        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }


        /// <summary>
        /// Clear closes the modal exactly like Close and never calls the selection callback.
        /// </summary>
        async void ClearButton_Clicked(object sender, EventArgs args)
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }
    }
}
