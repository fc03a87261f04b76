/*
 * Loads the user's recent flight searches from two local stores, one for single and round trips
 * and one for multi-city trips. It drops past or mismatched entries, turns each remaining entry
 * into a RecentFlight display row, and keeps the bound list, the empty-state flag and the clear
 * button text in step. A view first runs PrepareRecentFlightCommand, after setting
 * MinimumDepartureDate and IsFromMultiCity when needed, which rebuilds RecentSearchedFlightList.
 * The clear and delete commands then remove entries from the matching store and from that list,
 * and selecting a row only forwards it to OnRecentFlightSelected. Errors in the load, clear and
 * delete paths are logged through Utility.ErrorLog and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Recents flight list view model.
    /// </summary>
    public class RecentFlightListViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// The recent searched flight including single and round trip.
        /// </summary>
        IRecentSearchedFlight recentSearchedFlight;

        /// <summary>
        /// The recent searched flight instance for multi cities.
        /// </summary>
        IRecentMultiCitiesSearchedFlight multiCitiesSearchedFlight;

        /// <summary>
        /// The has no recent flight.
        /// </summary>
        bool hasNoRecentFlight;

        /// <summary>
        /// The recent flights list.
        /// </summary>
        ObservableCollection<RecentFlight> recentFlightList;

        /// <summary>
        /// The clear recent flight text.
        /// </summary>
        string clearRecentFlightText;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the on recents flight selected.
        /// </summary>
        /// <value>The on recents flight selected.</value>
        public Action<RecentFlight> OnRecentFlightSelected { get; set; }

        /// <summary>
        /// Gets or sets the minimum departure date.
        /// </summary>
        /// <value>The minimum departure date.</value>
        public DateTime? MinimumDepartureDate
        {
            // Only read by PrepareRecentFlight, and only when IsFromMultiCity is also true; then
            // single-trip entries on or after this date's day are kept instead of those after
            // today, so it must be set before the load runs.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is from multi city.
        /// </summary>
        /// <value><c>true</c> if this instance is from multi city; otherwise, <c>false</c>.</value>
        public bool IsFromMultiCity { get; set; }

        /// <summary>
        /// Gets or sets the clear recent flight text.
        /// </summary>
        /// <value>The clear recent flight text.</value>
        public string ClearRecentFlightText
        {
            get
            {
                return clearRecentFlightText;
            }
            set
            {
                // Each assignment raises PropertyChanged even when the text is unchanged; the
                // value is an empty string whenever the list is empty, Resources.Clear for one
                // entry and Resources.ClearAll for more.
                clearRecentFlightText = value;
                SetPropertyChanged(nameof(this.ClearRecentFlightText));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has recents flight.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has recents flight; otherwise, <c>false</c>.
        /// </value>
        public bool HasNoRecentFlight
        {
            get
            {
                return hasNoRecentFlight;
            }
            set
            {
                // Set to true in every path that leaves RecentSearchedFlightList empty, and
                // recomputed from the list count at the end of a successful load.
                hasNoRecentFlight = value;
                SetPropertyChanged(nameof(this.HasNoRecentFlight));
            }
        }

        /// <summary>
        /// Gets or sets the recent Searches Flight List.
        /// </summary>
        /// <value>The recent Searches Flight List.</value>
        public ObservableCollection<RecentFlight> RecentSearchedFlightList
        {
            get
            {
                return recentFlightList;
            }
            set
            {
                // PrepareRecentFlight and ClearRecentlySearchedFlight swap in a whole new
                // collection, so the view rebinds through this notification, while single
                // deletions mutate the current collection and rely on its own change events.
                recentFlightList = value;
                SetPropertyChanged(nameof(this.RecentSearchedFlightList));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the clear recent search flight command.
        /// </summary>
        /// <value>The clear recent search flight command.</value>
        public ICommand ClearRecentSearchedFLightCommand { get; private set; }

        /// <summary>
        /// Gets the on clear all recent command.
        /// </summary>
        /// <value>The on clear all recent command.</value>
        public ICommand OnClearAllRecentCommand { get; private set; }

        /// <summary>
        /// Gets the recent search flight list view item selected command.
        /// </summary>
        /// <value>The recent search flight list view item selected command.</value>
        public ICommand RecentFlightListViewItemSelectedCommand { get; private set; }

        /// <summary>
        /// Gets the prepare recent flight command.
        /// </summary>
        /// <value>The prepare recent flight command.</value>
        public ICommand PrepareRecentFlightCommand { get; private set; }

        /// <summary>
        /// Gets the on delete recent flight list item.
        /// </summary>
        /// <value>The on delete recent flight list item.</value>
        public ICommand OnDeleteRecentFlightListItem { get; private set; }
        #endregion

        #region Firebase Event
        /// <summary>
        /// Resolved once when the view model is created; it can be null when no implementation is
        /// registered, which is why the constructor calls it with a null-conditional.
        /// </summary>
        IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        /// <summary>
        /// Used to render dates when Settings.Current.ShowDateTimeInEthiopianCalendar is on; it is
        /// created at the end of the constructor, so it exists before any command can run.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        #endregion

        #region Costructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Booking.RecentFlightListViewModel" /> class.
        /// </summary>
        public RecentFlightListViewModel()
        {
            // Records the screen view as soon as the view model is built, not when data loads.
            firebaseAnalytics?.SetScreenName(ScreenNames.RecentSearchesPage, GetType().Name);

            // Both stores are created here and kept for the object's lifetime; every load, clear
            // and delete goes through these two instances.
            multiCitiesSearchedFlight = new RecentMulticityFlights();
            recentSearchedFlight = new RecentSearchedFlight();
            RecentSearchedFlightList = new ObservableCollection<RecentFlight>();

            // Every command below only wraps a method of this class, so behaviour lives in the
            // methods and the commands can be bound directly from the view.
            ClearRecentSearchedFLightCommand = new Command(() =>
            {
                ClearRecentlySearchedFlight();
            });

            OnClearAllRecentCommand = new Command(() =>
            {
                ClearAllRecentlySearchedFlight();
            });

            RecentFlightListViewItemSelectedCommand = new Command<RecentFlight>((RecentFlight recentFlight) =>
            {
                RecentSearchedFlightListView_ItemSelected(recentFlight);
            });

            // Loading is not started by the constructor; nothing appears until this command runs
            // or PrepareRecentFlight is called.
            PrepareRecentFlightCommand = new Command(async () =>
            {
                await PrepareRecentFlight();
            });
            OnDeleteRecentFlightListItem = new Command<RecentFlight>(async (RecentFlight recentFlight) =>
            {
                await DeleteRecentFlightListItem(recentFlight);
            });
            etCalenar = new EthiopianCalendarFormatter();
         }
        #endregion


        #region Methods

        /// <summary>
        /// Recents the flight list view model.
        /// </summary>
        /// <param name="recentFlight">Recent flight.</param>
        void RecentSearchedFlightListView_ItemSelected(RecentFlight recentFlight)
        {
            // Does nothing when no handler has been assigned; the row passed on is the
            // RecentFlight built during the last load.
            OnRecentFlightSelected?.Invoke(recentFlight);
        }
        #pragma warning disable 1998
        /// <summary>
        /// Prepares the recent flight.
        /// </summary>
        /// <returns>The recent flight.</returns>
        public async Task PrepareRecentFlight()
        {
            // The HUD object is disposed when the using block ends, also when an exception is
            // caught below, so the load is wrapped by it from start to finish.
            using (new HUD())
            {
                try
                {
                    // Starting from a fresh collection on each call keeps repeated loads from
                    // adding duplicate rows and notifies the view through the property setter.
                    RecentSearchedFlightList = new ObservableCollection<RecentFlight>();

                    #region Fetching recent single, round and multicities flights from local machine...

                    // The two stores are read one after the other; the multi-city result is
                    // checked for null below, but the single-trip result is only checked for being
                    // empty.
                    var recentMultiCityFlightDetails = await multiCitiesSearchedFlight.GetRecentMultiCityFlightAsync();

                    var recentFlightDetails = await recentSearchedFlight.GetRecentFlightAsync();

                    // Shows the empty state straight away when nothing is stored at all, and skips
                    // all filtering and row building.
                    if (recentMultiCityFlightDetails == null || (recentMultiCityFlightDetails.Count == 0 && recentFlightDetails.Count == 0))
                    {
                        ClearRecentFlightText = "";
                        HasNoRecentFlight = true;
                    }
                    else
                    {
                        #region Multicity Flight Count
                        // Keeps multi-city entries whose first segment departs now or later (UTC)
                        // and whose stored trip type is MultiCity; entries without details count
                        // as RoundTrip and are dropped, and entries without segments are compared
                        // using the current time.
                        recentMultiCityFlightDetails = recentMultiCityFlightDetails.Where(flights =>
                        DateTime.Compare(flights?.SelectedFullFlightDetails?.MultiCitySegments != null
                        ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureDate
                        : DateTime.UtcNow, DateTime.UtcNow) >= 0
                        && (flights?.SelectedFullFlightDetails != null ? (int)flights.SelectedFullFlightDetails.TripType : (int)TripType.RoundTrip) == (int)TripType.MultiCity).ToList();

                        // Two modes: coming from a multi-city search keeps stored segment entries
                        // departing on or after the minimum date's day; otherwise it keeps
                        // non-segment entries departing strictly after today's local date, so a
                        // flight leaving today is hidden. Both are ordered newest search first.
                        if (MinimumDepartureDate != null && IsFromMultiCity)
                            recentFlightDetails = recentFlightDetails.Where(f => f.DepartureDate.Date >= Convert.ToDateTime(MinimumDepartureDate, CultureInfo.InvariantCulture).Date && f.IsMultiCitySegment).OrderByDescending(x => x.SearchedDate).ToList();
                        else
                            recentFlightDetails = recentFlightDetails.Where(f => f.DepartureDate.Date > DateTime.Now.Date && !f.IsMultiCitySegment).OrderByDescending(x => x.SearchedDate).ToList();

                        // The button text is chosen from the filtered counts before rows are
                        // built; for example one multi-city and zero single entries gives
                        // Resources.Clear, while one of each gives Resources.ClearAll.
                        if ((recentMultiCityFlightDetails?.Count == 0 && recentFlightDetails?.Count == 0))
                        {
                            ClearRecentFlightText = "";
                            HasNoRecentFlight = true;
                        }
                        else if ((recentMultiCityFlightDetails.Count == 1 && recentFlightDetails.Count == 0)
                                 || (recentMultiCityFlightDetails.Count == 0 && recentFlightDetails.Count == 1))
                            ClearRecentFlightText = Resources.Clear;
                        else
                            ClearRecentFlightText = Resources.ClearAll;

                        #endregion

                        #region Multi City List Rendering
                        // Multi-city rows are added first; the final sort below interleaves them
                        // with single-trip rows by search time.
                        if (recentMultiCityFlightDetails != null && recentMultiCityFlightDetails.Count > 0)
                        {
                            foreach (var flights in recentMultiCityFlightDetails)
                            {
                                // Entries without details or segments add no row, though they were
                                // already counted when the button text was chosen.
                                if (flights?.SelectedFullFlightDetails != null && flights.SelectedFullFlightDetails.MultiCitySegments?.Count > 0)
                                {
                                    // Builds the passenger summary from resource words. For
                                    // example 2 adults, 1 child and 1 infant gives "2 Adults",
                                    // then ", 1 Child" because the infant text exists, then "& 1
                                    // Infant" appended last, giving "2 Adults, 1 Child& 1 Infant".
                                    string numberOfPassenger = string.Empty;
                                    string infantPassenger = string.Empty;
                                    if (flights.SelectedFullFlightDetails.NumberOfAdult > 1)
                                        numberOfPassenger = string.Format("{0} {1}", flights.SelectedFullFlightDetails.NumberOfAdult, Resources.Adults);
                                    else
                                        numberOfPassenger = string.Format("{0} {1} ", flights.SelectedFullFlightDetails.NumberOfAdult, Resources.Adult);

                                    if (flights.SelectedFullFlightDetails.NumberOfInfant > 0)
                                    {
                                        if (flights.SelectedFullFlightDetails.NumberOfInfant > 1)
                                            infantPassenger = string.Format("& {0} {1}", flights.SelectedFullFlightDetails.NumberOfInfant, Resources.Infants);
                                        else
                                            infantPassenger = string.Format("& {0} {1}", flights.SelectedFullFlightDetails.NumberOfInfant, Resources.Infant);
                                    }
                                    // The separator before the children depends on whether infant
                                    // text was built: "& " when there are no infants, ", " when
                                    // infants will follow, so the list reads adults, children,
                                    // then infants.
                                    if (flights.SelectedFullFlightDetails.NumberOfChildren > 0)
                                    {
                                        if (flights.SelectedFullFlightDetails.NumberOfChildren > 1)
                                            numberOfPassenger += string.IsNullOrEmpty(infantPassenger) ? string.Format("& {0} {1}", flights.SelectedFullFlightDetails.NumberOfChildren, Resources.Children) : string.Format(", {0} {1}", flights.SelectedFullFlightDetails.NumberOfChildren, Resources.Children);
                                        else
                                            numberOfPassenger += string.IsNullOrEmpty(infantPassenger) ? string.Format("& {0} {1}", flights.SelectedFullFlightDetails.NumberOfChildren, Resources.Child) : string.Format(", {0} {1}", flights.SelectedFullFlightDetails.NumberOfChildren, Resources.Child);
                                    }

                                    if (!string.IsNullOrEmpty(infantPassenger))
                                    {
                                        numberOfPassenger += infantPassenger;
                                    }

                                    // Uses the first segment's departure formatted as weekday, day
                                    // and month in Resources.Culture; a default DateTime value is
                                    // shown as today's UTC date instead.
                                    string departDateOne = flights?.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.DepartureDate == DateTime.MinValue ? DateTime.UtcNow.ToString("ddd, dd MMM", Resources.Culture)
                                                     : flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureDate.ToString("ddd, dd MMM", Resources.Culture);

                                    // In Ethiopian calendar mode the shown date is taken from the
                                    // entry's own DepartureDate rather than the first segment's,
                                    // and only the departure date is displayed.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        string ethioFromDate = etCalenar.FormatDate(flights.SelectedFullFlightDetails.DepartureDate, EthiopianCalendarFormat.ed_MMM);
                                        string ethioToDate = etCalenar.FormatDate(flights.SelectedFullFlightDetails.ReturnDate, EthiopianCalendarFormat.ed_MMM);
                                        departDateOne = ethioFromDate;
                                    }

                                    // A multi-city row is described entirely by its first segment:
                                    // origin, destination, airport flags and country codes come
                                    // from that segment's airports, IsOneWay is always true, and
                                    // missing details fall back to Money, MultiCity, economy, zero
                                    // passengers or false.
                                    RecentSearchedFlightList.Add(new RecentFlight
                                    {
                                        Id = flights.Id,
                                        Destination = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.AirportCode ?? null,
                                        Origin = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.AirportCode ?? null,
                                        DepartureAndArrivalTime = departDateOne,
                                        IsOneWay = true,
                                        TripTypeAndPassenger = string.Format("{0} - {1}", Resources.MultiCity, numberOfPassenger),
                                        ArrivalAirportCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.AirportCode ?? null,
                                        ArrivalAirportName = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.AirportName != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.AirportShortName : null,
                                        DepartureAirportCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.AirportCode ?? null,
                                        DepartureAirportName = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.AirportName != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.AirportShortName : null,
                                        DepartureDate = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureDate != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureDate : DateTime.UtcNow,
                                        NumberOfAdult = flights.SelectedFullFlightDetails?.NumberOfAdult != null ? flights.SelectedFullFlightDetails.NumberOfAdult : 0,
                                        NumberOfChildren = flights.SelectedFullFlightDetails?.NumberOfChildren != null ? flights.SelectedFullFlightDetails.NumberOfChildren : 0,
                                        NumberOfInfant = flights.SelectedFullFlightDetails?.NumberOfInfant != null ? flights.SelectedFullFlightDetails.NumberOfInfant : 0,
                                        ReturnDate = flights.SelectedFullFlightDetails.ReturnDate,
                                        ShowFareIn = flights.SelectedFullFlightDetails?.ShowFareIn != null ? flights.SelectedFullFlightDetails.ShowFareIn : ShowFareIn.Money,
                                        TripType = flights.SelectedFullFlightDetails?.TripType != null ? flights.SelectedFullFlightDetails.TripType : TripType.MultiCity,
                                        AwardBooking = flights.SelectedFullFlightDetails?.AwardBooking != null ? flights.SelectedFullFlightDetails.AwardBooking : false,
                                        IsArrivalAirportDomestic = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.IsDomestic != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.IsDomestic : false,
                                        IsDepartureAirportDomestic = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.IsDomestic != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.IsDomestic : false,
                                        BookingClass = flights.SelectedFullFlightDetails?.BookingClass == null ? CabinClassResponse.ECONOMY.ToString() : flights.SelectedFullFlightDetails.BookingClass.ToString(),
                                        HasInformative = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.HasInformative != null ? (flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport.HasInformative == true || (flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.HasInformative != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.HasInformative : false)) : false,
                                        HyperLinkOnDestination = flights.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport != null ? flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport.HasInformative != false : false,
                                        IsBirthDateRequiredForDestination = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.IsBirthDateRequired != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.IsBirthDateRequired : false,
                                        IsBirthDateRequiredForOrigin = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.IsBirthDateRequired != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.IsBirthDateRequired : false,
                                        ArrivalCountryCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.CountryCode != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.CountryCode : null,
                                        DepartureCountryCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.CountryCode != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.CountryCode : null,
                                        IsOriginHasTrain = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.HasTrain : false,
                                        TrainStationsCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.HasTrain ?? false ? flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.TrainStationsCode : flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.HasTrain ?? false ? flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.TrainStationsCode : null,
                                        OriginTrainStationsCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.HasTrain != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.TrainStationsCode : null,
                                        OriginTrainStationsName = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport?.HasTrain != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport.TrainStationsName : null,
                                        IsDestinationHasTrain = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.HasTrain : false,
                                        DestinationTrainStationsCode = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.TrainStationsCode : null,
                                        DestinationTrainStationsName = flights.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport != null ? flights.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport.TrainStationsName : null,
                                        SearchedDate = flights.SelectedDate
                                    });

                                    // After a language change, each multi-city entry's segment
                                    // airports are replaced with freshly fetched airport records,
                                    // its SelectedDate is set to now (UTC), and it is saved back.
                                    // The row above was already built from the old data, so
                                    // refreshed names appear on the next load.
                                    if (Settings.Current.IsCurrentLanguageChanged)
                                    {
                                        // A new service and a full airport download are made for
                                        // each multi-city entry while the flag stays set.
                                        IAirportService languageService = new AirportService(new ApiService(Keys.MicroServiceUrl));
                                        var unsubcribeAirportDetails = await languageService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                        foreach (var airport in flights.SelectedFullFlightDetails?.MultiCitySegments != null ? flights.SelectedFullFlightDetails.MultiCitySegments : null)
                                        {
                                            if (unsubcribeAirportDetails != null && unsubcribeAirportDetails != null && unsubcribeAirportDetails.AirportList?.Count > 0)
                                            {
                                                // Airports are matched by code ignoring letter case;
                                                // when no fetched airport has the code,
                                                // FirstOrDefault stores null in the segment.
                                                airport.ArrivalAirport = unsubcribeAirportDetails.AirportList.Where(a => a.AirportCode.ToUpper() == airport.ArrivalAirport.AirportCode.ToUpper()).FirstOrDefault();
                                                airport.DepartureAirport = unsubcribeAirportDetails.AirportList.Where(a => a.AirportCode.ToUpper() == airport.DepartureAirport.AirportCode.ToUpper()).FirstOrDefault();
                                            }
                                        }

                                        // Updating SearchedDate
                                        flights.SelectedDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Utc);

                                        // Saving recently searched fllights.
                                        await multiCitiesSearchedFlight.SaveRecentMultiCityFlightAsync(flights, false, true);
                                    }
                                }
                            }
                            // The flag is cleared only after every multi-city entry has been
                            // refreshed, and only in this branch; the single and round-trip rows
                            // are not refreshed.
                            if (Settings.Current.IsCurrentLanguageChanged && recentMultiCityFlightDetails.Count > 0)
                                Settings.Current.IsCurrentLanguageChanged = false;
                        }
                        #endregion

                        #region Roundtrip and single trip flight rendering
                       
                        // Single and round-trip entries already carry flat display fields, so
                        // their rows are copied field by field without the fallbacks used for
                        // multi-city entries.
                        if (recentFlightDetails != null && recentFlightDetails.Count > 0)
                        {
                            foreach (var recentSearch in recentFlightDetails)
                            {
                                string numberOfPassenger = string.Empty;
                                string infantPassenger = string.Empty;
                                // Same passenger summary rules as the multi-city rows: adults
                                // first, then children with "& " or ", ", then infants.
                                if (recentSearch.NumberOfAdult > 1)
                                    numberOfPassenger = string.Format("{0} {1}", recentSearch.NumberOfAdult, Resources.Adults);
                                else
                                    numberOfPassenger = string.Format("{0} {1} ", recentSearch.NumberOfAdult, Resources.Adult);

                                if (recentSearch.NumberOfInfant > 0)
                                {
                                    if (recentSearch.NumberOfInfant > 1)
                                        infantPassenger = string.Format("& {0} {1}", recentSearch.NumberOfInfant, Resources.Infants);
                                    else
                                        infantPassenger = string.Format("& {0} {1}", recentSearch.NumberOfInfant, Resources.Infant);
                                }
                                if (recentSearch.NumberOfChildren > 0)
                                {
                                    if (recentSearch.NumberOfChildren > 1)
                                        numberOfPassenger += string.IsNullOrEmpty(infantPassenger) ? string.Format("& {0} {1}", recentSearch.NumberOfChildren, Resources.Children) : string.Format(", {0} {1}", recentSearch.NumberOfChildren, Resources.Children);
                                    else
                                        numberOfPassenger += string.IsNullOrEmpty(infantPassenger) ? string.Format("& {0} {1}", recentSearch.NumberOfChildren, Resources.Child) : string.Format(", {0} {1}", recentSearch.NumberOfChildren, Resources.Child);
                                }

                                if (!string.IsNullOrEmpty(infantPassenger))
                                {
                                    numberOfPassenger += infantPassenger;
                                }
                                // Round trips (anything other than OneWay or MultiCity) show
                                // "departure - return"; other types show only the departure, both
                                // formatted as weekday, day and month in Resources.Culture.
                                string date = recentSearch.TripType != TripType.OneWay && recentSearch.TripType != TripType.MultiCity ? string.Format("{0} - {1}", recentSearch.DepartureDate.ToString("ddd, dd MMM", Resources.Culture), recentSearch.ReturnDate.ToString("ddd, dd MMM", Resources.Culture)) : recentSearch.DepartureDate.ToString("ddd, dd MMM", Resources.Culture);

                                // Ethiopian calendar mode replaces the date text with the same
                                // one-date or two-date layout built from etCalenar.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    string ethioFromDate = etCalenar.FormatDate(recentSearch.DepartureDate, EthiopianCalendarFormat.ed_MMM);
                                    string ethioToDate = etCalenar.FormatDate(recentSearch.ReturnDate, EthiopianCalendarFormat.ed_MMM);
                                    date = recentSearch.TripType == TripType.OneWay || recentSearch.TripType == TripType.MultiCity ? ethioFromDate : string.Format("{0} - {1}", ethioFromDate, ethioToDate);
                                }

                                // The label reads round trip only for RoundTrip and one way for
                                // any other type, and IsOneWay follows the same split.
                                RecentSearchedFlightList.Add(new RecentFlight
                                {
                                    Id = recentSearch.Id,
                                    Destination = recentSearch.ArrivalAirportCode,
                                    Origin = recentSearch.DepartureAirportCode,
                                    DepartureAndArrivalTime = date,
                                    TripTypeAndPassenger = string.Format("{0} - {1}", recentSearch.TripType == TripType.RoundTrip ? Resources.RoundTrip : Resources.OneWay, numberOfPassenger),
                                    ArrivalAirportCode = recentSearch.ArrivalAirportCode,
                                    ArrivalAirportName = recentSearch.ArrivalAirportName,
                                    DepartureAirportCode = recentSearch.DepartureAirportCode,
                                    DepartureAirportName = recentSearch.DepartureAirportName,
                                    DepartureDate = recentSearch.DepartureDate,
                                    NumberOfAdult = recentSearch.NumberOfAdult,
                                    NumberOfChildren = recentSearch.NumberOfChildren,
                                    NumberOfInfant = recentSearch.NumberOfInfant,
                                    ReturnDate = recentSearch.ReturnDate,
                                    ShowFareIn = recentSearch.ShowFareIn,
                                    TripType = recentSearch.TripType,
                                    AwardBooking = recentSearch.AwardBooking,
                                    IsArrivalAirportDomestic = recentSearch.IsArrivalAirportDomestic,
                                    IsDepartureAirportDomestic = recentSearch.IsDepartureAirportDomestic,
                                    BookingClass = recentSearch.BookingClass,
                                    HasInformative = recentSearch.HasInformative,
                                    HyperLinkOnDestination = recentSearch.HyperLinkOnDestination,
                                    IsBirthDateRequiredForDestination = recentSearch.IsBirthDateRequiredForDestination,
                                    IsBirthDateRequiredForOrigin = recentSearch.IsBirthDateRequiredForOrigin,
                                    IsOneWay = recentSearch.TripType != TripType.RoundTrip,
                                    ArrivalCountryCode = recentSearch.ArrivalCountryCode,
                                    DepartureCountryCode = recentSearch.DepartureCountryCode,
                                    IsOriginHasTrain = recentSearch.IsOriginHasTrain,
                                    TrainStationsCode = recentSearch.TrainStationsCode,
                                    OriginTrainStationsCode = recentSearch.OriginTrainStationsCode,
                                    OriginTrainStationsName = recentSearch.OriginTrainStationsName,
                                    IsDestinationHasTrain = recentSearch.IsDestinationHasTrain,
                                    DestinationTrainStationsCode = recentSearch.DestinationTrainStationsCode,
                                    DestinationTrainStationsName = recentSearch.DestinationTrainStationsName,
                                    SearchedDate = recentSearch.SearchedDate
                                });
                            }
                        }
                        #endregion

                        // The empty flag reflects rows actually built, which can differ from the
                        // counts used for the button text.
                        HasNoRecentFlight = RecentSearchedFlightList.Count == 0;
                        if (RecentSearchedFlightList.Count > 0)
                        {
                            // Multi-city rows were added before single-trip rows, so everything is
                            // re-sorted by SearchedDate, newest first, and placed in a new
                            // collection that is assigned once before the rows are added.
                            var searchedFlightSequenceWise = RecentSearchedFlightList.OrderByDescending(x => x.SearchedDate).ToList();
                            if (searchedFlightSequenceWise != null && searchedFlightSequenceWise.Count > 0)
                            {
                                RecentSearchedFlightList = new ObservableCollection<RecentFlight>();
                                foreach (var recentSearch in searchedFlightSequenceWise)
                                {
                                    RecentSearchedFlightList.Add(recentSearch);
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure is logged with the list as built so far and swallowed, so the
                    // view can be left with a partial list.
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, RecentSearchedFlightList);
                }
            }
        }

        /// <summary>
        /// Clears all recently searched flight.
        /// </summary>
        /// <returns>The all recently searched flight.</returns>
        public async void ClearAllRecentlySearchedFlight()
        {
            // Runs as async void from OnClearAllRecentCommand, so every exception must be caught
            // here; nothing awaits this method.
            try
            {
                // With no rows it only shows a toast and asks for no confirmation.
                if (RecentSearchedFlightList?.Count > 0)
                {
                    //show user an alert telling that they will loss all their recently searched Flight data.
                    var areYouSureCancelFlightInfo = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillLossRecentlySearchedFlights, Resources.Yes, Resources.No);
                    // Declining the alert returns without touching the stores or the list.
                    if (areYouSureCancelFlightInfo)
                    {
                        using (new HUD())
                        {
                            // Iterates over a snapshot, because rows are removed from
                            // RecentSearchedFlightList inside the loop.
                            var recentSearchedList = RecentSearchedFlightList?.ToList();
                            foreach (var recentSearch in recentSearchedList)
                            {
                                // Each row is deleted from the store matching its trip type, and
                                // it is removed from the list only when the store reports success,
                                // so rows that fail to delete stay visible.
                                if (recentSearch.TripType == TripType.MultiCity)
                                {
                                    if (await multiCitiesSearchedFlight.Delete(recentSearch.Id))
                                    {
                                        if (RecentSearchedFlightList.Count > 0)
                                        {
                                            // Removing inside a foreach over the same collection
                                            // works here only because the loop breaks right after
                                            // Remove; only the first row with the Id is removed.
                                            foreach (var flightDetail in RecentSearchedFlightList)
                                            {
                                                if (flightDetail.Id == recentSearch.Id)
                                                {
                                                    RecentSearchedFlightList.Remove(flightDetail);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (await recentSearchedFlight.Delete(recentSearch.Id))
                                    {
                                        if (RecentSearchedFlightList.Count > 0)
                                        {
                                            foreach (var flightDetail in RecentSearchedFlightList)
                                            {
                                                if (flightDetail.Id == recentSearch.Id)
                                                {
                                                    RecentSearchedFlightList.Remove(flightDetail);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A second pass reloads the stored single and round-trip entries and
                            // deletes each, which also removes entries that the date filters kept
                            // off the list; stored multi-city entries that were filtered out are
                            // not touched.
                            var recentFlightList = await recentSearchedFlight.GetRecentFlightAsync();
                            var recentSearchFlights = recentFlightList?.ToList();
                            foreach (var recentSearch in recentSearchFlights)
                            {
                                if (await recentSearchedFlight.Delete(recentSearch.Id))
                                {
                                    // Only the local copy returned by the store is trimmed here;
                                    // it does not feed the view.
                                    if (recentFlightList.Count > 0)
                                    {
                                        foreach (var flightDetail in recentFlightList)
                                        {
                                            if (flightDetail.Id == recentSearch.Id)
                                            {
                                                recentFlightList.Remove(flightDetail);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // Button text and empty state are recomputed from the rows left after
                            // the deletions.
                            if (RecentSearchedFlightList?.Count == 0)
                            {
                                HasNoRecentFlight = true;
                                ClearRecentFlightText = "";
                            }
                            else if (RecentSearchedFlightList?.Count == 1)
                                ClearRecentFlightText = Resources.Clear;
                            else
                                ClearRecentFlightText = Resources.ClearAll;
                        }
                    }
                    else
                        return;
                }
                else
                    Resources.NoRecentFlightToDelete.ToToast();
            }
            catch (Exception ex)
            {
                // Errors from the alert, the stores or the list updates are logged here; deletions
                // done before the error are kept.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, RecentSearchedFlightList);
            }
        }

        /// <summary>
        /// Clears the recently searched flight.
        /// </summary>
        /// <returns>The recently searched flight.</returns>
        public async void ClearRecentlySearchedFlight()
        {
            // Runs as async void from ClearRecentSearchedFLightCommand, so exceptions must be
            // caught here.
            try
            {
                // With no rows it only shows a toast and asks for no confirmation.
                if (RecentSearchedFlightList?.Count > 0)
                {

                    //show user an alert telling that they will loss all their recently searched Flight data.
                    var areYouSureCancelFlightInfo = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillLossRecentlySearchedFlights, Resources.Yes, Resources.No);
                    // Declining the alert returns without changes.
                    if (areYouSureCancelFlightInfo)
                    {
                        // The snapshot is taken before the list is replaced, so the multi-city Ids
                        // are still known for the store deletions below.
                        var clearedList = RecentSearchedFlightList.ToList();
                        // The view is emptied before any store call, so a failing store call still
                        // leaves an empty list on screen until the next load.
                        RecentSearchedFlightList = new ObservableCollection<RecentFlight>();
                        ClearRecentFlightText = "";
                        HasNoRecentFlight = true;

                        // Store errors are caught separately so they are logged without affecting
                        // the cleared view state.
                        try
                        {
                            // Multi-city entries are deleted from their own store, then the
                            // single and round-trip cache key is invalidated.
                            foreach (var multiCityFlight in clearedList.Where(f => f.TripType == TripType.MultiCity))
                                await multiCitiesSearchedFlight.Delete(multiCityFlight.Id);
                            // Invalidating the Akavache key removes the whole cached single and
                            // round-trip entry, including entries the filters kept off the list.
                            await BlobCache.LocalMachine.Invalidate(Keys.RecentSearchedFlight);
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, RecentSearchedFlightList);
                        }
                    }
                    else
                        return;
                }
                else
                    Resources.NoRecentFlightToDelete.ToToast();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, RecentSearchedFlightList);
            }
        }

        /// <summary>
        /// Deletes the recent flight list item.
        /// </summary>
        /// <returns>The recent flight list item.</returns>
        /// <param name="_recentFlight">_recent flight.</param>
        async Task DeleteRecentFlightListItem(RecentFlight _recentFlight)
        {
            try
            {

                // A null row, for example from a command invoked without a parameter, does
                // nothing.
                if (_recentFlight != null)
                {
                    using (new HUD())
                    {
                        // Routing depends on TripType because multi-city entries and single or
                        // round-trip entries live in separate stores.
                        if (_recentFlight.TripType == TripType.MultiCity)
                        {
                            // When the multi-city delete reports failure nothing changes and no
                            // toast is shown, unlike the single-trip branch below.
                            if (await multiCitiesSearchedFlight.Delete(_recentFlight.Id))
                            {
                                // The success toast is shown before the row is removed from the
                                // list.
                                Resources.ItemSuccessfullyDeleted.ToToast(ToastNotificationType.Success);
                                if (RecentSearchedFlightList.Count > 0)
                                {
                                    // Only the first row with a matching Id is removed; breaking
                                    // right after Remove keeps the foreach from continuing over
                                    // the changed collection.
                                    foreach (var flightDetail in RecentSearchedFlightList)
                                    {
                                        if (flightDetail.Id == _recentFlight.Id)
                                        {
                                            RecentSearchedFlightList.Remove(flightDetail);
                                            break;
                                        }
                                    }

                                    // Recount after removal: zero rows shows the empty state with
                                    // no button text, one row gives Resources.Clear, two or more
                                    // give Resources.ClearAll.
                                    if (RecentSearchedFlightList?.Count == 0)
                                    {
                                        HasNoRecentFlight = true;
                                        ClearRecentFlightText = "";
                                    }
                                    else if (RecentSearchedFlightList?.Count == 1)
                                        ClearRecentFlightText = Resources.Clear;
                                    else
                                        ClearRecentFlightText = Resources.ClearAll;
                                }
                            }
                        }
                        else
                        {
                            // A failed delete for a single or round-trip entry shows
                            // Resources.NoItemFoundToDeleted and leaves the list as it is.
                            if (await recentSearchedFlight.Delete(_recentFlight.Id))
                            {
                                Resources.ItemSuccessfullyDeleted.ToToast(ToastNotificationType.Success);
                                if (RecentSearchedFlightList.Count > 0)
                                {
                                    foreach (var flightDetail in RecentSearchedFlightList)
                                    {
                                        if (flightDetail.Id == _recentFlight.Id)
                                        {
                                            RecentSearchedFlightList.Remove(flightDetail);
                                            break;
                                        }
                                    }

                                    // Same recount as the multi-city branch, applied after the row
                                    // is removed.
                                    if (RecentSearchedFlightList?.Count == 0)
                                    {
                                        HasNoRecentFlight = true;
                                        ClearRecentFlightText = "";
                                    }
                                    else if (RecentSearchedFlightList?.Count == 1)
                                        ClearRecentFlightText = Resources.Clear;
                                    else
                                        ClearRecentFlightText = Resources.ClearAll;
                                }
                            }
                            else
                                Resources.NoItemFoundToDeleted.ToToast(ToastNotificationType.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failing row is passed to the log, and the list may already be partly
                // updated.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, _recentFlight);
            }
        }
    }
    #endregion
}
