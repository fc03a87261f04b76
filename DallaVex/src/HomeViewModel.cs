/*
 * Drives the home screen by exposing bindable greeting, loyalty, checked-in flight, cheapest-fare,
 * carousel and advisory state, plus commands that push other pages. Each property setter stores
 * its field and then raises a change notification under the property's own name, so bindings
 * refresh after every assignment. Data arrives through separate public calls. CheckIfUserLoggedIn
 * reads stored settings, PrepareCheckedInFlightsInformation picks the nearest upcoming stored
 * boarding pass, InitializeViewModel turns the fare service's nested results into display
 * summaries, and GetCarouselImagesList loads home items from cache or from the service. The
 * boarding-pass command needs PrepareCheckedInFlightsInformation to have selected a pass first,
 * and the carousel loader needs the view passed to the constructor.
 */
using DallaVex.Booking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using DallaVex.CheckInUpgrade;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Shared;
using Plugin.Settings;
using DallaVex.UI.Page;
using System.Windows.Input;
using System.Collections.ObjectModel;
using DallaVex.Models;

namespace DallaVex
{
    public class HomeViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the bindable properties below; the code here writes each of them only
        /// through its property, so the change notification always fires.
        /// </summary>
        private string welcomeTitle;
        private string welcomeDescription;
        private string language;
        private string userName;
        private string statusMiles;
        private string currentTierLevel;
        private bool isUserLoggedIn;
        private bool isUserAlreadyCheckedIn;
        private bool isAdvisoryAvailable;
        /// <summary>
        /// Fare lookup service built in the constructor over a new API client; InitializeViewModel
        /// is the only caller here.
        /// </summary>
        private ICheapestFaresService cheapestFares;
        /// <summary>
        /// Nearest upcoming boarding pass chosen by PrepareCheckedInFlightsInformation. It stays
        /// null until that method finds at least one stored pass, and BoardingPassFromCheckinTapped
        /// reads its PNR and last name, so that command depends on a pass having been selected
        /// first.
        /// </summary>
        private BoardingPass SelectedBoardingPass;
        /// <summary>
        /// Public backing field for Response; assigning it directly skips the change notification
        /// that the property setter raises.
        /// </summary>
        public LowestFareSearchResponse response;
        public LowestFareSearchResponse Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
                SetPropertyChanged("Response");
            }
        }
        public string WelcomeTitle
        {
            get
            {
                return welcomeTitle;
            }
            set
            {
                welcomeTitle = value;
                SetPropertyChanged("WelcomeTitle");
            }
        }

        public string WelcomeDescription
        {
            get
            {
                return welcomeDescription;
            }
            set
            {
                welcomeDescription = value;
                SetPropertyChanged("WelcomeDescription");
            }
        }
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
                SetPropertyChanged("Language");
            }
        }
        /// <summary>
        /// Display summaries, one per destination, rebuilt by InitializeViewModel after a
        /// successful fare search and handed to the cheapest fares page by ShowMoreClicked.
        /// </summary>
        public List<CheapestFareSummary> CheapestFareSummeryList
        {
            get
            {
                return _cheapestFareSummery;
            }
            set
            {
                _cheapestFareSummery = value;
                SetPropertyChanged("CheapestFareSummeryList");
            }
        }
        /// <summary>
        /// Starts as an empty list, so ShowMoreClicked has something to pass before any search has
        /// completed.
        /// </summary>
        private List<CheapestFareSummary> _cheapestFareSummery = new List<CheapestFareSummary>();
        /// <summary>
        /// Refers to the summary currently being built. After InitializeViewModel finishes it holds
        /// the last destination added, and every reassignment in the loop raises a change
        /// notification.
        /// </summary>
        public CheapestFareSummary CheapestFareSummeryOD
        {
            get
            {
                return cheapestFareSummeryOD;
            }
            set
            {
                cheapestFareSummeryOD = value;
                SetPropertyChanged("CheapestFareSummeryOD");
            }
        }
        public CheapestFareSummary cheapestFareSummeryOD;
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                SetPropertyChanged("UserName");
            }
        }
        public string StatusMiles
        {
            get
            {
                return statusMiles;
            }
            set
            {
                statusMiles = value;
                SetPropertyChanged("StatusMiles");
            }
        }
        public string CurrentTierLevel
        {
            get
            {
                return currentTierLevel;
            }
            set
            {
                currentTierLevel = value;
                SetPropertyChanged("CurrentTierLevel");
            }
        }
        /// <summary>
        /// Resolved once per instance from the dependency service; it is null when no
        /// implementation is registered, which is why the constructor tests it before use.
        /// </summary>
        private IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        private CheckedInFlightInformation checkedInFlightInformation;
        public bool IsUserLoggedIn
        {
            get
            {
                return isUserLoggedIn;
            }
            set
            {
                isUserLoggedIn = value;
                SetPropertyChanged("IsUserLoggedIn");
            }
        }
        /// <summary>
        /// Controls the checked-in flight frame. PrepareCheckedInFlightsInformation sets it true
        /// only after all frame data is filled, and the cancel command sets it false.
        /// </summary>
        public bool IsUserAlreadyCheckedIn
        {
            get
            {
                return isUserAlreadyCheckedIn;
            }
            set
            {
                isUserAlreadyCheckedIn = value;
                SetPropertyChanged("IsUserAlreadyCheckedIn");
            }
        }
        /// <summary>
        /// True when at least one advisory item was loaded; the cancel advisory command hides the
        /// banner without clearing AdvisoryList.
        /// </summary>
        public bool IsAdvisoryAvailable
        {
            get
            {
                return isAdvisoryAvailable;
            }
            set
            {
                isAdvisoryAvailable = value;
                SetPropertyChanged("IsAdvisoryAvailable");
            }
        }

        public CheckedInFlightInformation CheckedInFlightInformation
        {
            get
            {
                return checkedInFlightInformation;
            }
            set
            {
                checkedInFlightInformation = value;
                SetPropertyChanged("CheckedInFlightInformation");
            }
        }

        ObservableCollection<CustomHomePageItem> carouselImagesList;
        public ObservableCollection<CustomHomePageItem> CarouselImagesList
        {
            get
            {
                return carouselImagesList;
            }
            set
            {
                carouselImagesList = value;
                SetPropertyChanged("CarouselImagesList");
            }
        }

        ObservableCollection<CustomHomePageItem> advisoryList;
        public ObservableCollection<CustomHomePageItem> AdvisoryList
        {
            get
            {
                return advisoryList;
            }
            set
            {
                advisoryList = value;
                SetPropertyChanged("AdvisoryList");
            }
        }

        /// <summary>
        /// Single banner item; GetCarouselImagesList first sets a built-in default from resources
        /// and replaces it when a Static item is found.
        /// </summary>
        CustomHomePageItem staticHomePageImage;
        public CustomHomePageItem StaticHomePageImage
        {
            get
            {
                return staticHomePageImage;
            }
            set
            {
                staticHomePageImage = value;
                SetPropertyChanged("StaticHomePageImage");
            }
        }

        /// <summary>
        /// View whose ItemsSource GetCarouselImagesList sets on the main thread; it is null when
        /// the parameterless constructor was used.
        /// </summary>
        private CarouselView CarouselView { get; set; }

        /// <summary>
        /// Commands bound from the page. Each async handler is wrapped in a Command whose lambda
        /// awaits it, so Execute returns at the handler's first await rather than when the handler
        /// finishes.
        /// </summary>
        public ICommand OnSignUpTapCommand { get; private set; }
        public ICommand OnCallToGCCTapCommand { get; private set; }
        public ICommand OnMyTripCommand { get; private set; }
        public ICommand OnCheckInCommand { get; private set; }
        public ICommand OnBookingCommand { get; private set; }
        public ICommand ChangeLanguageToolbarItemClickedCommand { get; private set; }
        public ICommand ChangeDefaultAirportCommand { get; private set; }
        public ICommand ShowMoreCommand { get; private set; }
        public ICommand InitializeViewModelCommand { get; private set; }
        public ICommand OnNotificationTapCommand { get; private set; }
        public ICommand BoardingPassFromCheckinCommand { get; set; }
        public ICommand TripSummaryFromCheckinCommand { get; set; }
        public ICommand CancelCheckedInflightFrameCommand { get; set; }
        public ICommand CarouselImageTappedCommand { get; set; }
        public ICommand CancelAdvisoryCommand { get; set; }

        /// <summary>
        /// Chains to the main constructor with no carousel view, leaving CarouselView null.
        /// </summary>
        public HomeViewModel() : this(null) { }

        CheapestFareEthiopianCalAggregator cheapestFareEthiopianCalAggregator;

        EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// Wires every command to its handler and creates the fare service, calendar formatter and
        /// fare aggregator. No data is loaded here, so the page must call the loading methods
        /// itself.
        /// </summary>
        public HomeViewModel(CarouselView carsoulView)
        {
            // The screen name is reported only when an analytics implementation was resolved.
            if (firebaseAnalytics != null)
            {
                firebaseAnalytics.SetScreenName(ScreenNames.HomePage, this.GetType().Name);
            }
            CarouselView = carsoulView;
            OnSignUpTapCommand = new Command(async () => await SignUp_Clicked());
            OnCallToGCCTapCommand = new Command(async () => await OnCallToGCC_Clicked());
            OnMyTripCommand = new Command(async () => await MyTrip_Clicked());
            OnCheckInCommand = new Command(async () => await CheckIn_Clicked());
            OnBookingCommand = new Command(async () => await Booking_Clicked());
            ChangeLanguageToolbarItemClickedCommand = new Command(async () => await ChangeLanguageToolbarItem_Clicked());
            ChangeDefaultAirportCommand = new Command(async () => await ChangeDefaultAirport_Clicked());
            InitializeViewModelCommand = new Command(async () => await InitializeViewModel());
            OnNotificationTapCommand = new Command(async () => await Notification_Clicked());
            ShowMoreCommand = new Command(async () => await ShowMoreClicked());
            BoardingPassFromCheckinCommand = new Command(async () => await BoardingPassFromCheckinTapped());
            TripSummaryFromCheckinCommand = new Command(async () => await TripSummaryFromCheckinTapped());
            // Hides the checked-in frame only; CheckedInFlightInformation and SelectedBoardingPass
            // keep their values.
            CancelCheckedInflightFrameCommand = new Command(() => { IsUserAlreadyCheckedIn = false; });
            CarouselImageTappedCommand = new Command<CustomHomePageItem>(homePageItem => HomeItemTapped(homePageItem));
            CancelAdvisoryCommand = new Command(() => { IsAdvisoryAvailable = false; });
            // The fare service is given its API client here; GetAllCheapestFares in
            // InitializeViewModel goes through this pair.
            ICheapestFaresApiService apiservice = new CheapestFaresApiService();
            cheapestFares = new CheapestFaresService(apiservice);
            etCalenar = new EthiopianCalendarFormatter();
            cheapestFareEthiopianCalAggregator = new CheapestFareEthiopianCalAggregator();
        }

        /// <summary>
        /// Derives the greeting and loyalty fields from stored settings; a user counts as logged in
        /// only when both the first and the last name are non-empty.
        /// </summary>
        public void CheckIfUserLoggedIn()
        {
            if (!string.IsNullOrEmpty(Settings.Current.FirstName) && !string.IsNullOrEmpty(Settings.Current.LastName))
            {
                //show Welcome userName
                IsUserLoggedIn = true;
                // The greeting puts the last name before the first name, so last name B and first
                // name A give the Welcome resource followed by ", B A". Below, the miles use the
                // n0 format in the current culture, which for a numeric 12345 gives group
                // separators and no decimals, such as "12,345" under an English culture, then a
                // space and the Miles resource.
                UserName = $"{Resources.Welcome}, {Settings.Current.LastName} {Settings.Current.FirstName}"; ;
                //show CurrentTierLevel
                if (!string.IsNullOrEmpty(Settings.Current.CurrentTierLevel))
                {
                    CurrentTierLevel = Settings.Current.CurrentTierLevel;
                }
                //show StatusMiles
                StatusMiles = $"{Settings.Current.AwardMiles:n0}" + " " + Resources.Miles;
            }
            else
            {
                // The logged-out branch only clears the flag; UserName, StatusMiles and
                // CurrentTierLevel keep whatever they last held.
                IsUserLoggedIn = false;
            }
        }
        /// <summary>
        /// Picks the stored boarding pass with the earliest boarding time that is not yet past, and
        /// if it has a departure time, fills CheckedInFlightInformation and shows the frame. The
        /// method is async void, so callers cannot await it and the frame appears some time after
        /// the call returns. With no stored passes nothing changes, and IsUserAlreadyCheckedIn
        /// keeps its earlier value.
        /// </summary>
        public async void PrepareCheckedInFlightsInformation()
        {
            var boardingPassesAsync = await new BoardingPass().GetBoardingPassesAsync();
            if (boardingPassesAsync.Count > 0)
            {
                // Starts from a fresh instance rather than null. An empty BoardingDate counts as
                // no selection yet, so while the selection has no BoardingDate the next upcoming
                // pass replaces it, even one that boards later.
                SelectedBoardingPass = new BoardingPass();
                foreach (var boardingPass in boardingPassesAsync)
                {
                    // Passes whose boarding time has already passed are skipped, and among the
                    // rest the earliest wins. For example, at 10:00 with passes boarding at 09:00,
                    // 12:00 and 11:00, the 09:00 pass is skipped, 12:00 is taken first and 11:00
                    // then replaces it.
                    if (DateTime.Now <= boardingPass.BoardingDateTime)
                    {
                        if (SelectedBoardingPass == null || string.IsNullOrEmpty(SelectedBoardingPass.BoardingDate))
                        {
                            SelectedBoardingPass = boardingPass;
                        }
                        else if (SelectedBoardingPass.BoardingDateTime > boardingPass.BoardingDateTime)
                        {
                            SelectedBoardingPass = boardingPass;
                        }
                    }
                }

                // When no pass qualified, the fresh instance from above is still selected. A
                // missing DepartureTime on the selection hides the frame and stops here, before
                // any shared state is written.
                if (SelectedBoardingPass == null || string.IsNullOrEmpty(SelectedBoardingPass.DepartureTime))
                {
                    IsUserAlreadyCheckedIn = false;
                    return;
                }

                // Copies the display fields from the chosen pass; TierStatus fills the schedule
                // status slot and the checked-in label comes from resources. The boarding date and
                // time set here are overwritten below whenever BoardingDateTimeInfo.Date is
                // present.
                CheckedInFlightInformation = new CheckedInFlightInformation
                {
                    DepartureAirport = SelectedBoardingPass.DepartureAirport,
                    ArrivalAirport = SelectedBoardingPass.ArrivalAirport,
                    BoardingDate = SelectedBoardingPass.BoardingDate,
                    BoardingTime = SelectedBoardingPass.BoardingTime,
                    DepartureFlightScheduleStatus = SelectedBoardingPass.TierStatus,
                    CheckedinStatus = Resources.CheckedIn,
                    GateNumber = SelectedBoardingPass.Gate,
                    FlightNumber = SelectedBoardingPass.FlightNumber,
                    FlightStatusAndNumber = SelectedBoardingPass.FlightNumber ?? ""
                };

                // Both branches parse BoardingDateTimeInfo.Date with the invariant culture, and a
                // failed parse leaves DateTime.MinValue. SpecifyKind only labels the value as UTC
                // and does not shift its clock time.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    if (SelectedBoardingPass?.BoardingDateTimeInfo?.Date != null)
                    {
                        DateTime dateTime = DateTime.MinValue;
                        DateTime.TryParse(SelectedBoardingPass.BoardingDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime);
                        dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);

                        // The calendar formatter receives the hour and minute separately and
                        // returns separate date and time strings in the DetailedReport layout.
                        var formattedDate = etCalenar.FormatDateTime(dateTime, dateTime.Hour, dateTime.Minute, EthiopianCalendarFormat.DetailedReport);
                        this.CheckedInFlightInformation.BoardingDate = formattedDate.Date;
                        this.CheckedInFlightInformation.BoardingTime = formattedDate.Time;
                    }

                }
                else
                {
                    if (SelectedBoardingPass?.BoardingDateTimeInfo?.Date != null)
                    {
                        DateTime dateTime = DateTime.MinValue;
                        DateTime.TryParse(SelectedBoardingPass.BoardingDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime);
                        dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
                        // A parsed value at 14:05 prints "14:05" and a day, abbreviated month and
                        // four-digit year joined by hyphens. A failed parse gives "00:00" and "-".
                        this.CheckedInFlightInformation.BoardingTime = dateTime.ToString("HH:mm");
                        this.CheckedInFlightInformation.BoardingDate = dateTime != DateTime.MinValue ? dateTime.ToString("dd-MMM-yyyy") : "-";
                    }
                }

                //Collect person names for checkedIn info page
                var personNames = new PersonNames
                {
                    FirstName = SelectedBoardingPass?.FirstName,
                    LastName = SelectedBoardingPass?.LastName
                };

                // Publishes the passenger name as a one-element list on the shared boarding-pass
                // singleton, replacing any earlier selection there.
                BoardingPassGlobalVariables.GetGlobalVariablesInstance.SelectedPersonList = new List<PersonNames>{personNames};
                // Set last so the frame becomes visible only after its data and the shared names
                // are in place.
                IsUserAlreadyCheckedIn = true;
            }
        }
        /// <summary>
        /// Requests cheapest fares for the stored default airport, cabin, trip type and return
        /// range, then converts the nested search, month and day results into CheapestFareSummary
        /// objects. It returns at once while IsBusy is true. Any exception, including a date or
        /// month string that fails to parse, is logged with Response and ends the build, leaving
        /// the entries that were already added.
        /// </summary>
        public async Task InitializeViewModel()
        {
            var result = new LowestFareSearchResponse();
            if (IsBusy)
                return;
            try
            {
                using (new Busy(this))
                {
                    // An empty default airport is filled with a fixed code and saved back to
                    // settings, so later calls use the same value.
                    if (string.IsNullOrEmpty(Settings.Current.TopDestinationAirportCode))
                    {
                        Settings.Current.TopDestinationAirportCode = "ADD";
                    }

                    // The cabin is 1 only when the stored class is exactly "1", otherwise 2. The
                    // trip-type test ignores case, so "OneWay" also counts as one way. A
                    // non-numeric return range makes Convert.ToInt32 throw, which the catch below
                    // logs.
                    var request = new LowestFareSearchRequest()
                    {
                        cabinClass = Settings.Current.ChooseFlightClass == "1" ? 1 : 2,
                        ReturnDateRange = Convert.ToInt32(Settings.Current.DefaultReturnDateRange),
                        Airport = Settings.Current.TopDestinationAirportCode,
                        TripType = Settings.Current.ChooseFlightWay.Equals("oneway", StringComparison.OrdinalIgnoreCase) ? TripType.Oneway : TripType.Roundtrip
                    };
                    var req = JsonConvert.SerializeObject(request);
                    // The call uses user-initiated priority. Response is set through the property,
                    // so bindings see the raw result before any further processing.
                    Response = await cheapestFares.GetAllCheapestFares(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    // In Ethiopian calendar mode, the aggregator's output replaces the raw
                    // response before anything reads it.
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        Response = cheapestFareEthiopianCalAggregator.AggregateResult(Response);
                    }
                    // The summaries are rebuilt only for a non-null response that has a search
                    // list and a StatusAPI of exactly "SUCCESS"; any other outcome keeps the
                    // previous CheapestFareSummeryList.
                    if (Response != null)
                        if (Response?.lowestFareSearches != null)
                            if (Response?.StatusAPI == "SUCCESS")
                            {
                                // A new list replaces the old one, so entries from an earlier call
                                // never mix with this one.
                                CheapestFareSummeryList = new List<CheapestFareSummary>();
                                foreach (var lowestFareSearch in Response.lowestFareSearches)
                                {
                                    // Searches without monthly fares are left out, so the summary
                                    // count can be lower than the number of searches.
                                    if (lowestFareSearch?.MonthLowestfares != null)
                                    {
                                        CheapestFareSummeryOD = new CheapestFareSummary();
                                        CheapestFareSummeryOD.CheapestFareMonthlyList = new ObservableCollection<CheapestFareMonthly>();
                                        CheapestFareSummeryOD.Destination = lowestFareSearch.OriginDestination?.ArrivalAirportName;
                                        CheapestFareSummeryOD.DestinationImage = lowestFareSearch.OriginDestination?.DestinationImage;
                                        // Totals are rounded up and grouped with invariant
                                        // separators, so currency USD and a total of 12345.2 give
                                        // "USD 12,346".
                                        CheapestFareSummeryOD.FormatedLowestFare = $"{lowestFareSearch?.Currency} {String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", Math.Ceiling(lowestFareSearch.Total))}";
                                        foreach (var monthLowestfare in lowestFareSearch.MonthLowestfares)
                                        {
                                            var CheapestFareMonthly = new CheapestFareMonthly();
                                            CheapestFareMonthly.Year = monthLowestfare?.Year;
                                            // ConvertToDate maps "1" to "12" to month names. In
                                            // calendar mode the next step replaces that name with
                                            // the formatter's month resource, and int.Parse there
                                            // throws on a month that is not an integer string.
                                            CheapestFareMonthly.Month = ConvertToDate(monthLowestfare.Month);
                                            CheapestFareMonthly.Destination = lowestFareSearch.OriginDestination?.ArrivalAirport;

                                            if (Settings.Current.ShowDateTimeInEthiopianCalendar && monthLowestfare.Month != null)
                                            {
                                                CheapestFareMonthly.Month = etCalenar.GetMonthResource(int.Parse(monthLowestfare.Month));
                                            }

                                            CheapestFareMonthly.FormatedLowestFare = $"{monthLowestfare?.Currency} {String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", Math.Ceiling(monthLowestfare.Total))}";
                                            CheapestFareMonthly.CheapestFareDailyList = new ObservableCollection<CheapestFareDaily>();
                                            // Each date range becomes one CheapestFareDaily entry
                                            // inside the current month.
                                            foreach (var dateRangeLowestfare in monthLowestfare.DateRangeLowestfares)
                                            {
                                                var CheapestFareDaily = new CheapestFareDaily();
                                                // Convert.ToDateTime parses with the current
                                                // culture, so the departure and arrival strings must
                                                // be in a form that culture accepts, or the build
                                                // ends in the catch.
                                                DateTime departureDate = Convert.ToDateTime(dateRangeLowestfare.DepartureDate);
                                                CheapestFareDaily.DepartureDate = dateRangeLowestfare.DepartureDate;
                                                // Takes the third hyphen-separated piece as the day,
                                                // which assumes a year-month-day string. A day piece
                                                // "07" with a Tuesday departure gives "07", two
                                                // spaces, then the resource culture's short weekday
                                                // name. A string with fewer than three pieces
                                                // throws.
                                                string dateOnly = dateRangeLowestfare.DepartureDate.Split('-')[2];
                                                CheapestFareDaily.DepartureDateLong = dateOnly + "  " + departureDate.ToString("ddd", Resources.Culture);
                                                DateTime arrivalDate = Convert.ToDateTime(dateRangeLowestfare.ArrivalDate);
                                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                                {
                                                    CheapestFareDaily.DepartureDateLong = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.EtDayMonthYear);
                                                }

                                                // One-way entries carry only the departure date,
                                                // while round trips join the departure and arrival
                                                // as "departure,arrival". This equality test, unlike
                                                // the request's, compares with case.
                                                if (Settings.Current.ChooseFlightWay.Equals("oneway"))
                                                {
                                                    CheapestFareDaily.ArrivalDate = "";
                                                    CheapestFareDaily.DepartureAndArrivalDate = dateRangeLowestfare.DepartureDate;
                                                }
                                                else
                                                {
                                                    // The dd MMM ddd pattern gives the day, abbreviated
                                                    // month and abbreviated weekday in the resource
                                                    // culture. In calendar mode, the ShortReport form
                                                    // below replaces it.
                                                    CheapestFareDaily.ArrivalDate = arrivalDate.ToString("dd MMM ddd", Resources.Culture);
                                                    CheapestFareDaily.DepartureAndArrivalDate = dateRangeLowestfare.DepartureDate + "," + dateRangeLowestfare.ArrivalDate;
                                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                                    {
                                                        CheapestFareDaily.ArrivalDate = etCalenar.FormatDate(arrivalDate, EthiopianCalendarFormat.ShortReport);
                                                    }
                                                }

                                                CheapestFareDaily.Destination = lowestFareSearch.OriginDestination?.ArrivalAirport;
                                                CheapestFareDaily.ArrivalAiroirtName = lowestFareSearch.OriginDestination?.ArrivalAirportName;
                                                // Uses the same round-up and invariant grouping as
                                                // the search and month totals.
                                                CheapestFareDaily.FormatedLowestFare = $"{ dateRangeLowestfare.Currency} { String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", Math.Ceiling(dateRangeLowestfare.Total))}";
                                                CheapestFareMonthly.CheapestFareDailyList.Add(CheapestFareDaily);
                                            }
                                            CheapestFareSummeryOD.CheapestFareMonthlyList.Add(CheapestFareMonthly);
                                        }
                                        CheapestFareSummeryList.Add(CheapestFareSummeryOD);
                                    }
                                }
                                var myJsonFareSummery = JsonConvert.SerializeObject(CheapestFareSummeryList);
                            }


                }
            }
            catch (Exception ex)
            {
                // Logs the type's full name and name together with the current Response, so the
                // received payload is recorded with the error.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, Response);
            }
        }

        /// <summary>
        /// Fills the carousel, the static banner and the advisory list from cached home items, or
        /// from the home page service when the cache is empty, and then hands the carousel
        /// collection to the view. Items are sorted by Type, compared without case. Dynamic, Offer,
        /// Checkin and Selroria items go to the carousel, the first Static item replaces the
        /// default banner, and each Advisory item becomes an advisory entry. A successful service
        /// result is cached with its top destinations, so the next call reads from the cache.
        /// </summary>
        public async Task GetCarouselImagesList()

        {
            try
            {
                // The carousel is emptied and the banner reset to a built-in default before
                // loading, so a load that finds nothing leaves an empty carousel and the default
                // banner.
                CarouselImagesList = new ObservableCollection<CustomHomePageItem>();
                StaticHomePageImage = new CustomHomePageItem
                {
                    Image = "covid_service.png",
                    Heading = Resources.HomePageStaticImageHeading,
                    Description = Resources.HomePageStaticImageDescription
                };

                HomePageInitializeResponse homePageInitializeResponse = new HomePageInitializeResponse();
                var cachedHomePageItems = await homePageInitializeResponse.GetCachedHomePageItems();
                if (cachedHomePageItems != null && cachedHomePageItems.Count > 0)
                {
                    var carousel = cachedHomePageItems.Where(i => string.Equals(i.Type, "Dynamic", StringComparison.OrdinalIgnoreCase)
                                                       || string.Equals(i.Type, "Offer", StringComparison.OrdinalIgnoreCase)
                                                       || string.Equals(i.Type, "Checkin", StringComparison.OrdinalIgnoreCase)
                                                       || string.Equals(i.Type, "Selroria", StringComparison.OrdinalIgnoreCase)).ToList();
                    if (carousel != null)
                    {
                        foreach (var item in carousel)
                        {
                            // Items without a country code show everywhere. Others show only when
                            // their code equals the stored default airport country exactly, so a
                            // code that differs only in case is dropped.
                            if (item.CountryCode == null || item.CountryCode == Settings.Current.DefaultAirportCountryCode)
                            {
                                // The copy keeps only the display fields. Its tap command captures
                                // the original item for this iteration, so HomeItemTapped still
                                // sees that item's Type, Link and offer data.
                                CarouselImagesList.Add(new CustomHomePageItem
                                {
                                    Image = item.Image,
                                    Heading = item.Heading,
                                    Description = item.Description,
                                    Link = item.Link,
                                    ItemTappedCommand = new Command<HomePageItem>(async link => HomeItemTapped(item))
                                });
                            }

                        }


                    }

                    // Only the first Static item is used; any later ones are ignored.
                    var firstOrDefault = cachedHomePageItems.Where(i => string.Equals(i.Type, "Static", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (firstOrDefault != null)
                    {
                        var staticImage = firstOrDefault;
                        StaticHomePageImage = new CustomHomePageItem
                        {
                            Image = staticImage.Image,
                            Heading = staticImage.Heading,
                            Description = staticImage.Description,
                            Link = staticImage.Link,
                            ItemTappedCommand = new Command<HomePageItem>(async item => HomeItemTapped(item))
                        };
                    }

                    // AdvisoryList is replaced only when at least one advisory exists; otherwise
                    // the banner flag is cleared and the old list stays.
                    var CachedAdvisoryList = cachedHomePageItems.Where(i => string.Equals(i.Type, "Advisory", StringComparison.OrdinalIgnoreCase)).ToList();
                    if (CachedAdvisoryList != null && CachedAdvisoryList.Count > 0)
                    {
                        AdvisoryList = new ObservableCollection<CustomHomePageItem>();
                        foreach (var advisory in CachedAdvisoryList)
                        {
                            var homePageState = new CustomHomePageItem
                            {
                                Image = advisory.Image,
                                Heading = advisory.Heading,
                                Description = advisory.Description,
                                Link = advisory.Link,
                                ItemTappedCommand = new Command<HomePageItem>(async link => HomeItemTapped(advisory))
                            };
                            AdvisoryList.Add(homePageState);
                        }
                        IsAdvisoryAvailable = true;
                    }
                    else
                    {
                        IsAdvisoryAvailable = false;
                    }
                }

                else

                {
                    // This path runs when the cache is null or empty.
                    IHomePageImagesService homePageImages = new HomePageImagesService(new ApiHomePageImagesService());
                    var response = await homePageImages.GetHomePageListAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (response != null)

                    {
                        // Nothing is loaded or cached unless StatusAPI is exactly "SUCCESS" and
                        // the list is non-empty. A failed call leaves the defaults set above and
                        // the advisory state untouched.
                        if (response?.StatusAPI == "SUCCESS" && response.HomePageList != null && response.HomePageList.Count > 0)
                        {
                            var carousel = response.HomePageList.Where(i => string.Equals(i.Type, "Dynamic", StringComparison.OrdinalIgnoreCase)
                                                               || string.Equals(i.Type, "Offer", StringComparison.OrdinalIgnoreCase)
                                                               || string.Equals(i.Type, "Checkin", StringComparison.OrdinalIgnoreCase)
                                                               || string.Equals(i.Type, "Selroria", StringComparison.OrdinalIgnoreCase)).ToList();
                            if (carousel != null)
                            {
                                CarouselImagesList = new ObservableCollection<CustomHomePageItem>();
                                foreach (var item in carousel)
                                {
                                    if (item.CountryCode == null || item.CountryCode == Settings.Current.DefaultAirportCountryCode)
                                    {
                                        CarouselImagesList.Add(new CustomHomePageItem
                                        {
                                            Image = item.Image,
                                            Heading = item.Heading,
                                            Description = item.Description,
                                            Link = item.Link,
                                            ItemTappedCommand = new Command<HomePageItem>(async link => HomeItemTapped(item))
                                        });
                                    }

                                }
                            }

                            var firstOrDefault = response.HomePageList.Where(i => string.Equals(i.Type, "Static", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (firstOrDefault != null)
                            {
                                var staticImage = firstOrDefault;
                                StaticHomePageImage = new CustomHomePageItem
                                {
                                    Image = staticImage.Image,
                                    Heading = staticImage.Heading,
                                    Description = staticImage.Description,
                                    Link = staticImage.Link,
                                    ItemTappedCommand = new Command<HomePageItem>(async link => HomeItemTapped(staticImage))
                                };
                            }

                            // This local hides the AdvisoryList property, so the property is
                            // reached through this in the loop below.
                            var AdvisoryList = response.HomePageList.Where(i => string.Equals(i.Type, "Advisory", StringComparison.OrdinalIgnoreCase)).ToList();
                            if (AdvisoryList != null && AdvisoryList.Count > 0)
                            {
                                this.AdvisoryList = new ObservableCollection<CustomHomePageItem>();
                                foreach (var advisory in AdvisoryList)
                                {
                                    var homePageState = new CustomHomePageItem
                                    {
                                        Image = advisory.Image,
                                        Heading = advisory.Heading,
                                        Description = advisory.Description,
                                        Link = advisory.Link,
                                        ItemTappedCommand = new Command<HomePageItem>(async link => HomeItemTapped(advisory))
                                    };
                                    this.AdvisoryList.Add(homePageState);
                                }
                                IsAdvisoryAvailable = true;
                            }
                            else
                            {
                                IsAdvisoryAvailable = false;
                            }

                            // Caching happens after the lists are built. If either save throws,
                            // the catch logs it and the ItemsSource update below is skipped.
                            await homePageInitializeResponse.SaveHomePageItems(response.HomePageList);
                            await homePageInitializeResponse.SaveTopDestinations(response.TopDestinations);
                        }
                    }



                }

                // The view's ItemsSource is set on the main thread, using the collection that
                // CarouselImagesList holds when the queued action runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    CarouselView.ItemsSource = CarouselImagesList;
                });
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,
                    this.GetType().FullName + "Home.xaml - GetCarouselImagesList()");
            }
        }

        /// <summary>
        /// Routes a tapped home item by its Type. Checkin opens check-in, Selroria opens the login
        /// landing page or the login page, Offer opens flight booking prefilled from the item, and
        /// any other type opens its Link in a web viewer. Null items and taps while offline do
        /// nothing and show no message. Type is compared exactly, with case.
        /// </summary>
        private async Task HomeItemTapped(HomePageItem item)
        {
            if (item != null)
            {
                if (!CrossConnectivity.Current.IsConnected)
                    return;

                switch (item?.Type)
                {
                    case "Checkin":
                        {
                            await PageService.GetPageServiceInstance.OnPushAsync(new CheckInTabbedPage());
                            break;
                        }
                    case "Selroria":
                        {
                            // A stored flyer ID with any login type other than NoLogin leads to
                            // the landing page. SignUp_Clicked is stricter and requires the
                            // AwardMiles login type.
                            if (!string.IsNullOrEmpty(Settings.Current?.FlyerID) && !string.IsNullOrEmpty(Settings.Current?.LoginType)
                              && Settings.Current?.LoginType != Enum.GetName(typeof(LoginType), LoginType.NoLogin))
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new LoginLandingPage());
                                break;
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new LoginPage());
                                break;
                            }
                        }
                    case "Offer":
                        {
                            // Convert.ToDateTime turns a missing date into DateTime.MinValue, so
                            // an offer without dates still opens the booking page.
                            var page = new FlightBookingPage(
                          item?.Origin,
                          item?.Destination,
                          Convert.ToDateTime(item?.DepartureDate),
                          Convert.ToDateTime(item?.ArrivalDate),
                          item.IsRoundTrip,
                          item?.PromoCode,
                          item?.BookingClass);
                            await PageService.GetPageServiceInstance.OnPushAsync(page);
                            break;
                        }
                    default:
                        {

                            // Items without a Link are ignored; the web viewer receives the link's
                            // absolute form and the item heading.
                            if (item.Link != null)
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new WebViewerPage(item.Link.AbsoluteUri, item.Heading));
                            }

                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Maps a month-number string to its localized month name. Only the exact strings "1" to
        /// "12" match, so "03", " 3" or null return an empty string.
        /// </summary>
        public string ConvertToDate(string month)
        {
            string MonthList = "";
            switch (month)
            {
                case "1":
                    MonthList = Resources.January;
                    break;
                case "2":
                    MonthList = Resources.February;
                    break;
                case "3":
                    MonthList = Resources.March;
                    break;
                case "4":
                    MonthList = Resources.April;
                    break;
                case "5":
                    MonthList = Resources.May;
                    break;
                case "6":
                    MonthList = Resources.June;
                    break;
                case "7":
                    MonthList = Resources.July;
                    break;
                case "8":
                    MonthList = Resources.August;
                    break;
                case "9":
                    MonthList = Resources.September;
                    break;
                case "10":
                    MonthList = Resources.October;
                    break;
                case "11":
                    MonthList = Resources.November;
                    break;
                case "12":
                    MonthList = Resources.December;
                    break;
                default:
                    MonthList = "";
                    break;
            }
            return MonthList;
        }

        private async Task ChangeLanguageToolbarItem_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new SettingsPage());
        }

        /// <summary>
        /// Passes the list built by the last successful InitializeViewModel, or the initial empty
        /// list when no search has succeeded.
        /// </summary>
        private async Task ShowMoreClicked()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new CheapestFaresPage(CheapestFareSummeryList));
        }

        private async Task ChangeDefaultAirport_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new FiltersPage(null, null, true));
        }

        private async Task Notification_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
        }

        /// <summary>
        /// Finds the call-centre link among the important links and opens it. Cached links are
        /// searched first, and the service is called only when the cache is null or empty; its
        /// result is cached before being searched. A non-empty cache without a matching entry
        /// therefore leads straight to the error dialog. Offline taps show the network message and
        /// stop.
        /// </summary>
        private async Task OnCallToGCC_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            try
            {
                string globalCallCenterLink = string.Empty;
                IContactUsService contactUsService =
                    new ContactUsService(new ApiContactUsService(Keys.MicroServiceUrl));
                CacheImportantLiks catchImportantLink = new CacheImportantLiks();
                using (new HUD())
                {
                    var catchedImportantLinks = await catchImportantLink.GetCatchedImportantLinksAsync();
                    if (catchedImportantLinks != null && catchedImportantLinks?.Count > 0)
                    {
                        foreach (var item in catchedImportantLinks)
                        {
                            // A link matches on either of two Description spellings or on LinkId
                            // "GCC"; the first match wins.
                            if (item.Description == "EthiopianGlobalCallCenter" ||
                                item.Description == "Ethiopian Global CallCenter" ||
                                item.LinkId == "GCC")
                            {
                                globalCallCenterLink = item.URL;
                                break;
                            }
                        }
                    }
                    else
                    {
                        var importantLinksResponse =
                            await contactUsService.GetImportantLinks(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        // The fetched list is used only when StatusAPI equals the name of
                        // OperationStatus.StatusOk.
                        if (importantLinksResponse?.StatusAPI ==
                            Enum.GetName(typeof(OperationStatus), OperationStatus.StatusOk))
                        {
                            if (importantLinksResponse?.LinksRes.Count > 0)
                            {
                                await catchImportantLink.CacheImportantLinksAsync(importantLinksResponse.LinksRes);
                                foreach (var item in importantLinksResponse?.LinksRes)
                                {
                                    if (item.Description == "EthiopianGlobalCallCenter" ||
                                        item.Description == "Ethiopian Global CallCenter" ||
                                        item.LinkId == "GCC")
                                    {
                                        globalCallCenterLink = item.URL;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(globalCallCenterLink))
                {
                    // Android shows the link inside the app. Other platforms hand it to the system
                    // through Device.OpenUri, and a string that does not form a Uri is dropped
                    // without a message.
                    if (Device.RuntimePlatform == "Android")
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(
                            new GlobalCallCenterPage(globalCallCenterLink));
                    }
                    else
                    {
                        if (Uri.TryCreate(globalCallCenterLink, UriKind.RelativeOrAbsolute,
                            out Uri uri))
                        {
                            Device.OpenUri(uri);
                        }
                    }
                }
                else
                {
                    // Reached when no matching link was found or the fetch did not succeed; the
                    // dialog button uses the Ok resource in upper case.
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error,
                        Resources.ErrorHasOccuredPleaseTryAgain, Resources.Ok.ToUpper());
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// Opens the login landing page only for a stored flyer ID whose login type is exactly
        /// AwardMiles. Every other state, including other logged-in types, opens the login page.
        /// Failures are logged together with the current settings.
        /// </summary>
        private async Task SignUp_Clicked()
        {
            try
            {
                using (new Busy(this))
                {
                    if (!string.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType != null && Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.AwardMiles))
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new LoginLandingPage()
                        { BarBackgroundColor = Color.White });
                    }
                    else
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new LoginPage()
                        { BarBackgroundColor = Color.White });
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, Settings.Current);
            }
        }

        private async Task Booking_Clicked()
        {
            try
            {
                using (new Busy(this))
                {
                    var flightBookingPage = new FlightBookingPage()
                    { BarBackgroundColor = Color.White };

                    await PageService.GetPageServiceInstance.OnPushAsync(flightBookingPage);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// On iOS the tab colours are set to white before the push; other platforms keep the page's
        /// own colours.
        /// </summary>
        private async Task CheckIn_Clicked()
        {
            try
            {
                using (new Busy(this))
                {
                    var CheckInTabbedage = new CheckInTabbedPage();

                    if (Device.RuntimePlatform == "iOS")
                    {
                        CheckInTabbedage.SelectedTabColor = Color.White;
                        CheckInTabbedage.BarBackgroundColor = Color.White;
                    }

                    await PageService.GetPageServiceInstance.OnPushAsync(CheckInTabbedage);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// The bar colour is set in the initializer and set again on iOS after the push returns.
        /// </summary>
        private async Task MyTrip_Clicked()
        {
            try
            {
                using (new Busy(this))
                {
                    MyReservationListPage myReservationList = new MyReservationListPage
                    { BarBackgroundColor = Color.White };
                    await PageService.GetPageServiceInstance.OnPushAsync(myReservationList);

                    if (Device.RuntimePlatform == "iOS")
                        myReservationList.BarBackgroundColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

        }

        /// <summary>
        /// Looks up the selected pass's booking online and, on success, passes the result to
        /// GetBoardingPass to fetch fresh pass images; offline it opens the boarding pass page
        /// directly. It needs SelectedBoardingPass from PrepareCheckedInFlightsInformation because
        /// that field starts null. The shared CheckInInfo is replaced before the lookup, so later
        /// steps read the PNR and the IsFromMyBoardingPass flag from it.
        /// </summary>
        private async Task BoardingPassFromCheckinTapped()
        {
            var checkInService = new CheckInService(new ApiCheckInService());

            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo
            {
                PNR = SelectedBoardingPass.PNR != null ? SelectedBoardingPass.PNR : "",
                IsFromMyBoardingPass = true
            };

            // The lookup sends the PNR in upper case, or an empty string when it is missing, with
            // the pass's last name, the online check-in type and plus-grade turned off.
            var pnrLookupRQ = new PNRLookupRQ
            {
                pnr = SelectedBoardingPass.PNR != null ? SelectedBoardingPass.PNR.ToUpper() : "",
                CheckInType = CheckInType.OnlineCheckIn,
                lastname = SelectedBoardingPass.LastName,
                EnablePlusGrade = false
            };

            using (new HUD())
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    var pnrLookUp = await checkInService.GetCheckInInformationAsync(Fusillade.Priority.UserInitiated, pnrLookupRQ);
                    if (pnrLookUp != null)
                    {
                        if (pnrLookUp.StatusAPI != null)
                        {
                            // On a non-success status, joined ErrorList entries are shown and the
                            // method stops. Otherwise a MessageAPI toast is shown, or failing that
                            // a generic status message.
                            if (pnrLookUp.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.ServiceSuccessfull))
                            {
                                if (pnrLookUp.ErrorList != null && pnrLookUp.ErrorList.Count > 0)
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pnrLookUp.ErrorList));
                                    return;
                                }
                                else if (pnrLookUp.MessageAPI != null)
                                {
                                    pnrLookUp.MessageAPI.ToToast(ToastNotificationType.Info);
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(null);
                                    return;
                                }
                            }
                            //if status is ok
                            else
                            {
                                // GetBoardingPass is async void, so it is not awaited and this
                                // using block ends while it is still running; it opens its own
                                // HUD.
                                GetBoardingPass(pnrLookUp);

                            }
                        }
                        else
                        {
                            // A missing status shows MessageAPI as a toast when present, otherwise
                            // the null-value message.
                            if (pnrLookUp.MessageAPI != null)
                            {
                                pnrLookUp.MessageAPI.ToToast(ToastNotificationType.Info);
                                return;
                            }
                            AppUserFreindlyMessage.NullValueMessage();
                            return;
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                }
                else
                {
                    // Offline, the page opens with false as its first argument and no fresh
                    // response. Only Android and iOS open it, modally on Android and pushed on
                    // iOS.
                    var boardingPassPage = new BoardingPassPage(false, null);
                    if (Device.RuntimePlatform == "Android")
                    {
                        await PageService.GetPageServiceInstance.OnPushModalAsync(boardingPassPage);
                    }
                    else if (Device.RuntimePlatform == "iOS")
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(boardingPassPage);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Requests boarding pass images for every passenger flight the lookup marks as checked in,
        /// stores the result on the shared CheckInInfo and opens the boarding pass page.
        /// CheckInInfo must already exist, which BoardingPassFromCheckinTapped ensures before
        /// calling. When no flight is checked in, only an information toast is shown.
        /// </summary>
        public async void GetBoardingPass(PNRlookupResponse pnrLookUp)
        {
            var checkInService = new CheckInService(new ApiCheckInService());
            List<string> IDList = new List<string>();

            using (new HUD())
            {
                // IDs are gathered across all passengers and segments. Two passengers with two
                // flights each, three of them checked in, give three IDs.
                if (pnrLookUp?.reservation?.Passengers?.Passenger != null)
                {
                    foreach (var passenger in pnrLookUp.reservation.Passengers.Passenger)
                    {
                        foreach (var segments in passenger.PassengerSegments.PassengerSegment)
                        {
                            foreach (var PassengerFlight in segments.PassengerFlight)
                            {
                                if (PassengerFlight.CheckedIn)
                                {
                                    IDList.Add(PassengerFlight.Id);
                                }
                            }
                        }
                    }
                }

                if (IDList != null && IDList.Count > 0)
                {
                    // The request reuses the cookie data from the lookup response. The empty ID
                    // list from the initializer is then replaced by the gathered IDs, with image
                    // output and returnSession set.
                    var boardingPassRequest = new BoardingPassRequest()
                    {
                        checkInSabreDataRequest = new CookieSabreDataRequest()
                        {
                            SabreCookies = pnrLookUp?.checkInSabreDataRequest?.SabreCookies
                        },
                        passengerFlightIds = new List<string>()
                    };
                    boardingPassRequest.passengerFlightIds = IDList;
                    boardingPassRequest.outputFormat = "IMAGE";
                    boardingPassRequest.returnSession = true;

                    BoardingPassResponse boardingPassResult = await checkInService.GetBoardingPass(Fusillade.Priority.UserInitiated, boardingPassRequest);

                    if (boardingPassResult != null)
                    {
                        if (boardingPassResult.StatusAPI != null)
                        {
                            // Failure handling mirrors the lookup, except that a MessageAPI toast
                            // also ends the method here.
                            if (boardingPassResult.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.ServiceSuccessfull))
                            {
                                if (boardingPassResult.ErrorList != null && boardingPassResult.ErrorList.Count > 0)
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", boardingPassResult.ErrorList));
                                    return;
                                }
                                else if (boardingPassResult.MessageAPI != null)
                                {
                                    boardingPassResult.MessageAPI.ToToast(ToastNotificationType.Info); return;
                                }
                                else { AppUserFreindlyMessage.StatusNotOkMessage(null); return; }
                            }
                            else
                            {
                                // The response is stored on the shared CheckInInfo before the page
                                // opens, and the page gets true as its first argument, unlike the
                                // offline path.
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.BoardingPassResponse = boardingPassResult;
                                var boardingPassPage = new BoardingPassPage(true, null)
                                { BarBackgroundColor = Color.White };
                                // Android opens the page modally and iOS pushes it; other
                                // platforms open nothing.
                                if (Device.RuntimePlatform == "Android")
                                {
                                    await PageService.GetPageServiceInstance.OnPushModalAsync(boardingPassPage);
                                }
                                else if (Device.RuntimePlatform == "iOS")
                                {
                                    await PageService.GetPageServiceInstance.OnPushAsync(boardingPassPage);
                                }
                            }
                        }
                        else { AppUserFreindlyMessage.NullValueMessage(); return; }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage(); return;
                    }
                }
                else { Resources.BoardingPassNotAvaiable.ToToast(ToastNotificationType.Info); }
            }
        }

        private async Task TripSummaryFromCheckinTapped()
        {
        }

    }
}
