/*
 * Fetches airport lists from IAirportService, keeps only favourites, narrows them by the selected
 * airport's country and by excluded codes, and publishes the result through AirportList for a
 * picker. Each LoadAirportList overload stores its direction's context object, which OnRefreshing
 * and OnFavorite_Clicked later read together with the IsAZDepartureAirport and IsAZArrivalAirport
 * flags, so a load is expected before a refresh. The two loads and the refresh each build a fresh
 * collection, assign it, then set NoAirportFound and NoAirportMessage from its count and from the
 * connectivity state. Choosing a row hands the airport to AirportChanged and closes the modal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared.Interfaces;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// Lists favourite airports for a departure or arrival picker, lets the user toggle a
    /// favourite, refresh the list and pick an airport, which is passed to AirportChanged.
    /// </summary>
    public class FavoritesAirportViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor and used by every load, refresh and favourite toggle.
        /// </summary>
        IAirportService _iAirportService;
        /// <summary>
        /// Starts as an empty collection, so the AirportList getter never returns null before the
        /// first load. Loads replace it whole rather than clearing it.
        /// </summary>
        ObservableCollection<Airport> _airportList = new ObservableCollection<Airport>();
        public FavoritesAirportViewModel() : this(null) { }
        public FavoritesAirportViewModel(IAirportService iAirportService)
        {
            // The parameterless constructor passes null, which falls back to a default service
            // built from Keys.MicroServiceUrl.
            _iAirportService = iAirportService ?? new AirportService(new ApiService(Keys.MicroServiceUrl));
            // The command parameter is the tapped Airport, passed straight to the toggle.
            OnFavoriteClickedCommand = new Command<Airport>(async (vm) => await OnFavorite_Clicked(vm));
            // The lambda's parameter is ignored, because a refresh reads all its inputs from the
            // view model's state.
            OnRefreshingCommand = new Command(async (vm) => await OnRefreshing());
            OnAirportSelectedCommand = new Command<Airport>(async (airport) => await OnAirport_Selected(airport));
        }
        /// <summary>
        /// Stored by the matching LoadAirportList overload and read later by OnRefreshing and
        /// OnFavorite_Clicked. Until a load runs it is null, and the null-conditional reads then
        /// pass null to the service.
        /// </summary>
        public IAZDepartureAirport _aZDepartureAirport;
        public IAZArrivalAirport _aZArrivalAirport;
        /// <summary>
        /// These two flags choose the service call in OnRefreshing and OnFavorite_Clicked. The
        /// departure flag is checked first, so if both are true the departure path wins.
        /// </summary>
        public bool IsAZArrivalAirport;
        public bool IsAZDepartureAirport;
        /// <summary>
        /// When null, nothing is excluded. It is applied by the departure load and by the refresh,
        /// but not by the arrival load.
        /// </summary>
        public List<string> AirportExcludeOptions { get; set; }
        public Action<Airport> AirportChanged { get; set; }
        /// <summary>
        /// Only its CountryCode and AirportCode are read. A null airport or an empty country skips
        /// the country filter.
        /// </summary>
        public Airport SelectedAirport { get; set; }
        public bool IsPageInitialized { get; set; }
        /// <summary>
        /// Removed from every list case-insensitively. If it is null, only airports whose code is
        /// also null are dropped, because string.Equals with two nulls returns true.
        /// </summary>
        public string AirportCode { get; set; }
        public string AirportName { get; set; }
        public bool IsDeparture { get; set; }
        public ObservableCollection<Airport> AirportList
        {
            get { return _airportList; }
            set { SetPropertyChanged(ref _airportList, value); }
        }
        bool _isSearching;
        public bool IsSearching
        {
            get { return _isSearching; }
            set { SetPropertyChanged(ref _isSearching, value); }
        }
        bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                SetPropertyChanged(nameof(IsRefreshing));
            }
        }
        bool _noAirportFound;
        public bool NoAirportFound
        {
            get { return _noAirportFound; }
            set
            {
                _noAirportFound = value;
                SetPropertyChanged(nameof(NoAirportFound));
            }
        }
        string _noAirportMessage;
        public string NoAirportMessage
        {
            get { return _noAirportMessage; }
            set
            {
                _noAirportMessage = value;
                SetPropertyChanged(nameof(NoAirportMessage));
            }
        }
        public ICommand OnFavoriteClickedCommand { get; set; }
        public ICommand OnRefreshingCommand { get; set; }
        public ICommand OnAirportSelectedCommand { get; private set; }

        /// <summary>
        /// Loads favourite arrival airports for the chosen departure. The result is always
        /// replaced, even on a null response, so earlier entries never linger.
        /// </summary>
        public async Task LoadAirportList(IAZArrivalAirport aZArrivalAirport)
        {
            NoAirportFound = false;
            ObservableCollection<Airport> airportList = new ObservableCollection<Airport>();
            _aZArrivalAirport = aZArrivalAirport;
            // aZArrivalAirport is dereferenced without a check, so it must not be null.
            AirportsResponse response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated, aZArrivalAirport.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
            if (response != null)
            {
                // A null AirportList makes the comparison false, so the empty collection is kept.
                // Example: favourites A in ET and B in KE, with SelectedAirport A in ET, lose B to
                // the country test and A to the code test, which leaves the list empty and sets
                // NoAirportFound.
                if (response.AirportList?.Count > 0)
                {
                    // Filters in order: favourites only; then, if SelectedAirport has a country,
                    // only that country without SelectedAirport itself; then AirportCode is
                    // dropped case-insensitively.
                    response.AirportList = response.AirportList.Where(a => a.IsFavorite).ToList();
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        response.AirportList = response.AirportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }
                    if (response.AirportList?.Count > 0)
                    {
                        foreach (Airport airport in response.AirportList)
                        {
                            if (!string.Equals(airport.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase))
                            {
                                // Builds a new Airport from each response entry. The two strings
                                // are the same TextColor and FavoriteColor values that
                                // OnFavorite_Clicked assigns when it marks a favourite.
                                airportList.Add(new Airport(airport, "517842", "FFBF00"));
                            }
                        }
                    }
                }
            }
            // Assigned before the count checks, so the view gets the new list even when it is
            // empty.
            AirportList = airportList;
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoFavoriteAirportFound;
            }
            // Offline runs still assign the list first. The message only changes to the
            // connectivity text when nothing was found.
            if (!CrossConnectivity.Current.IsConnected)
            {
                if (AirportList.Count < 1)
                {
                    NoAirportMessage = Resources.NoFavoriteAirportFoundPleaseCheckYourInternetConnection;
                }
                // The network message is shown whenever the device is offline, even if the list
                // has entries.
                AppUserFreindlyMessage.NetworErrorMessage();
            }
        }
        /// <summary>
        /// Same as the arrival load, plus removal of every code in AirportExcludeOptions. That
        /// comparison is case-sensitive, unlike the AirportCode check.
        /// </summary>
        public async Task LoadAirportList(IAZDepartureAirport aZDepartureAirport)
        {
            NoAirportFound = false;
            ObservableCollection<Airport> airportList = new ObservableCollection<Airport>();
            _aZDepartureAirport = aZDepartureAirport;
            // aZDepartureAirport is dereferenced here, so a null argument throws before any state
            // apart from NoAirportFound changes.
            AirportsResponse response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Priority.UserInitiated, aZDepartureAirport.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
            if (response != null)
            {
                if (response.AirportList?.Count > 0)
                {
                    var airports = response.AirportList.Where(a => a.IsFavorite).ToList();
                    response.AirportList = airports;
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        response.AirportList = response.AirportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }
                    if (response.AirportList?.Count > 0)
                    {
                        foreach (Airport airport in response.AirportList)
                        {
                            if (!string.Equals(airport.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase))
                            {
                                airportList.Add(new Airport(airport, "517842", "FFBF00"));
                            }
                        }
                        // The exclusion runs only inside the non-empty branch. An empty filtered
                        // list skips it and is assigned unchanged.
                        if (AirportExcludeOptions != null)
                        {
                            foreach (string airport in AirportExcludeOptions)
                            {
                                // Rebuilds the collection once per excluded code. Example: three
                                // codes make three passes over the list.
                                airportList = new TrulyObservableCollection<Airport>(airportList.Where(a => a.AirportCode != airport));
                            }
                        }

                    }
                }
            }
            AirportList = airportList;
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoFavoriteAirportFound;
            }
            if (!CrossConnectivity.Current.IsConnected)
            {
                if (AirportList.Count < 1)
                {
                    NoAirportMessage = Resources.NoFavoriteAirportFoundPleaseCheckYourInternetConnection;
                }
                AppUserFreindlyMessage.NetworErrorMessage();
            }
        }
        /// <summary>
        /// Toggles the favourite state and its colours in place, then stores the change through the
        /// service for the active direction and shows the list the service returns.
        /// </summary>
        public async Task OnFavorite_Clicked(Airport favoriteAirport)
        {
            // The passed object is changed in place, so the row already on screen switches state
            // before the service call returns.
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
            // If neither direction flag is set, only the colours change and nothing is stored.
            if (IsAZDepartureAirport)
            {
                // AirportList takes the service's returned list as it is. The favourite, country
                // and code filters used by the loads are not applied here.
                var favoriteAirports = await _iAirportService.CacheFavoriteDepartureAirportsAsync(favoriteAirport);
                AirportList = new ObservableCollection<Airport>(favoriteAirports);
                await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
            }
            else if (IsAZArrivalAirport)
            {
                // Same as the departure branch, but stored through the arrival cache call.
                var favoriteAirports = await _iAirportService.CacheFavoriteArrivalAirportsAsync(favoriteAirport);
                AirportList = new ObservableCollection<Airport>(favoriteAirports);
                await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated,_aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
            }
        }
        /// <summary>
        /// Reloads the list. The departure flag is checked before the arrival flag, and if neither
        /// is set all airports are fetched. The same filters as the loads are then applied.
        /// </summary>
        public async Task OnRefreshing()
        {
            // The busy flags are only reset at the end. An exception in the service call leaves
            // IsRefreshing true.
            IsRefreshing = true;
            // IsBusy and IsNotBusy are kept as opposites here and restored together at the end.
            IsBusy = true;
            IsNotBusy = false;
            NoAirportFound = false;
            ObservableCollection<Airport> airportList = new ObservableCollection<Airport>();
            AirportsResponse response = null;
            if (IsAZDepartureAirport)
            {
                response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
            }
            else if (IsAZArrivalAirport)
            {
                response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
            }
            else
            {
                // With no direction flag set, all airports are fetched, and the favourite filter
                // below then reduces them to favourites.
                response = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            }
            if (response != null)
            {
                if (response.AirportList?.Count > 0)
                {
                    // From here on the steps match the departure load, including
                    // AirportExcludeOptions, so a refresh of an arrival list can exclude codes
                    // that the arrival load did not.
                    response.AirportList = response.AirportList.Where(a => a.IsFavorite).ToList();
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        response.AirportList = response.AirportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }
                    if (response.AirportList?.Count > 0)
                    {
                        foreach (Airport airport in response.AirportList)
                        {
                            if (!string.Equals(airport.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase))
                            {
                                    airportList.Add(new Airport(airport, "517842", "FFBF00"));
                            }
                        }
                        if (AirportExcludeOptions != null)
                        {
                            foreach (string airport in AirportExcludeOptions)
                            {
                                airportList = new TrulyObservableCollection<Airport>(airportList.Where(a => a.AirportCode != airport));
                            }
                        }
                    }
                }
            }
            // The refresh result replaces the list even when the response was null, which empties
            // the view.
            AirportList = airportList;
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoFavoriteAirportFound;
            }
            if (!CrossConnectivity.Current.IsConnected)
            {
                if (AirportList.Count < 1)
                {
                    NoAirportMessage = Resources.NoFavoriteAirportFoundPleaseCheckYourInternetConnection;
                }
                AppUserFreindlyMessage.NetworErrorMessage();
            }
            // Reached only if nothing above threw, and this releases the pull-to-refresh
            // indicator.
            IsRefreshing = false;
            IsBusy = false;
            IsNotBusy = true;
        }
        async Task OnAirport_Selected(Airport airport)
        {
            // A null airport or no AirportChanged subscriber leaves the modal open.
            if (AirportChanged != null && airport != null)
            {
                // Invoked before the pop, so the caller has the airport before the modal closes.
                AirportChanged.Invoke(airport);
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            }
        }
    }
}
