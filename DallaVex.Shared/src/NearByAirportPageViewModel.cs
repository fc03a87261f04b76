/*
 * Loads, filters and refreshes the list of nearby airports shown for picking a departure or
 * arrival airport, and lets the user toggle favorites and pick one. LoadAirportList records which
 * context is active and fetches the list. OnFavorite_Clicked and OnRefreshing rely on the public
 * IsAZDepartureAirport or IsAZArrivalAirport flag, which the caller sets, to decide which service
 * call to repeat. Every path replaces AirportList with a new filtered collection rather than
 * editing it. The same empty-result and connectivity check sets NoAirportMessage after each path.
 */
using DallaVex.Shared.Interfaces;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class NearByAirportPageViewModel : BaseViewModel
    {
        private IAirportService _iAirportService;
        private bool noAirportFound;
        private string _noAirportMessage;
        private bool _isRefreshing;
        /// <summary>
        /// Kept from the last LoadAirportList call so later favorite toggles and refreshes can
        /// repeat the same request; each overload nulls the other context field.
        /// </summary>
        public IAZDepartureAirport _aZDepartureAirport;
        public IAZArrivalAirport _aZArrivalAirport;
        /// <summary>
        /// Chooses the service call in OnFavorite_Clicked and OnRefreshing; the departure flag is
        /// checked first, so it wins when both are true.
        /// </summary>
        public bool IsAZDepartureAirport;
        public bool IsAZArrivalAirport;

        /// <summary>
        /// The parameterless path passes null, so the service falls back to the default
        /// AirportService. The service constructor wires the commands.
        /// </summary>
        public NearByAirportPageViewModel() : this(null)
        {
        }

        #region Properties

        /// <summary>
        /// Starts as an empty collection so the Count checks in the load methods work even when the
        /// first response carries no list.
        /// </summary>
        TrulyObservableCollection<Airport> _airportList = new TrulyObservableCollection<Airport>();

        public Action<Airport> AirportChanged { get; set; }

        public bool NoAirportFound
        {
            get
            {
                return noAirportFound;
            }
            set
            {
                noAirportFound = value;
                SetPropertyChanged();
            }
        }

        public string NoAirportMessage
        {
            get
            {
                return _noAirportMessage;
            }
            set
            {
                _noAirportMessage = value;
                SetPropertyChanged();
            }
        }

        public bool IsViewModelInitialized { get; set; }

        public Airport SelectedAirport { get; set; }

        public string AirportCode { get; set; }

        public string AirportName { get; set; }

        public bool IsDeparture { get; set; }
        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                _isRefreshing = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Every filter step assigns a new instance here, and the setter raises the change
        /// notification so bindings pick up the replaced collection.
        /// </summary>
        public TrulyObservableCollection<Airport> AirportList
        {
            get
            {
                return _airportList;
            }
            set
            {
                _airportList = value;
                SetPropertyChanged();
            }
        }


        public ICommand OnFavoriteClickedCommand { private set; get; }
        public ICommand OnRefreshingCommand { private set; get; }

        public ICommand OnAirportSelectedCommand { private set; get; }

        /// <summary>
        /// Airport codes removed from the list after country filtering; matching is exact and
        /// case-sensitive.
        /// </summary>
        public List<string> AirportExcludeOptions { get; set; }

        public NearByAirportPageViewModel(IAirportService iAirportService) 
        {
            // A null argument builds the default service here, so _iAirportService is never null
            // after construction.
            _iAirportService = iAirportService ?? new AirportService(new ApiService(Keys.MicroServiceUrl));
            OnFavoriteClickedCommand = new Command<Airport>(async (vm) => await OnFavorite_Clicked(vm));
            OnRefreshingCommand = new Command<string>(async (vm) => await OnRefreshing());

            OnAirportSelectedCommand = new Command<Airport>(async (airport) => await OnAirport_Selected(airport));
        }

        #endregion

        #region Methods
        /// <summary>
        /// Departure overload: clears the arrival context and fetches departures for the arrival
        /// airport already chosen; a null argument throws here because nothing in this method
        /// catches it.
        /// </summary>
        public async Task LoadAirportList(IAZDepartureAirport aZDepartureAirport)
        {
            _aZDepartureAirport = aZDepartureAirport;
            _aZArrivalAirport = null;
            NoAirportFound = false;
            // The departure list is requested for the already selected arrival airport taken from
            // the passed context.
            var response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, aZDepartureAirport.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
            // When the response or its list is null, AirportList keeps its previous contents, so
            // the empty check below sees those earlier items.
            if (response?.AirportList != null)
            {

                // Both branches keep only airports whose country code matches
                // Settings.Current.DefaultAirportCountryCode, ignoring case.
                if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                {
                    AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase)));
                }
                else
                {
                    AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase)));
                }
                if (AirportExcludeOptions != null && AirportList != null && AirportList.Count > 0)
                {
                    // Each pass rebuilds the collection without one code; with the list [AAA, BBB,
                    // CCC] and exclusions [BBB, CCC], the first pass gives [AAA, CCC] and the
                    // second [AAA].
                    foreach (string airport in AirportExcludeOptions)
                    {
                        AirportList = new TrulyObservableCollection<Airport>(AirportList.Where(a => a.AirportCode != airport));
                    }
                }
            }



            // The generic empty message is set first and may be replaced by the offline message
            // below.
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoAirportFound;
            }

            // Offline, the message switches to the connectivity text only when the list is empty,
            // but the network popup shows either way.
            if (!CrossConnectivity.Current.IsConnected)
            {
                if (AirportList.Count < 1)
                {
                    NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                }
                AppUserFreindlyMessage.NetworErrorMessage();
            }

            // This clears the busy state after loading.
            IsBusy = false;
            // This method never sets the busy flags itself, so they end cleared whatever their
            // previous state.
            IsNotBusy = true;
        }

        /// <summary>
        /// Arrival overload: mirrors the departure one, keyed by the selected departure airport,
        /// but it does not apply AirportExcludeOptions.
        /// </summary>
        public async Task LoadAirportList(IAZArrivalAirport aZArrivalAirport)
        {
            _aZDepartureAirport = null;
            _aZArrivalAirport = aZArrivalAirport;
            NoAirportFound = false;
            var response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, aZArrivalAirport.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
            if (response?.AirportList != null)
            {

                if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                {
                    AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase)));
                }
                else
                {
                    AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase)));
                }
            }


            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoAirportFound;
            }

            if (!CrossConnectivity.Current.IsConnected)
            {
                if (AirportList.Count < 1)
                {
                    NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                }
                AppUserFreindlyMessage.NetworErrorMessage();
            }

            IsBusy = false;
            IsNotBusy = true;
        }

        /// <summary>
        /// Toggles the favorite state on the passed object itself, saves it through the service,
        /// then fetches the list again so favorites are shown.
        /// </summary>
        public async Task OnFavorite_Clicked(Airport favoriteAirport)
        {
            List<Airport> airportList = new List<Airport>();
            AirportsResponse response = new AirportsResponse();
            try
            {
                // The flag and both display colors are flipped together between two fixed color
                // pairs; if a later step throws, the toggled values stay on the object.
                if (favoriteAirport.IsFavorite)
                {
                    favoriteAirport.IsFavorite = false;
                    favoriteAirport.FavoriteColor = "D8D8D8";
                    favoriteAirport.TextColor = "000000";
                }
                else
                {
                    favoriteAirport.IsFavorite = true;
                    favoriteAirport.FavoriteColor = "FFBF00";
                    favoriteAirport.TextColor = "517842";
                }

                // When neither flag is set, no save or fetch happens and response stays the empty
                // AirportsResponse created above.
                if (IsAZDepartureAirport)
                {
                    await _iAirportService.CacheFavoriteDepartureAirportsAsync(favoriteAirport);
                    response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    await _iAirportService.CacheFavoriteArrivalAirportsAsync(favoriteAirport);
                    response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }
             
                if (response?.AirportList != null)
                {
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        // With a selected airport that has a country, the list drops both
                        // AirportCode and the selected airport's code and keeps only that country,
                        // all compared ignoring case.
                        AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(
                            a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)
                            &&
                            string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)
                           ));
                    }
                    else
                    {
                        AirportList = new TrulyObservableCollection<Airport>(response?.AirportList?.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase)));
                    }

                }
                if (AirportList.Count < 1)
                {
                    NoAirportFound = true;
                    NoAirportMessage = Resources.NoAirportFound;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    if (AirportList.Count < 1)
                    {
                        NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                    }
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
            }
            catch (Exception ex)
            {
                // A null favoriteAirport or any service failure ends here; the exception is logged
                // together with the airport and nothing is rethrown.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, favoriteAirport);
            }
        }

        private async Task OnAirport_Selected(Airport airport)
        {
            // Both the callback and the airport must be present; otherwise the tap does nothing
            // and the modal stays open.
            if (AirportChanged != null && airport != null)
            {
                AirportChanged.Invoke(airport);
                // The callback runs before the modal page is popped, so the receiver gets the
                // airport while this page is still on the stack.
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            }
        }

        /// <summary>
        /// Pull-to-refresh: sets the busy and refreshing flags, repeats the request for the active
        /// context, filters and reports emptiness; the flags are reset after the try block, so they
        /// clear even when an exception is logged.
        /// </summary>
        public async Task OnRefreshing()
        {
            IsRefreshing = true;
            IsBusy = true;
            IsNotBusy = false;
            NoAirportFound = false;
            List<Airport> airportList = new List<Airport>();
            AirportsResponse response = new AirportsResponse();
            try
            {
                if (IsAZDepartureAirport)
                {
                    response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }

                airportList = response?.AirportList;


                if (airportList != null)
                {
                    // A null or empty service list leaves AirportList unchanged.
                    if (airportList?.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                        {
                            // With a selected airport that has a country, only that country is
                            // kept, minus the selected airport itself.
                            airportList = airportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) && !string.Equals(a.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                        }
                        else
                        {
                            // Otherwise AirportCode is dropped using lowercase comparison, then
                            // the default country filter applies; an airport with a null code
                            // throws here and ends in the catch.
                            airportList = airportList.Where(a => !((a.AirportCode.ToLower().Equals(AirportCode?.ToLower())))).ToList();
                            airportList = airportList.Where(a => string.Equals(a.CountryCode, Settings.Current.DefaultAirportCountryCode, StringComparison.OrdinalIgnoreCase))?.ToList();
                        }
                        
                        AirportList = new TrulyObservableCollection<Airport>(airportList);

                        // Exclusions run on the already filtered collection; unlike
                        // LoadAirportList, the list is not required to be non-empty first.
                        if (AirportExcludeOptions != null)
                        {
                            foreach (string airport in AirportExcludeOptions)
                            {
                                AirportList = new TrulyObservableCollection<Airport>(AirportList.Where(a => a.AirportCode != airport));
                            }
                        }

                    }
                }


                // The null-conditional makes a null AirportList compare as false, so no message is
                // set in that case.
                if (AirportList?.Count < 1)
                {
                    NoAirportFound = true;
                    NoAirportMessage = Resources.NoAirportFound;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    if (AirportList?.Count < 1)
                    {
                        NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                    }
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportList);
            }
            IsRefreshing = false;
            IsBusy = false;
            IsNotBusy = true;
        }

        #endregion
    }
}
