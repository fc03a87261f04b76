/*
 * Backs an airport picker. It fetches departure, arrival or all airports from the airport service
 * and filters them against the current selection, a country and an exclusion list. It then splits
 * them into a recently-selected group and an all-airports group for a grouped list.
 * LoadAirportList fills AirportList, GrpAirportList and GrpAirportListBackup for one direction.
 * Search text changes, pull-to-refresh, favorite toggles and recent removals later refetch through
 * the same service and rebuild some or all of that state, choosing the service call from the
 * IsAZDepartureAirport and IsAZArrivalAirport flags and the stored direction context. Header taps
 * collapse or restore a group, and selecting an airport hands it to AirportChanged and closes the
 * modal page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared.Interfaces;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class AZAirportPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Service used for every fetch and cache call. The constructor replaces a null argument
        /// with a default AirportService, so this is not left null.
        /// </summary>
        IAirportService _iAirportService;
        /// <summary>
        /// The default constructor chains to the service constructor, which sets up the service
        /// and then creates the commands.
        /// </summary>
        public AZAirportPageViewModel() : this(null)
        {
        }

        /// <summary>
        /// Invoked by OnAirport_Selected with the tapped airport. While it is null, a tap does
        /// nothing at all, and the page does not close either.
        /// </summary>
        public Action<Airport> AirportChanged { get; set; }
        /// <summary>
        /// Empty-state flag. Both loads, the search and the refresh first reset it to false, and
        /// set it to true only when AirportList ends up with no items.
        /// </summary>
        bool noAirportFound;
        public bool NoAirportFound
        {
            get => noAirportFound;
            set
            {
                noAirportFound = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Text shown with the empty state. The loads and the refresh switch it to the
        /// check-your-connection resource when the device is offline and the list is empty; the
        /// search only ever sets the plain not-found text.
        /// </summary>
        string _noAirportMessage;
        public string NoAirportMessage
        {
            get { return _noAirportMessage; }
            set
            {
                _noAirportMessage = value;
                SetPropertyChanged();
            }
        }
        public AZAirportPageViewModel(IAirportService iAirportService)
        {
            // A null service falls back to an AirportService over an ApiService built from
            // Keys.MicroServiceUrl. This is how the parameterless constructor gets a working
            // service.
            _iAirportService = iAirportService ?? new AirportService(new ApiService(Keys.MicroServiceUrl));
            OnRemoveRecentClickedCommand = new Command<Airport>(async (Airport vm) => await OnRemoveRecent_Clicked(vm));
            HeaderClickedCommand = new Command<string>(async (string vm) => await OnHeader_Clicked(vm));
            OnFavoriteClickedCommand = new Command<Airport>(async (Airport vm) => await OnFavorite_Clicked(vm));
            // The command takes a string parameter only to match its type; OnRefreshing ignores
            // it.
            OnRefreshingCommand = new Command<string>(async (string vm) => await OnRefreshing());
            OnAirportSelectedCommand = new Command<Airport>(async (Airport airport) => await OnAirport_Selected(airport));
        }

        public bool IsViewModelInitialized { get; set; }
        /// <summary>
        /// Airport codes to hide from the lists. They are matched with a case-sensitive != or
        /// List.Contains, unlike the case-insensitive comparisons used for AirportCode and
        /// SelectedAirport.
        /// </summary>
        public List<string> AirportExcludeOptions { get; set; }
        /// <summary>
        /// When it has a CountryCode, the fetched lists are narrowed to that country and this
        /// airport's own code is dropped. Without a country it has no effect on filtering.
        /// </summary>
        public Airport SelectedAirport { get; set; }
        /// <summary>
        /// Code of the airport already chosen. Loads, searches, refreshes and recent removals drop
        /// it from the fetched list using a case-insensitive match.
        /// </summary>
        public string AirportCode { get; set; }
        /// <summary>
        /// Name of that airport. The departure and arrival loads use it to keep it out of the
        /// recent group, and the search uses it to word its warning toast.
        /// </summary>
        public string AirportName { get; set; }
        /// <summary>
        /// Only picks the leg named in the already-selected toast: true yields "Arrival", false
        /// yields "Departure".
        /// </summary>
        public bool IsDeparture { get; set; }
        /// <summary>
        /// Departure load. It stores the departure context, clears the arrival one, and fetches
        /// departure airports for the chosen arrival airport. It then builds AirportList, the
        /// groups and the backup. If the response or its list is null, AirportList keeps its
        /// previous contents (an empty collection on first use), and the grouping below runs on
        /// those.
        /// </summary>
        public async Task LoadAirportList(IAZDepartureAirport aZDepartureAirport)
        {
            _aZDepartureAirport = aZDepartureAirport;
            _aZArrivalAirport = null;
            NoAirportFound = false;
            var airportsResponse = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, aZDepartureAirport.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");

            if (airportsResponse?.AirportList != null)
            {
                // With a country on SelectedAirport, only airports in that country other than
                // SelectedAirport and AirportCode are kept; otherwise only AirportCode is removed.
                // Example: SelectedAirport AAA in country X and AirportCode BBB leave every
                // country-X airport except AAA and BBB.
                if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                {
                    AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
                           && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)
                       && string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)));

                }
                else
                {
                    AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)));

                }
            }

            // The recent group also skips any entry whose name matches AirportName, so the current
            // choice is not offered again under either key. Only non-recent airports go to
            // allAirports, so each airport lands in at most one group.
            var recentlySelected = new TrulyObservableCollection<Airport>(AirportList.Where(item => item.IsRecent == true && !string.Equals(item?.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
              && !string.Equals(item.AirportName, AirportName, StringComparison.OrdinalIgnoreCase)));


            var allAirports = new TrulyObservableCollection<Airport>(AirportList.Where(item => !item.IsRecent));

            GrpAirportList = new TrulyObservableCollection<TrulyObservableCollection<Airport>>();
            if (recentlySelected.Count > 0)
            {
                // Each excluded code rebuilds the collection once. With options AAA and BBB there
                // are two passes, each dropping one code. Name and Icon are set after the loop so
                // they land on the final collection.
                if (AirportExcludeOptions != null)
                {
                    foreach (var airport in AirportExcludeOptions)
                    {
                        recentlySelected = new TrulyObservableCollection<Airport>(recentlySelected.Where(a => a.AirportCode != airport));
                    }
                }
                recentlySelected.Name = Resources.RecentlySelected;
                recentlySelected.Icon = FontAwesome.FACaretDown;
                // The group is added only if something survived the exclusions, so GrpAirportList
                // can end up with zero, one or two groups.
                if (recentlySelected.Count > 0) GrpAirportList.Add(recentlySelected);
            }

            if (allAirports.Count > 0)
            {
                if (AirportExcludeOptions != null)
                {
                    foreach (var airport in AirportExcludeOptions)
                    {
                        allAirports = new TrulyObservableCollection<Airport>(allAirports.Where(a => a.AirportCode != airport));
                    }
                }
                allAirports.Name = Resources.AllAirports;
                allAirports.Icon = FontAwesome.FACaretDown;
                GrpAirportList.Add(allAirports);
            }
            // The backup always holds two entries in fixed order, recent at 0 and all at 1, even
            // when a group is empty or was left out of GrpAirportList. OnHeader_Clicked reads
            // these positions to restore a collapsed group.
            GrpAirportListBackup = new TrulyObservableCollection<TrulyObservableCollection<Airport>>
            {
                recentlySelected,
                allAirports
            };
            // This count is taken before the exclusions below are removed from AirportList.
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoAirportFound;
            }
            else
            {
                if (AirportExcludeOptions != null)
                {
                    foreach (var airport in AirportExcludeOptions)
                    {
                        AirportList = new TrulyObservableCollection<Airport>(AirportList.Where(a => a.AirportCode != airport));
                    }
                    // Name and Icon on AirportList itself are set only on this path, when
                    // exclusions were applied.
                    AirportList.Name = Resources.AllAirports;
                    AirportList.Icon = FontAwesome.FACaretDown;
                }
            }

            // When offline, the network error message is shown in every case, but the empty-state
            // text switches to the connection hint only if nothing was loaded.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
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
        /// Arrival load. It passes the chosen departure airport to the service and applies the same
        /// country, AirportCode and AirportName filters as the departure load. It does not apply
        /// AirportExcludeOptions to the list or to either group, and it sets group headers before
        /// deciding whether to add them.
        /// </summary>
        public async Task LoadAirportList(IAZArrivalAirport aZArrivalAirport)
        {
            _aZDepartureAirport = null;
            _aZArrivalAirport = aZArrivalAirport;
            NoAirportFound = false;
            var airportsResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, aZArrivalAirport.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");

            if (airportsResponse?.AirportList != null)
            {
                if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                {
                    AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
                           && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)
                       && string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)));
                }
                else
                {
                    AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)));

                }
            }

            var recentlySelected = new TrulyObservableCollection<Airport>(AirportList.Where(item => item.IsRecent == true && !string.Equals(item?.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
              && !string.Equals(item.AirportName, AirportName, StringComparison.OrdinalIgnoreCase)));
            recentlySelected.Name = Resources.RecentlySelected;
            recentlySelected.Icon = FontAwesome.FACaretDown;
            var allAirports = new TrulyObservableCollection<Airport>(AirportList.Where(item => !item.IsRecent));
            allAirports.Name = Resources.AllAirports;
            allAirports.Icon = FontAwesome.FACaretDown;
            GrpAirportList = new TrulyObservableCollection<TrulyObservableCollection<Airport>>();

            if (recentlySelected.Count > 0)
            {
                GrpAirportList.Add(recentlySelected);
            }


            if (allAirports.Count > 0)
            {
                GrpAirportList.Add(allAirports);
            }

            GrpAirportListBackup = new TrulyObservableCollection<TrulyObservableCollection<Airport>>
            {
                recentlySelected,
                allAirports
            };

            // There is no else branch here, so AirportList is never re-filtered after the empty
            // check in this overload.
            if (AirportList.Count < 1)
            {
                NoAirportFound = true;
                NoAirportMessage = Resources.NoAirportFound;
            }

            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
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
        /// Runs on every SearchText change. It refetches the list for the current direction,
        /// narrows it by search text, and rebuilds AirportList and the groups. Unlike the other
        /// handlers, it uses the all-airports service call when neither direction flag is set.
        /// Errors are caught and logged together with the list being filtered, not rethrown.
        /// </summary>
        public async Task OnSearchTextChanged()
        {
            NoAirportFound = false;
            List<Airport> airportList = new List<Airport>();
            AirportsResponse airportsResponse = new AirportsResponse();
            try
            {
                if (IsAZDepartureAirport)
                {
                    airportsResponse = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    airportsResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    airportsResponse = await _iAirportService.GetAllAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                }

                // A null response, a null list or an empty list skips all filtering and search
                // below. AirportList then keeps its previous value, and only the groups are
                // rebuilt from it.
                airportList = airportsResponse?.AirportList;

                if (airportList?.Count > 0)
                {
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        // Same country rule as the loads. SelectedAirport is removed here only
                        // when it has a country.
                        airportList = airportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)
                       && !string.Equals(a.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }

                    if (!string.IsNullOrEmpty(AirportCode))
                    {
                        airportList = airportList.Where(a => !a.AirportCode.ToLower().Equals(AirportCode.ToLower())).ToList();
                    }

                    if (!string.IsNullOrEmpty(SearchText))
                    {
                        IsSearching = true;
                        TrulyObservableCollection<Airport> addedAirportList = new TrulyObservableCollection<Airport>();
                        // Text of exactly three characters is first tried as an airport code.
                        // Codes containing it are kept, and those starting with it sort first,
                        // because OrderByDescending on a bool puts true before false. Example:
                        // "abc" against codes ZABC and ABC lists ABC first.
                        if (SearchText.Length == 3)
                        {
                            addedAirportList = new TrulyObservableCollection<Airport>(airportList.Where(a => a.AirportCode.ToLower().Contains(SearchText.ToLower())).OrderByDescending(x => x.AirportCode.ToLower().StartsWith(SearchText.ToLower())).Select(x => x));
                            if (AirportExcludeOptions != null && addedAirportList != null && addedAirportList.Count > 0)
                            {
                                foreach (var airport in AirportExcludeOptions)
                                {
                                    addedAirportList = new TrulyObservableCollection<Airport>(addedAirportList.Where(a => a.AirportCode != airport));
                                }
                            }
                        }

                        // Falls back to a name search when the text is not three characters long,
                        // or when the code search left nothing after exclusions.
                        if (SearchText.Length != 3 || addedAirportList?.Count == 0)
                        {
                            // In Amharic, a match in either AirportName or AirportNameEN counts,
                            // and null names are treated as empty strings. Other languages compare
                            // AirportName alone.
                            if (Settings.Current.Language == nameof(Language.Amharic))
                            {
                                addedAirportList = new TrulyObservableCollection<Airport>(airportList.Where(a => ((a.AirportName ?? "").ToLower().Contains(SearchText?.ToLower())) || ((a.AirportNameEN ?? "").ToLower().Contains(SearchText?.ToLower())))
                                    .OrderByDescending(x => ((x.AirportName ?? "").ToLower().StartsWith(SearchText?.ToLower())) || ((x.AirportNameEN ?? "").ToLower().StartsWith(SearchText?.ToLower()))).Select(x => x));
                            }
                            else
                            {
                                addedAirportList = new TrulyObservableCollection<Airport>(airportList.Where(a => a.AirportName.ToLower().Contains(SearchText.ToLower()))
                                    .OrderByDescending(x => x.AirportName.ToLower().StartsWith(SearchText.ToLower())).Select(x => x));
                            }

                            if (AirportExcludeOptions != null && addedAirportList != null && addedAirportList.Count > 0)
                            {
                                foreach (var airport in AirportExcludeOptions)
                                {
                                    addedAirportList = new TrulyObservableCollection<Airport>(addedAirportList.Where(a => a.AirportCode != airport));
                                }
                            }

                        }

                        // With no matches, a warning toast gives the reason. If the search text is
                        // part of AirportName, the airport is already chosen on the other leg;
                        // otherwise no airport is available. AirportList is still replaced by the
                        // empty result below.
                        if (addedAirportList.Count == 0)
                        {
                            if (AirportName != null && SearchText != null)
                            {
                                if (AirportName.ToLower().Contains(SearchText.ToLower()))
                                {
                                    $"{AirportName} {Resources.IsAreadySelectedOn} {(IsDeparture ? "Arrival" : "Departure")}".ToToast(ToastNotificationType.Warning, Resources.Warning);
                                }
                                else
                                {
                                    Resources.NoAvailableAirport.ToToast(ToastNotificationType.Warning, Resources.Warning);
                                }
                            }
                            if (AirportName == null && SearchText != null)
                            {
                                Resources.NoAvailableAirport.ToToast(ToastNotificationType.Warning, Resources.Warning);
                            }
                        }
                        AirportList = addedAirportList;
                    }
                    else
                    {
                        // An empty search restores the filtered list minus excluded codes. Here
                        // the exclusions are removed in a single pass with Contains, not one pass
                        // per code.
                        IsSearching = false;
                        AirportList = new TrulyObservableCollection<Airport>(airportList.Where(a => AirportExcludeOptions == null || !AirportExcludeOptions.Contains(a.AirportCode)));
                    }
                }
                // The groups are rebuilt without the AirportCode and AirportName filtering that
                // the loads apply to the recent group. Only the recent group gets an exclusion
                // pass here; the all group relies on the exclusions the branches above applied to
                // AirportList.
                var recentlySelected = new TrulyObservableCollection<Airport>(AirportList.Where(item => item.IsRecent == true));
                recentlySelected.Name = Resources.RecentlySelected;
                recentlySelected.Icon = FontAwesome.FACaretDown;

                var allAirports = new TrulyObservableCollection<Airport>(AirportList.Where(item => !item.IsRecent));
                allAirports.Name = Resources.AllAirports;
                allAirports.Icon = FontAwesome.FACaretDown;

                GrpAirportList = new TrulyObservableCollection<TrulyObservableCollection<Airport>>();

                if (recentlySelected.Count > 0)
                {
                    if (AirportExcludeOptions != null)
                    {
                        foreach (var airport in AirportExcludeOptions)
                        {
                            recentlySelected = new TrulyObservableCollection<Airport>(recentlySelected.Where(a => a.AirportCode != airport));
                        }
                    }
                    if (recentlySelected.Count > 0)
                    {
                        // The filtered group is a new collection, so its header and icon are set
                        // again here.
                        recentlySelected.Name = Resources.RecentlySelected;
                        recentlySelected.Icon = FontAwesome.FACaretDown;
                        GrpAirportList.Add(recentlySelected);
                    }

                }

                if (allAirports.Count > 0)
                {
                    GrpAirportList.Add(allAirports);
                }

                GrpAirportListBackup = new TrulyObservableCollection<TrulyObservableCollection<Airport>>
                {
                    recentlySelected,
                    allAirports
                };
                // The null-conditional compare is false for a null AirportList, so only an
                // existing empty list sets the empty state.
                if (AirportList?.Count < 1)
                {
                    NoAirportFound = true;
                    NoAirportMessage = Resources.NoAirportFound;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportList);
            }
        }

        /// <summary>
        /// Public backing field. Writing it directly skips both the search and the change
        /// notification.
        /// </summary>
        public string _searchText;
        /// <summary>
        /// Declared with new, so it hides a base member of the same name. The setter starts
        /// OnSearchTextChanged without awaiting it, so the notification is raised once the search
        /// reaches its first await, before results arrive. Each keystroke starts its own fetch, and
        /// whichever one assigns AirportList last decides what is shown.
        /// </summary>
        public new string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                OnSearchTextChanged();
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Set to true by OnRefreshing on entry, and back to false after its try/catch.
        /// </summary>
        bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                _isRefreshing = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the ref overload of SetPropertyChanged. The search sets it to true while non-empty
        /// search text is applied and to false when the text is empty.
        /// </summary>
        bool _isSearching;
        public bool IsSearching
        {
            get => _isSearching;
            set => SetPropertyChanged(ref _isSearching, value);
        }

        /// <summary>
        /// Starts as an empty collection, so the grouping and count checks can read it before any
        /// fetch succeeds.
        /// </summary>
        TrulyObservableCollection<Airport> _airportList = new TrulyObservableCollection<Airport>();
        public TrulyObservableCollection<Airport> AirportList
        {
            get => _airportList;
            set
            {
                _airportList = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Groups in display order: the recent group first when present, then all airports. It
        /// stays null until the first load, search or recent removal assigns it.
        /// </summary>
        TrulyObservableCollection<TrulyObservableCollection<Airport>> _grpAirportList;
        public TrulyObservableCollection<TrulyObservableCollection<Airport>> GrpAirportList
        {
            get => _grpAirportList;
            set
            {
                _grpAirportList = value;
                SetPropertyChanged();
            }
        }


        /// <summary>
        /// Copies of both groups at the fixed positions 0 and 1. It is a plain field, so replacing
        /// it raises no change notification.
        /// </summary>
        public TrulyObservableCollection<TrulyObservableCollection<Airport>> GrpAirportListBackup;



        public ICommand OnFavoriteClickedCommand { get; private set; }
        public ICommand OnRefreshingCommand { get; private set; }
        public ICommand OnAirportSelectedCommand { get; private set; }
        public ICommand HeaderClickedCommand { get; set; }
        public ICommand OnRemoveRecentClickedCommand { get; set; }

        /// <summary>
        /// Collapse state for each header, toggled by OnHeader_Clicked. The load, search and
        /// refresh methods do not reset these when they rebuild the groups.
        /// </summary>
        public bool RecenltySelectedIsCollapsed { get; set; }
        public bool AllAirportsIsCollapsed { get; set; }


        /// <summary>
        /// Direction context saved by LoadAirportList; the opposite airport selected in it is
        /// passed to every later refetch. Each load sets one of these fields and clears the other.
        /// </summary>
        public IAZDepartureAirport _aZDepartureAirport;
        public IAZArrivalAirport _aZArrivalAirport;
        /// <summary>
        /// These flags choose which service call the search, refresh, favorite and recent-removal
        /// handlers use. LoadAirportList does not change them.
        /// </summary>
        public bool IsAZDepartureAirport = false;
        public bool IsAZArrivalAirport = false;

        /// <summary>
        /// Compares the tapped header to the resource names to choose a group. Collapsing swaps in
        /// a new empty group that keeps the header name and shows an up caret; expanding puts back
        /// the backup group with a down caret. The recent group is always written at index 0. The
        /// all group goes to index 0 when GrpAirportList has one entry and to index 1 when it has
        /// more. The method never awaits, so it completes synchronously.
        /// </summary>
        public async Task OnHeader_Clicked(string header)
        {
            if (header == Resources.RecentlySelected)
            {
                if (RecenltySelectedIsCollapsed)
                {
                    RecenltySelectedIsCollapsed = false;
                    TrulyObservableCollection<Airport> rsAirportList = GrpAirportListBackup.ElementAt(0);
                    rsAirportList.Icon = FontAwesome.FACaretDown;
                    GrpAirportList[0] = rsAirportList;
                }
                else
                {
                    RecenltySelectedIsCollapsed = true;
                    TrulyObservableCollection<Airport> rsAirportList = new TrulyObservableCollection<Airport>();
                    rsAirportList.Name = Resources.RecentlySelected;
                    rsAirportList.Icon = FontAwesome.FACaretUp;
                    GrpAirportList[0] = rsAirportList;
                }
            }
            else if (header == Resources.AllAirports)
            {
                if (AllAirportsIsCollapsed)
                {
                    AllAirportsIsCollapsed = false;
                    TrulyObservableCollection<Airport> allAirports = GrpAirportListBackup.ElementAt(1);
                    allAirports.Icon = FontAwesome.FACaretDown;
                    if (GrpAirportList.Count == 1)
                    {
                        GrpAirportList[0] = allAirports;
                    }
                    else if (GrpAirportList.Count > 1)
                    {
                        GrpAirportList[1] = allAirports;
                    }
                }
                else
                {
                    AllAirportsIsCollapsed = true;
                    TrulyObservableCollection<Airport> allAirports = new TrulyObservableCollection<Airport>();
                    allAirports.Name = Resources.AllAirports;
                    allAirports.Icon = FontAwesome.FACaretUp;
                    if (GrpAirportList.Count == 1)
                    {
                        GrpAirportList[0] = allAirports;
                    }
                    else if (GrpAirportList.Count > 1)
                    {
                        GrpAirportList[1] = allAirports;
                    }
                }
            }
        }
        /// <summary>
        /// Removes the airport from the cached recent list, then refetches for the current
        /// direction and rebuilds AirportList and both groups. It skips the exclusion passes and
        /// the empty-state check. When neither direction flag is set, no refetch happens, and
        /// AirportList is re-filtered only if the new response object's list is non-null.
        /// </summary>
        public async Task OnRemoveRecent_Clicked(Airport airport)
        {
            AirportsResponse airportsResponse = new AirportsResponse();
            try
            {
                await _iAirportService.ClearCacheRecentAirportsAsync(airport);
                if (IsAZDepartureAirport)
                {
                    airportsResponse = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    airportsResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }

                if (airportsResponse?.AirportList != null)
                {
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)
                               && !string.Equals(a?.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)
                           && string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)));

                    }
                    else
                    {
                        AirportList = new TrulyObservableCollection<Airport>(airportsResponse.AirportList.Where(a => !string.Equals(a.AirportCode, AirportCode, StringComparison.OrdinalIgnoreCase)));

                    }
                }


                // The recent group is taken straight from the refetched list, so the removed
                // airport leaves it only if the service no longer marks it IsRecent.
                var recentlySelected = new TrulyObservableCollection<Airport>(AirportList.Where(item => item.IsRecent == true));
                recentlySelected.Name = Resources.RecentlySelected;
                recentlySelected.Icon = FontAwesome.FACaretDown;
                var allAirports = new TrulyObservableCollection<Airport>(AirportList.Where(item => !item.IsRecent));
                allAirports.Name = Resources.AllAirports;
                allAirports.Icon = FontAwesome.FACaretDown;

                GrpAirportList = new TrulyObservableCollection<TrulyObservableCollection<Airport>>();

                if (recentlySelected.Count > 0)
                {
                    GrpAirportList.Add(recentlySelected);
                }

                if (allAirports.Count > 0)
                {
                    GrpAirportList.Add(allAirports);
                }

                GrpAirportListBackup = new TrulyObservableCollection<TrulyObservableCollection<Airport>>
                {
                    recentlySelected,
                    allAirports
                };
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airport);
            }
        }
        /// <summary>
        /// Flips the favorite flag and its two color strings on the tapped airport in place. It
        /// then stores the airport in the favorite cache for the current direction and refetches.
        /// </summary>
        public async Task OnFavorite_Clicked(Airport favoriteAirport)
        {
            AirportsResponse airportsResponse = new AirportsResponse();
            try
            {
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

                if (IsAZDepartureAirport)
                {
                    await _iAirportService.CacheFavoriteDepartureAirportsAsync(favoriteAirport);
                    airportsResponse = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    await _iAirportService.CacheFavoriteArrivalAirportsAsync(favoriteAirport);
                    airportsResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }

                // AirportList is replaced with the raw response, without the country, AirportCode
                // or exclusion filters, and the groups are not rebuilt.
                AirportList = new TrulyObservableCollection<Airport>(airportsResponse?.AirportList);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, favoriteAirport);
            }

        }
        /// <summary>
        /// The callback runs before the modal page is popped, so the receiver gets the airport
        /// while the picker is still open.
        /// </summary>
        private async Task OnAirport_Selected(Airport airport)
        {
            if (AirportChanged != null && airport != null)
            {
                AirportChanged(airport);
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            }
        }
        /// <summary>
        /// Pull-to-refresh handler. It raises the refreshing and busy flags, refetches for the
        /// current direction, and reapplies the country, AirportCode and exclusion filters. The
        /// flags are cleared after the try/catch, so they reset even when the fetch throws. Only
        /// AirportList changes; the groups and the backup are left as they were.
        /// </summary>
        public async Task OnRefreshing()
        {
            IsRefreshing = true;
            IsBusy = true;
            IsNotBusy = false;
            NoAirportFound = false;
            List<Airport> airportList = new List<Airport>();
            AirportsResponse airportsResponse = new AirportsResponse();
            try
            {
                if (IsAZDepartureAirport)
                {
                    airportsResponse = await _iAirportService.GetDepartureAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZDepartureAirport?.SelectedArrivalAirport, "Bearer OAUTH-TOKEN");
                }
                else if (IsAZArrivalAirport)
                {
                    airportsResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Fusillade.Priority.UserInitiated, _aZArrivalAirport?.SelectedDepartureAirport, "Bearer OAUTH-TOKEN");
                }

                airportList = airportsResponse?.AirportList;

                if (airportList != null)
                {
                    if (!string.IsNullOrEmpty(SelectedAirport?.CountryCode))
                    {
                        airportList = airportList.Where(a => string.Equals(a.CountryCode, SelectedAirport?.CountryCode, StringComparison.OrdinalIgnoreCase)
                       && !string.Equals(a.AirportCode, SelectedAirport?.AirportCode, StringComparison.OrdinalIgnoreCase)).ToList();
                    }

                    if (!string.IsNullOrEmpty(AirportCode))
                    {
                        airportList = airportList.Where(a => !a.AirportCode.ToLower().Equals(AirportCode.ToLower())).ToList();
                    }
                    AirportList = new TrulyObservableCollection<Airport>(airportList);
                }

                // As in the departure load, the empty check runs before the excluded codes are
                // removed.
                if (AirportList.Count < 1)
                {
                    NoAirportFound = true;
                    NoAirportMessage = Resources.NoAirportFound;
                }
                else
                {
                    if (AirportExcludeOptions != null)
                    {
                        foreach (var airport in AirportExcludeOptions)
                        {
                            AirportList = new TrulyObservableCollection<Airport>(AirportList.Where(a => a.AirportCode != airport));
                        }
                    }
                }
                // Offline handling matches the loads: the error message always shows, and the
                // connection hint replaces the empty-state text only for an empty list.
                if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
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
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportList);
            }
            IsRefreshing = false;
            IsBusy = false;
            IsNotBusy = true;
        }
    }
}
