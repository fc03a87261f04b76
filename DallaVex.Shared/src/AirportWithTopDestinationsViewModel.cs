/*
 * Backs an airport picker. It fetches airports through IAirportService, keeps only those with
 * TopDestinations, and narrows them by the selected airport's country, by an excluded airport code
 * and by the search text. The result is exposed as AirportList for binding. Two public mode flags
 * choose the service call: the departure list with favorites, the arrival list with favorites, or
 * all airports when neither flag is set. LoadAirportList fills the list, OnRefreshing refetches it
 * with the same filters except the text, and each change of SearchText reruns the whole
 * fetch-and-filter pass. Choosing an airport hands it to the AirportChanged callback and closes
 * the modal page.
 */
namespace DallaVex.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using DallaVex.Shared.Interfaces;
    using Plugin.Connectivity;
    using Rg.Plugins.Popup.Services;
    using Xamarin.Forms;

    public class AirportWithTopDestinationsViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; every fetch in this class goes through it.
        /// </summary>
        private IAirportService _iAirportService;
        #region Constructor
        /// <summary>
        /// Chains to the service constructor, which sets up the default service and builds the
        /// commands.
        /// </summary>
        public AirportWithTopDestinationsViewModel() : this(null)
        {
        }

        /// <summary>
        /// Starts empty rather than null, so the Count checks after a failed or empty fetch see
        /// zero.
        /// </summary>
        private TrulyObservableCollection<Airport> _airportList = new TrulyObservableCollection<Airport>();

        /// <summary>
        /// Falls back to an AirportService on Keys.MicroServiceUrl when no service is injected,
        /// then wraps the async handlers in commands; the string parameter of OnRefreshingCommand
        /// is ignored.
        /// </summary>
        public AirportWithTopDestinationsViewModel(IAirportService iAirportService)
        {
            _iAirportService = iAirportService ?? new AirportService(new ApiService(Keys.MicroServiceUrl));
            this.OnFavoriteClickedCommand = new Command<Airport>(async (vm) => await this.OnFavorite_Clicked(vm));
            this.OnRefreshingCommand = new Command<string>(async (vm) => await this.OnRefreshing());
            this.OnAirportSelectedCommand = new Command<Airport>(
                async (airport) => await this.OnAirport_Selected(airport));
        }

        #endregion

        /// <summary>
        /// Callback set by whoever opens the picker; OnAirport_Selected does nothing while it is
        /// null.
        /// </summary>
        public Action<Airport> AirportChanged { get; set; }

        private bool noAirportFound = false;
        public bool NoAirportFound
        {
            get { return noAirportFound; }
            set
            {
                noAirportFound = value;
                SetPropertyChanged("NoAirportFound");
            }
        }

        string _noAirportMessage;

        public string NoAirportMessage
        {
            get { return _noAirportMessage; }
            set
            {
                _noAirportMessage = value;
                SetPropertyChanged("NoAirportMessage");
            }
        }

        public bool IsViewModelInitialized { get; set; }

        /// <summary>
        /// When this has a country code, fetched lists keep only airports of that country and drop
        /// this airport itself.
        /// </summary>
        public Airport SelectedAirport { get; set; }

        /// <summary>
        /// An airport code to leave out of fetched lists, compared case-insensitively; null or
        /// empty applies no code filter.
        /// </summary>
        public string AirportCode { get; set; }

        /// <summary>
        /// Name of the airport already chosen for the other direction, used only to word the
        /// warning when a search finds nothing.
        /// </summary>
        public string AirportName { get; set; }

        /// <summary>
        /// Picks the word for the other direction in that warning: true names Arrival, false names
        /// Departure.
        /// </summary>
        public bool IsDeparture { get; set; }

        bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                SetPropertyChanged("IsRefreshing");
            }
        }

        bool _isSearching;
        public bool IsSearching
        {
            get { return _isSearching; }
            set
            {
                SetPropertyChanged(ref _isSearching, value, "IsSearching");
            }
        }

        public TrulyObservableCollection<Airport> AirportList
        {
            get { return _airportList; }
            set
            {
                _airportList = value;
                SetPropertyChanged("AirportList");
            }
        }

        public string _searchText;
        /// <summary>
        /// Setting it starts OnSearchTextChanged before the change is raised. The returned task is
        /// not awaited, so the setter returns at the search's first await and AirportList is
        /// replaced later.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                this.OnSearchTextChanged();
                SetPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// Supplies SelectedArrivalAirport to the departure-list call when IsAZDepartureAirport is
        /// set.
        /// </summary>
        public IAZDepartureAirport _aZDepartureAirport;
        /// <summary>
        /// Supplies SelectedDepartureAirport to the arrival-list call when IsAZArrivalAirport is
        /// set.
        /// </summary>
        public IAZArrivalAirport _aZArrivalAirport;
        /// <summary>
        /// Mode flags read by the fetch paths; if both are true, the departure branch wins because
        /// it is tested first.
        /// </summary>
        public bool IsAZDepartureAirport;
        public bool IsAZArrivalAirport;

        public ICommand OnFavoriteClickedCommand { get; private set; }

        public ICommand OnRefreshingCommand { get; private set; }

        public ICommand OnAirportSelectedCommand { get; private set; }

        /// <summary>
        /// Calls GetAllAirportsAsync whatever the mode flags are, and applies none of the country,
        /// code or text filters. A null response keeps the previous list. The busy flags are reset
        /// after the try, so they clear even when the fetch throws.
        /// </summary>
        public async Task LoadAirportList()
        {
            try
            {
                this.NoAirportFound = false;
                var response = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (response?.AirportList != null)
                {
                    this.AirportList = new TrulyObservableCollection<Airport>(response.AirportList.Where(a => a.TopDestinations != null));
                }

                // With no airports left, the generic message is shown; the offline check below may
                // replace it with the connection hint.
                if (this.AirportList?.Count < 1)
                {
                    this.NoAirportFound = true;
                    this.NoAirportMessage = Resources.NoAirportFound;
                }

                // When offline, the network error message is shown whether or not airports were
                // found, but the connection hint replaces the text only when the list is empty.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    if (this.AirportList.Count < 1)
                    {
                        this.NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                    }

                    AppUserFreindlyMessage.NetworErrorMessage();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

            this.IsBusy = false;
            this.IsNotBusy = true;
        }

        /// <summary>
        /// Toggles the favorite mark of the tapped airport. In a departure or arrival mode it first
        /// caches the airport as a favorite for that direction; in neither mode nothing is cached.
        /// It then refetches the list with favorites. Only if the tapped code appears there does it
        /// flip IsFavorite on that fetched entry and on each displayed entry with the same code, so
        /// a code missing from the response leaves the screen unchanged.
        /// </summary>
        public async Task OnFavorite_Clicked(Airport favoriteAirport)
        {
            List<Airport> airportList = new List<Airport>();
            AirportsResponse response = new AirportsResponse();

            try
            {
                if (this.IsAZDepartureAirport)
                {
                    await _iAirportService.CacheFavoriteDepartureAirportsAsync(favoriteAirport);
                    response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (this.IsAZArrivalAirport)
                {
                    await _iAirportService.CacheFavoriteArrivalAirportsAsync(favoriteAirport);
                    response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    response = await _iAirportService.GetAllAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                }

                // A null response leaves airportList null, which the check below treats as no
                // match.
                airportList = response?.AirportList;

                if (airportList != null && airportList?.Count > 0)
                {
                    foreach (var fairport in airportList)
                    {
                        if (fairport.AirportCode == favoriteAirport.AirportCode)
                        {
                            fairport.IsFavorite = !fairport.IsFavorite;

                            // All serves as a loop here: the lambda returns true for each element,
                            // so every displayed airport is visited and the matching ones are
                            // flipped and recolored.
                            AirportList.All(airport =>
                            {
                                if (airport.AirportCode == favoriteAirport.AirportCode)
                                {
                                    airport.IsFavorite = !airport.IsFavorite;
                                    // Favorites get one color pair and the rest get the default
                                    // pair, so the row styling follows the new IsFavorite value.
                                    if (airport.IsFavorite)
                                    {
                                        airport.FavoriteColor = "FFBF00";
                                        airport.TextColor = "517842";
                                    }
                                    else
                                    {
                                        airport.FavoriteColor = "D8D8D8";
                                        airport.TextColor = "000000";
                                    }
                                }

                                return true;
                            });

                            // Stops after the first fetched match; the displayed list was already
                            // fully updated above.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, favoriteAirport);
            }
        }

        /// <summary>
        /// Rebuilds AirportList from a fresh fetch on each call. It picks the service call by mode,
        /// keeps airports with TopDestinations, applies the country and code filters, and then the
        /// search text. If the fetch yields no airports, the displayed list stays as it was, and
        /// NoAirportFound is then set from whatever that list holds.
        /// </summary>
        public async Task OnSearchTextChanged()
        {
            this.NoAirportFound = false;
            List<Airport> airportList = new List<Airport>();
            AirportsResponse response = new AirportsResponse();

            try
            {
                if (this.IsAZDepartureAirport)
                {
                    response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (this.IsAZArrivalAirport)
                {
                    response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    response = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                }

                airportList = response?.AirportList.Where(a => a.TopDestinations != null).ToList();

                if (airportList?.Count > 0)
                {
                    // Keeps airports in the selected airport's country other than the selected
                    // one, both compared ignoring case. For example, a selected airport AAA in
                    // country XX keeps every XX airport except AAA.
                    if (this.SelectedAirport?.CountryCode != "" && this.SelectedAirport?.CountryCode != null)
                    {
                        airportList = airportList?.Where(a =>
                            string.Equals(a.CountryCode, this.SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(a.AirportCode, this.SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase))?.ToList();
                    }

                    if (this.AirportCode != "" && this.AirportCode != null)
                    {
                        airportList = airportList?.Where(a => a.AirportCode.ToLower() != this.AirportCode.ToLower()).ToList();
                    }

                    // A non-empty search narrows the list and sets IsSearching; an empty one
                    // restores the full filtered list in the else branch.
                    if (this.SearchText != "" && this.SearchText != null)
                    {
                        this.IsSearching = true;
                        TrulyObservableCollection<Airport> filteredAiports = new TrulyObservableCollection<Airport>();

                        // Exactly three characters is tried first as a code-style search. It keeps
                        // English names containing the text and sorts airports whose code starts
                        // with it to the front, since OrderByDescending on a bool puts true before
                        // false. For example, with "abc" an airport coded ABC is listed ahead of
                        // the other matches.
                        if (this.SearchText.Length == 3)
                        {
                            filteredAiports = new TrulyObservableCollection<Airport>(airportList.Where(a =>
                                                                                    a.AirportNameEN.ToLower().Contains(this.SearchText.ToLower()))
                                                                                        .OrderByDescending(x => x.AirportCode.ToLower().StartsWith(this.SearchText.ToLower())).Select(x => x));
                        }

                        // Other lengths, or a three-character search with no hits, fall back to
                        // name search. In Amharic both the local and English names are matched,
                        // with null names treated as empty; otherwise only AirportName is matched.
                        // Either way, names starting with the text come first.
                        if (this.SearchText.Length != 3 || filteredAiports?.Count == 0)
                        {
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.Amharic))
                            {
                                filteredAiports = new TrulyObservableCollection<Airport>(airportList.Where(a => (((a.AirportName ?? "").ToLower().Contains(this.SearchText?.ToLower()) || (a.AirportNameEN??"").ToLower().Contains(this.SearchText?.ToLower()))))
                                                                                                          .OrderByDescending(x => ((x.AirportName ?? "").ToLower().StartsWith(this.SearchText?.ToLower()) || (x.AirportNameEN??"").ToLower().StartsWith(this.SearchText?.ToLower()))).Select(x => x));
                            }
                            else
                            {
                                filteredAiports = new TrulyObservableCollection<Airport>(airportList.Where(a =>
                                                                                                        a.AirportName.ToLower().Contains(this.SearchText.ToLower()))
                                                                                                            .OrderByDescending(x => x.AirportName.ToLower().StartsWith(this.SearchText.ToLower())).Select(x => x));
                            }


                        }

                        // With no hits: if the text is part of AirportName, the toast warns that
                        // this airport is already taken for the other direction; otherwise it says
                        // no airport is available.
                        if (filteredAiports.Count == 0)
                        {
                            if (this.AirportName != null && this.SearchText != null)
                            {
                                if (this.AirportName.ToLower().Contains(this.SearchText.ToLower()))
                                {
                                    ($"{this.AirportName} {Resources.IsAreadySelectedOn} {(this.IsDeparture ? "Arrival" : "Departure")}").ToToast(ToastNotificationType.Warning, Resources.Warning);
                                }
                                else
                                {
                                    Resources.NoAvailableAirport.ToToast(ToastNotificationType.Warning, Resources.Warning);
                                }
                            }

                            if (this.AirportName == null && this.SearchText != null)
                            {
                                Resources.NoAvailableAirport.ToToast(ToastNotificationType.Warning, Resources.Warning);
                            }
                        }

                        // Replaced even when empty, so the NoAirportFound check below can fire.
                        this.AirportList = filteredAiports;
                    }
                    else
                    {
                        // No search text: the list shows every airport that passed the country and
                        // code filters.
                        this.IsSearching = false;
                        this.AirportList = new TrulyObservableCollection<Airport>(airportList);
                    }
                }

                if (this.AirportList?.Count < 1)
                {
                    this.NoAirportFound = true;
                    this.NoAirportMessage = Resources.NoAirportFound;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, airportList);
            }
        }

        /// <summary>
        /// Acts only when both a callback and an airport are present. The callback runs before the
        /// modal is popped, so the opener receives the choice before this page closes.
        /// </summary>
        private async Task OnAirport_Selected(Airport airport)
        {
            if (this.AirportChanged != null && airport != null)
            {
                this.AirportChanged.Invoke(airport);
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            }
        }

        /// <summary>
        /// Refetches with the same mode choice and the same country and code filters as
        /// OnSearchTextChanged, but ignores SearchText. Unlike the search path, a non-null result
        /// replaces AirportList even when it is empty. The refreshing and busy flags are set first
        /// and reset after the try, so the spinner stops even when the fetch throws.
        /// </summary>
        public async Task OnRefreshing()
        {
            this.IsRefreshing = true;
            this.IsBusy = true;
            this.IsNotBusy = false;
            this.NoAirportFound = false;

            List<Airport> airportList = new List<Airport>();
            AirportsResponse response = new AirportsResponse();

            try
            {
                if (this.IsAZDepartureAirport)
                {
                    response = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (this.IsAZArrivalAirport)
                {
                    response = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, this._aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    response = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                }

                airportList = response?.AirportList.Where(a => a.TopDestinations != null).ToList();

                if (airportList != null)
                {
                    if (this.SelectedAirport?.CountryCode != "" && this.SelectedAirport?.CountryCode != null)
                    {
                        airportList = airportList.Where(a =>
                            string.Equals(a.CountryCode, this.SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(a.AirportCode, this.SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }

                    if (this.AirportCode != "" && this.AirportCode != null)
                    {
                        airportList = airportList.Where(a => a.AirportCode.ToLower() != this.AirportCode.ToLower()).ToList();
                    }

                    this.AirportList = new TrulyObservableCollection<Airport>(airportList);
                }

                if (this.AirportList.Count < 1)
                {
                    this.NoAirportFound = true;
                    this.NoAirportMessage = Resources.NoAirportFound;
                }

                // Same offline handling as LoadAirportList.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    if (this.AirportList.Count < 1)
                    {
                        this.NoAirportMessage = Resources.NoAirportFoundPleaseCheckYourInternetConnection;
                    }

                    AppUserFreindlyMessage.NetworErrorMessage();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, airportList);
            }

            this.IsRefreshing = false;
            this.IsBusy = false;
            this.IsNotBusy = true;
        }
    }
}
