/*
 * Builds and shows a traveller's boarding passes for one booking, and runs the actions offered on
 * them: save to wallet, save images to the gallery, email, and close. Passes reach
 * AllBoardingPassDataList by one of two routes. In the first, FetchBoardingPass stores a lookup
 * response in the shared check-in globals, and ConstructAndSaveBoardingPass turns every
 * passenger's flights in it into BoardingPass objects through PrepareBoardingPassList and saves
 * them. In the second, GetCachedBoardingPassesAndPrepareForDispaly reloads saved passes whose PNR
 * matches the current check-in. PrepareDataForDisplay then picks the passenger shown, decompresses
 * barcode images in place and fills the passenger picker. The command handlers read the booking
 * reference and the first passenger's last name from the same globals before calling the remote
 * services.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using DallaVex.Shared;
using System.Threading.Tasks;
using DallaVex.CheckIn;
using Akavache;
using System.IO;
using Newtonsoft.Json;
using static DallaVex.CheckInUpgrade.BoardingPassResponse;
using System.IO.Compression;
using Fusillade;
using Refit;
using Plugin.Connectivity;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using DallaVex.Shared.Models.User.WalletCardDownload;
using System.Collections.ObjectModel;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// View model behind the boarding pass screen. Its state is built up by the public preparation
    /// methods, and its bindable flags decide which save buttons and priority markers the page
    /// shows. Every list it fills is appended to and never cleared, so each instance is meant to
    /// prepare one booking's passes once.
    /// </summary>
    public class BoardingPassViewModel : BaseViewModel
    {
        #region Fields

        ICheckInService checkInService;
        bool isBusy;
        bool isViewModelInitialized;
        bool isvisible;
        /// <summary>
        /// Store that loads and saves BoardingPass lists. The parameterless constructor leaves a
        /// new BoardingPass here, because the chained constructor receives null.
        /// </summary>
        IBoardingPass boardingPass;
        /// <summary>
        /// Two WalletCardDownloadService instances, each built on a different API backend: this one
        /// fetches wallet pass files and the next one fetches gallery images.
        /// </summary>
        IWalletCardDownloadService _boardingPassWalletDownloadService;
        IWalletCardDownloadService _boardingPassImageService;
        IGPayWalletButtonService _gPayWalletButtonService;
        /// <summary>
        /// Service that sends boarding passes by email, used only by
        /// EmailBoardingPass_ClickedAsync.
        /// </summary>
        IEmailBoardingPassSevice _emailBoardingPassSevice;
        string _firstName;
        string _lastName;
        string _fullName;
        int _position;
        string _selectedPassengerId;
        bool _isThereMoreThanOnePassenger;
        bool _isThereMoreThanBoardingPass;
        public bool _saveToGPayButton;
        public bool _saveToGalleryButton;
        public bool _saveToWalletButton;
        public bool _saveToGalleryiOSButton;
        bool _isPriorityVisible;
        string _settingFirstName;
        string _tireLevel;
        bool _hotelAndEvisaButton;
        public bool _isEmailFoound;
        string frequentFlyerMember;
        bool hasFrequentFlyerDetial;
        /// <summary>
        /// Passes of the passenger currently shown, rebuilt by PrepareDataForDisplay as a new
        /// collection rather than edited in place.
        /// </summary>
        ObservableCollection<BoardingPass> _boardingPassList;
        /// <summary>
        /// Every pass of every passenger in the booking, appended to by both preparation routes.
        /// </summary>
        List<BoardingPass> _allBoardingPassDataList;
        public List<PassengerInfo> passengerInfo;
        /// <summary>
        /// Formatter used to turn parsed times into the alternative calendar's date and time
        /// strings when Settings asks for it.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;


        #endregion
        #region Properties
        /// <summary>
        /// Written twice in the flow. PrepareBoardingPassList overwrites it for each flight it
        /// builds, so it is left holding the last flight's value. PrepareDataForDisplay then
        /// recomputes it for the passenger actually shown.
        /// </summary>
        public bool IsPriorityVisible
        {
            get
            {
                return _isPriorityVisible;
            }

            set
            {
                _isPriorityVisible = value;
                SetPropertyChanged(nameof(IsPriorityVisible));
            }
        }
        public bool IsBusy
        {
            set
            {
                SetPropertyChanged(ref isBusy, value);
            }
            get
            {
                return isBusy;
            }
        }
        /// <summary>
        /// Computed on every read from IsBusy; it has no backing field of its own.
        /// </summary>
        public bool IsNotBusy => !IsBusy;
        
        public bool IsViewModelInitialized
        {
            set
            {
                SetPropertyChanged(ref isViewModelInitialized, value);
            }
            get
            {
                return isViewModelInitialized;
            }
        }
        public bool IsThereMoreThanOnePassenger
        {
            set
            {
                SetPropertyChanged(ref _isThereMoreThanOnePassenger, value);
            }
            get
            {
                return _isThereMoreThanOnePassenger;
            }
        }
        /// <summary>
        /// Set by PrepareDataForDisplay from how many passes carry Id 1, that is, the first
        /// passenger's flights.
        /// </summary>
        public bool IsThereMoreThanBoardingPass
        {
            set
            {
                SetPropertyChanged(ref _isThereMoreThanBoardingPass, value);
            }
            get
            {
                return _isThereMoreThanBoardingPass;
            }
        }
        public string SelectedPassengerId
        {
            set
            {
                SetPropertyChanged(ref _selectedPassengerId, value);
            }
            get
            {
                return _selectedPassengerId;
            }
        }

        public CheckInPassenger SelectedPassengerObj { get; set; }
        public List<CheckInPassenger> CheckInPassengerList { get; set; }

        public int Position
        {
            set
            {
                SetPropertyChanged(ref _position, value);
            }
            get
            {
                return _position;
            }
        }
        public string FirstName
        {
            set
            {
                SetPropertyChanged(ref _firstName, value);
            }
            get
            {
                return _firstName;
            }
        }
        public string LastName
        {
            set
            {
                SetPropertyChanged(ref _lastName, value);
            }
            get
            {
                return _lastName;
            }
        }
        public string FullName
        {
            set
            {
                SetPropertyChanged(ref _fullName, value);
            }
            get
            {
                return _fullName;
            }
        }
        /// <summary>
        /// False when exactly one passenger is in the booking, so the passenger-switch icon is
        /// hidden.
        /// </summary>
        public bool FontAwesomeIconVisibility
        {
            set
            {
                isvisible = value;
                SetPropertyChanged(nameof(FontAwesomeIconVisibility));
            }
            get
            {
                return isvisible;
            }
        }

        public string FrequentFlyerMember
        {
            set
            {
                SetPropertyChanged(ref frequentFlyerMember, value);
            }
            get
            {
                return frequentFlyerMember;
            }
        }
        public bool HasFrequentFlyerDetial
        {
            set
            {
                SetPropertyChanged(ref hasFrequentFlyerDetial, value);
            }
            get
            {
                return hasFrequentFlyerDetial;
            }
        }

        /// <summary>
        /// Bound list for the passenger on screen. PrepareDataForDisplay replaces the whole
        /// collection, which raises a single change notification through the setter.
        /// </summary>
        public ObservableCollection<BoardingPass> BoardingPassList
        {
            set
            {
                SetPropertyChanged(ref _boardingPassList, value);
            }
            get
            {
                return _boardingPassList;
            }
        }

        /// <summary>
        /// Full set of passes; the per-passenger display list and the picker entries are both
        /// derived from it.
        /// </summary>
        public List<BoardingPass> AllBoardingPassDataList
        {
            set
            {
                SetPropertyChanged(ref _allBoardingPassDataList, value);
            }
            get
            {
                return _allBoardingPassDataList;
            }
        }

        public List<BoardingPass> MyDataSource { set; get; }

        /// <summary>
        /// Filled by EmailBoardingPass_ClickedAsync from the cached reservation. It keeps its value
        /// between taps when no reservations are cached at all.
        /// </summary>
        public bool isEmailfound
        {
            set
            {
                SetPropertyChanged(ref _isEmailFoound, value);
            }
            get
            {
                return _isEmailFoound;
            }
        }
        /// <summary>
        /// The four save-button flags get their defaults from the constructor. PerpareGPayButton
        /// may later change them, and the wallet flag is passed on to the wallet page.
        /// </summary>
        public bool SaveToGPayButton
        {
            set
            {
                SetPropertyChanged(ref _saveToGPayButton, value);
            }
            get
            {
                return _saveToGPayButton;
            }
        }

        public bool SaveToGallery
        {
            set
            {
                SetPropertyChanged(ref _saveToGalleryButton, value);
            }
            get
            {
                return _saveToGalleryButton;
            }
        }
        public bool SaveToWalletButton
        {
            set
            {
                SetPropertyChanged(ref _saveToWalletButton, value);
            }
            get
            {
                return _saveToWalletButton;
            }
        }


        public bool SaveToGalleryiOS
        {
            set
            {
                SetPropertyChanged(ref _saveToGalleryiOSButton, value);
            }
            get
            {
                return _saveToGalleryiOSButton;
            }
        }

        /// <summary>
        /// Raw passes read from the store, before they are filtered by PNR and copied.
        /// </summary>
        List<BoardingPass> MyBoardingPassList { set; get; }
        #endregion

        #region Commands
        public System.Windows.Input.ICommand CloseButtonCommand { private set; get; }
        /// <summary>
        /// This command wraps an async void handler, so the command returns before the download
        /// finishes, and errors are handled only inside the handler.
        /// </summary>
        public System.Windows.Input.ICommand AddToMobileWalletPassFileCommand { private set; get; }
        public System.Windows.Input.ICommand AddToMobileGalleryFileCommand { set; get; }
        public System.Windows.Input.ICommand EmailBoardingPassCommand { set; get; }
        public System.Windows.Input.ICommand ViewTransitVisaCommand { set; get; }
        #endregion

       
        #region Public Method
        /// <summary>
        /// Chains to the other constructor first. That run sets boardingPass and the Download
        /// field, and only then does this body set defaults, lists, commands and services. Building
        /// with the IBoardingPass constructor alone leaves commands, services and lists null.
        /// </summary>
        public BoardingPassViewModel() : this(null)
        {
            // Default button layout: the gallery on Android and the wallet elsewhere. The layout
            // can be replaced after PerpareGPayButton runs.
            if (Device.RuntimePlatform == "Android")
            {
                SaveToGPayButton = false;
                SaveToGallery = true;
                SaveToWalletButton =  false;
                SaveToGalleryiOS = false;
            }
            else
            {
                SaveToGPayButton = false;
                SaveToGallery = false;
                SaveToWalletButton = true;
                SaveToGalleryiOS = false;
            }
            BoardingPassList = new ObservableCollection<BoardingPass>();
            AllBoardingPassDataList = new List<BoardingPass>();
            CheckInPassengerList = new List<CheckInPassenger>();
            passengerInfo = new List<PassengerInfo>();

            // ViewTransitVisaCommand is not assigned here and stays null.
            CloseButtonCommand = new Command(() => CloseButton_Clicked());
            AddToMobileWalletPassFileCommand = new Command(() => AddToMobileWalletPassFile_ClickedAsync());
            AddToMobileGalleryFileCommand = new Command(async () => await AddToMobileGallery_ClickedAsync());
            EmailBoardingPassCommand = new Command(async () => await EmailBoardingPass_ClickedAsync());

            checkInService = new CheckInService(new ApiCheckInService());

            // The same service type is built over two API classes, so the wallet-file and image
            // calls go to different backends.
            _boardingPassWalletDownloadService = new WalletCardDownloadService(new ApiWalletCardDownloadService());
            _boardingPassImageService = new WalletCardDownloadService(new ApiImageCardDownloadService());
            _emailBoardingPassSevice = new EmailBoardingPassService(new ApiEmailBoardingPassService());
            _gPayWalletButtonService = new GPayWalletButtonService(new ApiGPayWalletButtonService());


            IsPriorityVisible = false;
            etCalenar = new EthiopianCalendarFormatter();

            FontAwesomeIconVisibility = true;
        }
        /// <summary>
        /// Resolved from the Xamarin.Forms DependencyService when the instance is built, so the
        /// platform must register IFileSystem beforehand. Both the gallery save and the wallet
        /// availability check go through it.
        /// </summary>
        IFileSystem Download = DependencyService.Get<IFileSystem>();
        /// <summary>
        /// A null argument is replaced by a new BoardingPass, so later calls on boardingPass have a
        /// store to use.
        /// </summary>
        public BoardingPassViewModel(IBoardingPass _boardingPass)
        {
            boardingPass = _boardingPass ?? new BoardingPass();
            etCalenar = new EthiopianCalendarFormatter();
        }

        /// <summary>
        /// Async void handler behind CloseButtonCommand. A tap while IsBusy is set is ignored, and
        /// the confirmation runs inside a Busy scope tied to this view model.
        /// </summary>
        async void CloseButton_Clicked()
        {
            if (IsBusy)
                return;
            using (new Busy(this))
            {
                // The confirmation dialog returns true for the Yes button. No does nothing.
                var action = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToNavigateToHomePage, null, Resources.Yes, Resources.No);

                if (action)
                {
                    // The modal is popped first, and then the navigation stack is cleared back to
                    // the root page.
                    await  PageService.GetPageServiceInstance.OnPopModalAsync();
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                }
            }
            
        }
        /// <summary>
        /// Rebuilds display passes from the local store for the booking now in CheckInInfo.PNR and
        /// appends them to AllBoardingPassDataList. PrepareDataForDisplay must run afterwards. This
        /// method has no catch, so an exception faults the returned task.
        /// </summary>
        public async Task GetCachedBoardingPassesAndPrepareForDispaly()
        {
            {
                var BookingClassString = string.Empty;



                // If the store returns null or an empty list, the method ends and leaves
                // AllBoardingPassDataList unchanged.
                MyBoardingPassList = await boardingPass.GetBoardingPassesAsync();
                if (MyBoardingPassList != null)
                {
                    if (MyBoardingPassList?.Count > 0)
                    {
                        // Only passes saved under the current check-in's PNR are kept. Passes from
                        // other bookings in the store are ignored.
                        List<BoardingPass> _myBoardingPassList = MyBoardingPassList.Where(b => b.PNR == CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR).ToList();
                        if (_myBoardingPassList.Count > 0)
                        {
                            foreach (var item in _myBoardingPassList)
                            {
                                // Replaces the stored cabin text with the localized "Business" or
                                // "Economy" resource string. The match ignores case and looks for
                                // the word anywhere in the text.
                                if (item.BookingClass.ContainsNoCase("business"))
                                {
                                    BookingClassString = Resources.Business;
                                }
                                else if (item.BookingClass.ContainsNoCase("economy"))
                                {
                                    BookingClassString = Resources.Economy;
                                }
                                // The cached copy uppercases names, so last "b" and first "a" give
                                // FullName "B/A", and a null part adds nothing to the string.
                                // HasFrequentFlyerDetial is recomputed and is true only when both
                                // the number and the tier are non-empty. Icon rotation and width
                                // are taken from the current settings, not from the stored values.
                                // StoredDateTime is not copied.
                                BoardingPass _boardingPass = new BoardingPass()
                                {
                                   Id = item.Id,
                                   PassengerId = item.PassengerId,
                                   FirstName = item.FirstName?.ToUpper(),
                                   LastName = item.LastName?.ToUpper(),
                                   FullName = item.LastName?.ToUpper() + "/" + item.FirstName?.ToUpper(),
                                   IsSelroRiaMember = item.IsSelroRiaMember,
                                   TierStatus = item.TierStatus,
                                   FlyerId = item.FlyerId,
                                   DepartureAirport = item.DepartureAirport,
                                   ArrivalAirport = item.ArrivalAirport,
                                   FlightNumber = item.FlightNumber,
                                   DepartureTime = item.DepartureTime,
                                   ArrivaleTime = item.ArrivaleTime,
                                   BoardingTime = item.BoardingTime,
                                   BoardingDate = item.BoardingDate,
                                   BoardingDateTime = item.BoardingDateTime,
                                   Gate = item.Gate,
                                   Terminal = item.Terminal,
                                   Zone = item.Zone,
                                   SeatNumber = item.SeatNumber,
                                   BookingClass = BookingClassString,
                                   ImageByteArray = item.ImageByteArray,
                                   PNR = item.PNR,
                                   Origin = item.Origin,
                                   Destination = item.Destination,
                                   FrequentFlyerNumber = item.FrequentFlyerNumber,
                                   TierLevel = item.TierLevel,
                                   IsPriorityCheckIn = item.IsPriorityCheckIn,
                                   HasFrequentFlyerDetial = (!string.IsNullOrEmpty(item.FrequentFlyerNumber) && !string.IsNullOrEmpty(item.TierLevel)) ? true : false,
                                    BarCode = item?.BarCode,
                                    PlanIconRotation = Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicAm) ? -90 : 0,
                                    WidthRequset = Settings.Current.ScreenWidth - 20,
                                    ArrivalDateTimeInfo = item.ArrivalDateTimeInfo,
                                    BoardingDateTimeInfo = item.BoardingDateTimeInfo,
                                    DepartureDateTimeInfo = item.DepartureDateTimeInfo
                                    
                                };
                                // The stored hour:minute strings are overwritten from the saved
                                // date strings, so the display follows the current calendar
                                // setting rather than the one in force when the pass was saved.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.DepartureDateTimeInfo?.Date != null)
                                        {
                                            DateTime depDate = new DateTime();
                                            // The saved string holds the first 19 characters of
                                            // the server timestamp, with no offset, and is parsed
                                            // with the invariant culture. On failure TryParse
                                            // leaves DateTime.MinValue, so the formatter then
                                            // receives midnight of that value.
                                            DateTime.TryParse(_boardingPass.DepartureDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out depDate);
                                            // SpecifyKind only labels the value as UTC. The clock
                                            // reading is not shifted, so the formatted time stays
                                            // the airport wall time the server sent.
                                            depDate = DateTime.SpecifyKind(depDate,DateTimeKind.Utc);
                                            var formattedDate = etCalenar.FormatDateTime(depDate, depDate.Hour, depDate.Minute, EthiopianCalendarFormat.Hours);
                                            _boardingPass.DepartureTime = formattedDate.Time;
                                        }
                                    }

                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.ArrivalDateTimeInfo?.Date != null)
                                        {
                                            DateTime deparrivaleDate = new DateTime();
                                            DateTime.TryParse(_boardingPass.ArrivalDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out deparrivaleDate);
                                            deparrivaleDate = DateTime.SpecifyKind(deparrivaleDate, DateTimeKind.Utc);
                                            var formattedDate = etCalenar.FormatDateTime(deparrivaleDate, deparrivaleDate.Hour, deparrivaleDate.Minute, EthiopianCalendarFormat.Hours);
                                            _boardingPass.ArrivaleTime = formattedDate.Time;
                                        }
                                    }
                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.BoardingDateTimeInfo?.Date != null)
                                        {
                                            DateTime boardingDate = new DateTime();
                                            DateTime.TryParse(_boardingPass.BoardingDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out boardingDate);
                                            boardingDate = DateTime.SpecifyKind(boardingDate, DateTimeKind.Utc);
                                            var formattedDate = etCalenar.FormatDateTime(boardingDate, boardingDate.Hour, boardingDate.Minute, EthiopianCalendarFormat.Hours);
                                            _boardingPass.BoardingDate = formattedDate.Date;
                                            _boardingPass.BoardingTime = formattedDate.Time;
                                        }
                                    }

                                }
                                else
                                {
                                    // Gregorian branch. Each of the three times is re-parsed and
                                    // written as 24-hour text.
                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.DepartureDateTimeInfo?.Date != null)
                                        {
                                            DateTime depDate = new DateTime();
                                            DateTime.TryParse(_boardingPass.DepartureDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out depDate);
                                            depDate = DateTime.SpecifyKind(depDate, DateTimeKind.Utc);
                                            // For example, a saved "…T13:45:00" becomes "13:45". A
                                            // string that fails to parse becomes "00:00".
                                            _boardingPass.DepartureTime = depDate.ToString("HH:mm");
                                        }
                                    }

                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.ArrivalDateTimeInfo?.Date != null)
                                        {
                                            DateTime deparrivaleDate = new DateTime();
                                            DateTime.TryParse(_boardingPass.ArrivalDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out deparrivaleDate);
                                            deparrivaleDate = DateTime.SpecifyKind(deparrivaleDate, DateTimeKind.Utc);
                                            _boardingPass.ArrivaleTime = deparrivaleDate.ToString("HH:mm");
                                        }
                                    }
                                    if (_boardingPass != null)
                                    {
                                        if (_boardingPass.BoardingDateTimeInfo?.Date != null)
                                        {
                                            DateTime boardingDate = new DateTime();
                                            DateTime.TryParse(_boardingPass.BoardingDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out boardingDate);
                                            boardingDate = DateTime.SpecifyKind(boardingDate, DateTimeKind.Utc);
                                            _boardingPass.BoardingTime = boardingDate.ToString("HH:mm");
                                            // The date uses a two-digit day, the current culture's
                                            // abbreviated month name and a four-digit year, joined
                                            // by dashes. A failed parse shows "-" instead.
                                            _boardingPass.BoardingDate = boardingDate != DateTime.MinValue ? boardingDate.ToString("dd-MMM-yyyy") : "-";
                                            // In this branch BoardingDateTime becomes the boarding
                                            // time. The alternative-calendar branch keeps the
                                            // copied value, which at construction came from the
                                            // estimated departure time.
                                            _boardingPass.BoardingDateTime = boardingDate;
                                        }
                                    }
                                }
                                // Appended without a duplicate check. Running this method twice
                                // shows every cached pass twice.
                                AllBoardingPassDataList.Add(_boardingPass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the lookup response that FetchBoardingPass put in the globals into passes and
        /// saves them. It does nothing when the response or its passenger list is missing. It
        /// appends to AllBoardingPassDataList, so passes already in the list are saved again
        /// together with the new ones.
        /// </summary>
        public async Task ConstructAndSaveBoardingPass()
        {
            // Gives each passenger a 1-based position, which becomes the Id of all that
            // passenger's passes. Null entries do not advance it, so with passengers [A, null, B],
            // B gets 2.
            var paxIndex = 0;
            if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger != null)
            {
                foreach (Passenger passenger in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.BoardingPassResponse.Reservation.Passengers.Passenger)
                {
                    if (passenger != null)
                    {
                        paxIndex = paxIndex + 1;
                        // Only the passenger's first loyalty account is passed in. Any others are
                        // not used for the frequent-flyer text.
                        PrepareBoardingPassList(passenger.PassengerSegments?.PassengerSegment, passenger?.LoyaltyAccount?.FirstOrDefault(), passenger.Id,paxIndex);
                    }
                }
                // Saves a copy of the whole accumulated list, including passes added before this
                // call.
                await boardingPass.SaveBoardingPassAsync(AllBoardingPassDataList.ToList());
            }
        }

        /// <summary>
        /// On an OK status this stores the lookup as the shared BoardingPassResponse that
        /// ConstructAndSaveBoardingPass and the command handlers read. It does nothing when the
        /// response or its status is null.
        /// </summary>
        public void FetchBoardingPass(PNRlookupResponse pNRLookupRS)
        {
            if (pNRLookupRS != null && pNRLookupRS.StatusAPI != null)
            {
                // The status is compared with the enum name text, so only the exact string "OK"
                // counts as success.
                if (pNRLookupRS.StatusAPI == nameof(OperationStatus.OK))
                {
                    BoardingPassResponse boardingPassResponse = new BoardingPassResponse()
                    {
                        Reservation = pNRLookupRS.reservation,
                        StatusAPI = pNRLookupRS.StatusAPI,
                        ErrorList = pNRLookupRS.ErrorList,
                        Message = pNRLookupRS.Message,
                        MessageAPI = pNRLookupRS.MessageAPI
                    };
                    // Replaces any earlier response held for this check-in.
                    CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.BoardingPassResponse = boardingPassResponse;
                }
                else
                {
                    // Error priority: the joined error list, e.g. ["E1","E2"] gives "E1,E2"; then
                    // the API message as a toast; then the generic not-OK message.
                    if (pNRLookupRS.ErrorList != null && pNRLookupRS.ErrorList.Count > 0)
                        AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pNRLookupRS.ErrorList));
                    else if (pNRLookupRS.MessageAPI != null)
                        pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Error);
                    else
                        AppUserFreindlyMessage.StatusNotOkMessage(null);
                }
            }
        }
        /// <summary>
        /// Inflates raw Deflate data, meaning a stream without a zlib or gzip header, and returns
        /// null for null input. Only out-of-memory is caught, with a toast and a log entry. Data
        /// that is not valid Deflate throws out of this method to the caller.
        /// </summary>
        public byte[] DecompressByte(byte[] data)
        {
            try
            {
                if (data != null)
                {
                    using (var compressedStream = new MemoryStream(data))
                    using (var resultStream = new MemoryStream())
                    using (var zipStream = new DeflateStream(compressedStream, CompressionMode.Decompress))
                    {
                        // Copies the whole decompressed stream into memory. The result is returned
                        // before the using blocks dispose the streams.
                        zipStream.CopyTo(resultStream);
                        return resultStream.ToArray();
                    }
                }
                return null;
            }
            catch (OutOfMemoryException ex)
            {
                Resources.YourPhoneRunsOutOfMemory.ToToast();
                Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name);
                return null;
            }

        }
        #endregion

        #region Private Method
        /// <summary>
        /// Builds one BoardingPass for each flight of one passenger that carries boarding pass
        /// data, and appends it to AllBoardingPassDataList. An exception anywhere outside the inner
        /// time-parsing try ends this passenger's remaining flights. Passes already added stay in
        /// the list, and the failure is logged with the PNR.
        /// </summary>
        void PrepareBoardingPassList(List<PassengerSegment> Segments, LoyaltyAccount frequentFlyer, string PaxId, int paxIndex)
        {
            try
            {
                // The frequent-flyer text and flag are reset at the start of each flight, so one
                // flight's values never carry into the next.
                string FreqflyerId = "";
                bool HasFreqFlyerId = false;
                if (Segments != null)
                {
                    foreach (PassengerSegment passengerSegment in Segments)
                    {
                        if (passengerSegment?.PassengerFlight != null && passengerSegment.PassengerFlight.Count > 0)
                        {
                            foreach (PassengerFlight passengerFlight in passengerSegment.PassengerFlight)
                            {
                                BoardingPassRS boardingPassRS = passengerFlight.BoardingPass;
                                if (boardingPassRS != null)
                                {
                                    FreqflyerId = "";
                                    HasFreqFlyerId = false;
                                    if (frequentFlyer != null)
                                    {
                                        // The passenger's account is tried first. Its member id is
                                        // split on single spaces, which yields at least one part
                                        // for any non-null id, so the two branches below cover
                                        // every non-null id.
                                        var splitedFreqFlyerLen = frequentFlyer?.MemberId?.Split(' ');
                                        // With two or more parts and a non-empty last part, id
                                        // "12345 ABC" with airline "XY" gives "12345    XY*A
                                        // ABC": the first part, four spaces, the airline, "*", the
                                        // first letter of the last part, five spaces, then the
                                        // last part.
                                        if (splitedFreqFlyerLen != null && splitedFreqFlyerLen.Count() > 1)
                                        {
                                            if (splitedFreqFlyerLen[splitedFreqFlyerLen.Count() - 1]?.Length > 0)
                                            {
                                                FreqflyerId = string.Format("{0}    {1}*{2}     {3}", splitedFreqFlyerLen[0], (frequentFlyer?.MemberAirline), (splitedFreqFlyerLen[splitedFreqFlyerLen.Count() - 1])[0], (splitedFreqFlyerLen[splitedFreqFlyerLen.Count() - 1]));
                                            }
                                            else
                                            {
                                                // Reached when the id ends in a space, e.g. "12345
                                                // ". The first character of the tier tag takes the
                                                // place of the last part's letter, giving "12345
                                                // XY*Q" for tag "Qx", or "12345    XY*" when there
                                                // is no tag.
                                                if (frequentFlyer != null)
                                                {
                                                    if (frequentFlyer.LoyaltyTierLevel?.Tag != null && frequentFlyer.LoyaltyTierLevel.Tag.Length > 0)
                                                    {
                                                        FreqflyerId = string.Format("{0}    {1}*{2}", splitedFreqFlyerLen[0], frequentFlyer?.MemberAirline, frequentFlyer?.LoyaltyTierLevel?.Tag[0]);
                                                    }
                                                    else
                                                    {
                                                        FreqflyerId = splitedFreqFlyerLen[0] + "    " + frequentFlyer?.MemberAirline + "*";
                                                    }
                                                }
                                                else
                                                {
                                                    FreqflyerId = splitedFreqFlyerLen[0] + "    " + frequentFlyer?.MemberAirline + "*";
                                                }
                                            }

                                            HasFreqFlyerId = true;
                                        }
                                        else if (splitedFreqFlyerLen != null && splitedFreqFlyerLen.Count() == 1)
                                        {
                                            // An id with no space uses a single space instead:
                                            // "12345" gives "12345 XY*Q" with tag "Qx", or "12345
                                            // XY*" without a tag.
                                            if (frequentFlyer != null)
                                            {
                                                if (frequentFlyer.LoyaltyTierLevel?.Tag != null)
                                                {
                                                    if (frequentFlyer != null &&  frequentFlyer.LoyaltyTierLevel?.Tag?.Length > 0)
                                                    {
                                                        FreqflyerId = string.Format("{0} {1}*{2}", splitedFreqFlyerLen[0], frequentFlyer?.MemberAirline, frequentFlyer?.LoyaltyTierLevel?.Tag[0]);
                                                    }
                                                    else
                                                    {
                                                        FreqflyerId = splitedFreqFlyerLen[0] + " " + frequentFlyer?.MemberAirline + "*";
                                                    }
                                                }
                                                else
                                                {
                                                    FreqflyerId = splitedFreqFlyerLen[0] + " " + frequentFlyer?.MemberAirline + "*";
                                                }
                                            }
                                            else
                                            {
                                                FreqflyerId = splitedFreqFlyerLen[0] + " " + frequentFlyer?.MemberAirline + "*";
                                            }

                                            HasFreqFlyerId = true;
                                        }

                                    }

                                    // If the passenger's account produced nothing, for example
                                    // because it has a null member id, the account on the boarding
                                    // pass itself is used in the same single-space form. A null
                                    // member id there gives " XY*".
                                    if (!HasFreqFlyerId)
                                    {
                                        if (boardingPassRS?.LoyaltyAccount != null)
                                        {
                                            if (boardingPassRS != null)
                                            {
                                                if (boardingPassRS.LoyaltyAccount?.LoyaltyTierLevel?.Tag != null)
                                                {
                                                    if (boardingPassRS != null &&  boardingPassRS.LoyaltyAccount?.LoyaltyTierLevel?.Tag?.Length > 0)
                                                    {
                                                        FreqflyerId = string.Format("{0} {1}*{2}", boardingPassRS?.LoyaltyAccount?.MemberId, boardingPassRS?.LoyaltyAccount?.MemberAirline, boardingPassRS?.LoyaltyAccount?.LoyaltyTierLevel?.Tag[0]);
                                                    }
                                                    else
                                                    {
                                                        FreqflyerId = boardingPassRS?.LoyaltyAccount?.MemberId + " " + boardingPassRS?.LoyaltyAccount?.MemberAirline + "*";
                                                    }
                                                }
                                                else
                                                {
                                                    FreqflyerId = boardingPassRS?.LoyaltyAccount?.MemberId + " " + boardingPassRS?.LoyaltyAccount?.MemberAirline + "*";
                                                }
                                            }
                                            HasFreqFlyerId = true;
                                        }
                                    }
                                    
                                    // These are left empty, or at DateTime.MinValue, when a time
                                    // is absent or cannot be read. The display then shows blanks,
                                    // and "-" for the date.
                                    string DepartureTime = string.Empty;
                                    string ArrivalTime = string.Empty;
                                    string BoardingTime = string.Empty;
                                    DateTime BoardingDate = new DateTime();

                                    try
                                    {
                                        if (boardingPassRS != null)
                                        {
                                            if (boardingPassRS.FlightDetail?.EstimatedDepartureTime != null)
                                            {
                                                // Takes the five characters after "T" as
                                                // hour:minute, so "…T13:45:00+03:00" gives "13:45".
                                                // A time part shorter than five characters throws
                                                // into the catch below.
                                                var departureDate = boardingPassRS?.FlightDetail?.EstimatedDepartureTime?.Split('T');
                                                if (departureDate != null && departureDate.Count() > 1)
                                                {
                                                    DepartureTime = departureDate[1].Substring(0, 5);
                                                }
                                            }
                                        }

                                        if (boardingPassRS != null)
                                        {
                                            if (boardingPassRS.FlightDetail?.ArrivalTime != null)
                                            {
                                                var arrivalDate = boardingPassRS?.FlightDetail?.ArrivalTime.Split('T');
                                                if (arrivalDate != null && arrivalDate.Count() > 1)
                                                {
                                                    ArrivalTime = arrivalDate[1].Substring(0, 5);
                                                }
                                            }
                                        }


                                        if (boardingPassRS != null)
                                        {
                                            if (boardingPassRS.FlightDetail?.BoardingTime != null)
                                            {
                                                var boardingDate = boardingPassRS?.FlightDetail?.BoardingTime.Split('T');
                                                if (boardingDate != null && boardingDate.Count() > 1)
                                                {
                                                    BoardingTime = boardingDate[1].Substring(0, 5);
                                                }
                                                // The date part before "T" is converted with the
                                                // current culture. Because the three extractions
                                                // share one try, a failure here or earlier skips the
                                                // ones after it.
                                                BoardingDate = Convert.ToDateTime(boardingDate[0]);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Logs the three raw server strings next to the exception,
                                        // so an unreadable time can be traced. Building the pass
                                        // then goes on with whatever values were set.
                                        string str = $"EstimatedDepartureTime={(boardingPassRS != null ? boardingPassRS.FlightDetail?.EstimatedDepartureTime : null)},ArrivalTime={(boardingPassRS != null ? boardingPassRS.FlightDetail?.ArrivalTime : null)},BoardingTime={(boardingPassRS != null ? boardingPassRS.FlightDetail?.BoardingTime : null)},";
                                        Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name, str);
                                    }

                                    

                                    // Recomputed for every flight. Priority is shown for tier
                                    // names "GLD" or "PLT" compared in upper case, or for cabin
                                    // text "business" in any case.
                                    IsPriorityVisible = false;
                                    if (frequentFlyer != null)
                                    {
                                        if (frequentFlyer.LoyaltyTierLevel?.Name != null)
                                        {
                                            // The tier name is upper-cased first, so "gld" also
                                            // counts.
                                            if (frequentFlyer?.LoyaltyTierLevel?.Name?.ToUpper() == "GLD" || frequentFlyer?.LoyaltyTierLevel?.Name?.ToUpper() == "PLT")
                                            {
                                                IsPriorityVisible = true;
                                            }
                                        }
                                    }

                                    // The cabin rule is checked after the tier rule and can only
                                    // turn the flag on, never off.
                                    if (boardingPassRS?.CabinText != null)
                                    {
                                        if (boardingPassRS?.CabinText?.ToLower() == "business")
                                            IsPriorityVisible = true;
                                    }

                                    // Every flight of one passenger gets the same Id, the
                                    // passenger's 1-based position, so Id does not identify a
                                    // single pass. BoardingDateTime is taken from
                                    // EstimatedDepartureTime through Convert.ToDateTime, so a
                                    // string carrying an offset becomes device local time; it is
                                    // MinValue when that time is absent. PNR comes from
                                    // RecordLocator, while the cached path filters on
                                    // CheckInInfo.PNR, so both must hold the same value for cached
                                    // passes to be found. FlightNumber joins airline and number,
                                    // e.g. "XY" and "123" give "XY123", and a null part drops out.
                                    // TierLevel comes from the passenger's account, whereas
                                    // IsSelroRiaMember, TierStatus and FlyerId come from the
                                    // boarding pass's own account.
                                    BoardingPass _boardingPass = new BoardingPass
                                    {
                                        Id = paxIndex,
                                        PassengerId = PaxId,
                                        FirstName = boardingPassRS?.PersonName?.First,
                                        LastName = boardingPassRS?.PersonName?.Last,
                                        FullName = boardingPassRS?.PersonName?.Last + "/" + boardingPassRS?.PersonName?.First,
                                        IsSelroRiaMember = boardingPassRS?.LoyaltyAccount?.MemberId != null,
                                        TierStatus = boardingPassRS?.LoyaltyAccount?.LoyaltyTierLevel != null ? $"{boardingPassRS?.LoyaltyAccount?.LoyaltyTierLevel?.Name}, {Resources.Member}" : Resources.NotMember,
                                        FlyerId = boardingPassRS?.LoyaltyAccount?.MemberId,
                                        DepartureAirport = boardingPassRS?.FlightDetail?.departureAirportName,
                                        ArrivalAirport = boardingPassRS?.FlightDetail?.arrivalAirportName,
                                        Origin = boardingPassRS?.FlightDetail?.DepartureAirport,
                                        Destination = boardingPassRS?.FlightDetail?.ArrivalAirport,
                                        FlightNumber = boardingPassRS?.FlightDetail?.OperatingAirline + boardingPassRS?.FlightDetail?.OperatingFlightNumber?.ToString(),
                                        DepartureTime = DepartureTime,
                                        ArrivaleTime = ArrivalTime,
                                        BoardingTime = BoardingTime,
                                        BoardingDate = BoardingDate != DateTime.MinValue ? BoardingDate.ToString("dd-MMM-yyyy") : "-",
                                        BoardingDateTime = boardingPassRS == null || boardingPassRS.FlightDetail?.EstimatedDepartureTime == null ? DateTime.MinValue: Convert.ToDateTime(boardingPassRS?.FlightDetail?.EstimatedDepartureTime),
                                        Gate = boardingPassRS?.FlightDetail?.DepartureGate,
                                        Terminal = boardingPassRS == null || boardingPassRS.FlightDetail?.DepartureTerminal == null ?"": $"{Resources.Terminal} {boardingPassRS?.FlightDetail?.DepartureTerminal}",
                                        Zone = boardingPassRS?.Zone,
                                        SeatNumber = boardingPassRS?.Seat?.Value,
                                        BookingClass = boardingPassRS?.CabinText,
                                        ImageByteArray = boardingPassRS?.barCodeByteImage,
                                        BarCode = boardingPassRS?.BarCode,
                                        PNR = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator,
                                        StoredDateTime = DateTime.UtcNow,
                                        FrequentFlyerNumber = FreqflyerId,
                                        TierLevel = frequentFlyer?.LoyaltyTierLevel?.Name,
                                        IsPriorityCheckIn = IsPriorityVisible,
                                        HasFrequentFlyerDetial = HasFreqFlyerId,
                                        PlanIconRotation = Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicAm) ? -90 : 0,
                                        WidthRequset = Settings.Current.ScreenWidth - 20
                                        

                                    };
                                    // The structured times keep the raw hour and minute and the
                                    // first 19 characters of the timestamp, e.g.
                                    // "…T13:45:00.000+03:00" keeps the part up to the seconds.
                                    // These are what the cached route later re-parses. A timestamp
                                    // shorter than 19 characters throws out to the outer catch.
                                    if (boardingPassRS != null)
                                    {
                                        if (boardingPassRS.FlightDetail?.EstimatedDepartureTime != null)
                                        {
                                            var departureDate = boardingPassRS?.FlightDetail?.EstimatedDepartureTime?.Split('T');
                                            if (departureDate != null && departureDate.Count() > 1)
                                            {
                                                // The hour comes from characters 0–1 and the minute
                                                // from characters 3–4 of the time part, so
                                                // "13:45:00" gives 13 and 45.
                                                _boardingPass.DepartureDateTimeInfo = new DateTimeHrMinute()
                                                {
                                                    Hour = Convert.ToInt32(departureDate[1].Substring(0, 2)),
                                                    Minute = Convert.ToInt32(departureDate[1].Substring(3, 2)),
                                                    Date = boardingPassRS != null ? boardingPassRS.FlightDetail?.EstimatedDepartureTime.Substring(0, 19) : null
                                                };
                                            }
                                        }
                                    }
                                    if (boardingPassRS != null)
                                    {
                                        if (boardingPassRS.FlightDetail?.ArrivalTime != null)
                                        {
                                            var arrivalDate = boardingPassRS?.FlightDetail?.ArrivalTime.Split('T');
                                            if (arrivalDate != null && arrivalDate.Count() > 1)
                                            {
                                                _boardingPass.ArrivalDateTimeInfo = new DateTimeHrMinute()
                                                {
                                                    Hour = Convert.ToInt32(arrivalDate[1].Substring(0, 2)),
                                                    Minute = Convert.ToInt32(arrivalDate[1].Substring(3, 2)),
                                                    Date = boardingPassRS != null ? boardingPassRS.FlightDetail?.ArrivalTime.Substring(0, 19) : null
                                                };
                                            }
                                        }
                                    }
                                    // Unlike departure and arrival, the split result here is
                                    // indexed without a length check, so a boarding time without
                                    // "T" throws out to the outer catch.
                                    if (boardingPassRS != null)
                                    {
                                        if (boardingPassRS.FlightDetail?.BoardingTime != null)
                                        {
                                            var boardingDate = boardingPassRS?.FlightDetail?.BoardingTime.Split('T');
                                            _boardingPass.BoardingDateTimeInfo = new DateTimeHrMinute()
                                            {
                                                Hour = Convert.ToInt32(boardingDate[1].Substring(0, 2)),
                                                Minute = Convert.ToInt32(boardingDate[1].Substring(3, 2)),
                                                Date = boardingPassRS != null ? boardingPassRS.FlightDetail?.BoardingTime.Substring(0,19) : null
                                            };
                                        }
                                    }
                                    // This conversion overwrites the hour:minute strings built
                                    // above. With the setting off, no else branch is needed, since
                                    // the strings already hold Gregorian 24-hour text.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        if (_boardingPass != null)
                                        {
                                            if (_boardingPass.DepartureDateTimeInfo?.Date != null)
                                            {
                                                DateTime depDate = new DateTime();
                                                DateTime.TryParse(_boardingPass.DepartureDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out depDate);
                                                depDate = DateTime.SpecifyKind(depDate, DateTimeKind.Utc);
                                                var formattedDate = etCalenar.FormatDateTime(depDate, depDate.Hour, depDate.Minute, EthiopianCalendarFormat.Hours);
                                                _boardingPass.DepartureTime = formattedDate.Time;
                                            }
                                        }

                                        if (_boardingPass != null)
                                        {
                                            if (_boardingPass.ArrivalDateTimeInfo?.Date != null)
                                            {
                                                DateTime deparrivaleDate = new DateTime();
                                                DateTime.TryParse(_boardingPass.ArrivalDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out deparrivaleDate);
                                                deparrivaleDate = DateTime.SpecifyKind(deparrivaleDate, DateTimeKind.Utc);
                                                var formattedDate = etCalenar.FormatDateTime(deparrivaleDate, deparrivaleDate.Hour, deparrivaleDate.Minute, EthiopianCalendarFormat.Hours);
                                                _boardingPass.ArrivaleTime = formattedDate.Time;
                                            }
                                        }
                                        if (_boardingPass != null)
                                        {
                                            if (_boardingPass.BoardingDateTimeInfo?.Date != null)
                                            {
                                                DateTime boardingDate = new DateTime();
                                                DateTime.TryParse(_boardingPass.BoardingDateTimeInfo.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out boardingDate);
                                                boardingDate = DateTime.SpecifyKind(boardingDate, DateTimeKind.Utc);
                                                var formattedDate = etCalenar.FormatDateTime(boardingDate, boardingDate.Hour, boardingDate.Minute, EthiopianCalendarFormat.Hours);
                                                _boardingPass.BoardingDate = formattedDate.Date;
                                                _boardingPass.BoardingTime = formattedDate.Time;
                                            }
                                        }
                                    }
                                    // Each flight's pass is appended in segment order, so a
                                    // passenger's passes keep the order of their itinerary.
                                    AllBoardingPassDataList.Add(_boardingPass);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log key prefers the PNR from the response and falls back to CheckInInfo.PNR
                // when the response has none.
                var myPNR = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator;
                if (string.IsNullOrEmpty(myPNR))
                    myPNR = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR;
                Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name + myPNR, Segments);
            }
        }

        /// <summary>
        /// Returns hour:minute text from the actual timestamp, or from the estimated one when the
        /// actual one is empty or has DateTime.MinValue's date. It returns an empty string when
        /// neither timestamp gives a real date or neither contains "T". A timestamp that cannot be
        /// parsed is logged and also gives an empty string.
        /// </summary>
        string GetDepartureOrArrivalTime(string actualDate, string estimatedDate)
        {
            string time = string.Empty;
            try
            {
                DateTime myActualDadte = DateTime.MinValue;
                // The chosen source string is copied into actualDate so that the split below reads
                // the same value that was parsed.
                if (!string.IsNullOrEmpty(actualDate))
                {
                    myActualDadte = Convert.ToDateTime(actualDate, System.Globalization.CultureInfo.InvariantCulture);
                    // An actual time that parses to the minimum date counts as missing. For
                    // example, actual "0001-01-01T00:00:00" with estimated "…T07:05:00" gives
                    // "07:05".
                    if (myActualDadte.Date == DateTime.MinValue.Date)
                    {
                        if (!string.IsNullOrEmpty(estimatedDate))
                        {
                            myActualDadte = Convert.ToDateTime(estimatedDate, System.Globalization.CultureInfo.InvariantCulture);
                            actualDate = estimatedDate;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(estimatedDate))
                {
                    myActualDadte = Convert.ToDateTime(estimatedDate, System.Globalization.CultureInfo.InvariantCulture);
                    actualDate = estimatedDate;
                }


                if (myActualDadte.Date != DateTime.MinValue.Date)
                {
                    if (actualDate.Contains("T"))
                    {
                        var departureDate = actualDate.Split('T');
                        if (departureDate.Count() > 1)
                        {
                            // A time part longer than five characters is cut to hour:minute. A
                            // part of five or fewer characters, such as "07:05", is returned
                            // unchanged.
                            if (departureDate[1].Length > 5)
                                time = departureDate[1].Substring(0, 5);
                            else
                                time = departureDate[1];
                        }
                    }
                }
                return time;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name, (actualDate + "-" + estimatedDate));
                return time;
            }
        }

        
        

/// <summary>
/// Picks the passenger to show and fills the bound fields. The selected id is used when it is
/// given, and otherwise the first pass's passenger. Barcode images are decompressed in place and
/// picker entries appended, so this must run once per loaded list. Any exception is logged and ends
/// the remaining steps.
/// </summary>
public void PrepareDataForDisplay(string SelectedPaxId)
        {
            try
            {

                // One representative pass per passenger, in first-seen order. A null
                // AllBoardingPassDataList throws here and lands in the catch.
                var MypassengersList = AllBoardingPassDataList.GroupBy(pax => pax.PassengerId).Select(grp => grp.FirstOrDefault()).ToList();
                if (MypassengersList != null)
                {
                    // An empty list counts as more than one passenger, so the icon stays visible.
                    if (MypassengersList.Count() == 1)
                    {
                        FontAwesomeIconVisibility = false;
                    }
                    else
                    {
                        FontAwesomeIconVisibility = true;
                    }
                }

                if (AllBoardingPassDataList != null && AllBoardingPassDataList?.Count() > 0)
                {
                    // This counts only the first passenger's passes, because of Id 1. Two flights
                    // for that passenger give true, while two passengers with one flight each give
                    // false.
                    IsThereMoreThanBoardingPass = AllBoardingPassDataList.Where(pax => pax.Id == 1).ToList().Count > 1 ? true : false;
                    // An id that matches no pass leaves BoardingPassList empty, and the names then
                    // come from the first pass in the whole list.
                    if (SelectedPaxId != null)
                    {
                        BoardingPassList = new  ObservableCollection<BoardingPass>(AllBoardingPassDataList.Where(pax => pax.PassengerId == SelectedPaxId).ToList());
                    }
                    else BoardingPassList = new ObservableCollection<BoardingPass>(AllBoardingPassDataList.Where(pax => pax.PassengerId == AllBoardingPassDataList.FirstOrDefault().PassengerId).ToList());
                    

                    // The header fields follow the first pass of the shown passenger. Tier,
                    // frequent-flyer text and priority are all read from that single pass.
                    if (BoardingPassList != null && BoardingPassList?.Count() > 0)
                    {
                        if (BoardingPassList.FirstOrDefault() != null)
                        {
                            FirstName = BoardingPassList.FirstOrDefault().FirstName;
                            LastName = BoardingPassList.FirstOrDefault().LastName;
                            FrequentFlyerMember = BoardingPassList.FirstOrDefault().FrequentFlyerNumber;
                            HasFrequentFlyerDetial = BoardingPassList.FirstOrDefault().HasFrequentFlyerDetial;
                            IsPriorityVisible = false;
                            if (!string.IsNullOrEmpty(BoardingPassList?.FirstOrDefault()?.TierLevel))
                            {
                                if (!string.IsNullOrWhiteSpace(BoardingPassList?.FirstOrDefault()?.TierLevel))
                                {
                                    // The flag is cleared above, so it ends true only when the
                                    // shown passenger meets one of the rules.
                                    if (BoardingPassList?.FirstOrDefault()?.TierLevel?.ToUpper() == "GLD" || BoardingPassList?.FirstOrDefault()?.TierLevel?.ToUpper() == "PLT")
                                    {
                                        IsPriorityVisible = true;
                                    }
                                }
                            }
                            // The cached route stores the localized Business resource in
                            // BookingClass, so this match on "business" holds there only when that
                            // resource reads "business" in lower case.
                            if (string.Equals(BoardingPassList?.FirstOrDefault()?.BookingClass?.ToLower(), "business"))
                                IsPriorityVisible = true;
                        }
                    }
                    else
                    {
                        // In the fallback branch IsPriorityVisible is not reset, so it keeps
                        // whatever value it had before.
                        if (AllBoardingPassDataList.FirstOrDefault() != null)
                        {
                            FirstName = AllBoardingPassDataList.FirstOrDefault()?.FirstName;
                            LastName = AllBoardingPassDataList.FirstOrDefault()?.LastName;
                            FrequentFlyerMember = AllBoardingPassDataList.FirstOrDefault()?.FrequentFlyerNumber;
                            HasFrequentFlyerDetial = AllBoardingPassDataList.FirstOrDefault().HasFrequentFlyerDetial;
                            
                        }
                    }
                    // Always written in "LAST/FIRST" order. It is just "/" when both names are
                    // null.
                    FullName = LastName + "/" + FirstName;
                    foreach (BoardingPass pass in AllBoardingPassDataList)
                    {
                        if (pass?.ImageByteArray != null)
                        {
                            // The stored image is inflated twice, so it must be wrapped in two
                            // Deflate layers. Running this method a second time would try to
                            // inflate bytes that are already decoded.
                            pass.ImageByteArray = DecompressByte(DecompressByte(pass.ImageByteArray));
                        }

                    }

                    // Picker entries use the representative pass of each passenger. Their Id is
                    // the passenger's 1-based position from construction, and Label is "First
                    // Last".
                    foreach (var pfd in AllBoardingPassDataList.GroupBy(x => x.PassengerId).Select(grp => grp.FirstOrDefault()).ToList())
                    {
                        if(pfd != null)
                            CheckInPassengerList.Add(new CheckInPassenger { FirstName = pfd.FirstName, LastName = pfd.LastName, FullName = pfd.LastName + '/' + pfd.FirstName, Id = pfd.Id, Label = $"{pfd.FirstName} {pfd.LastName}", PassengerId = pfd.PassengerId });
                    }
                    // Based on the picker list, which is never cleared, so repeated calls can
                    // inflate this count.
                    IsThereMoreThanOnePassenger = CheckInPassengerList.Count > 1 ? true : false;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name,AllBoardingPassDataList);
            }
        }

        /// <summary>
        /// Async void handler behind the wallet command. A tap while busy is ignored, and nothing
        /// is requested without a network connection. Any exception is logged and shown as the
        /// generic error toast.
        /// </summary>
        public async void AddToMobileWalletPassFile_ClickedAsync()
        {
            if (IsBusy)
                return;

            try
            {
                using (new Busy(this))
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    using (new HUD())
                    {
                        var LastName = string.Empty;
                        // Only the first passenger's last name goes into the request, together
                        // with the booking reference and the Web check-in type. The server is left
                        // to return the passes for the whole booking.
                        if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last != null)
                            LastName = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last;
                        var boardingPasswalletcardrequest = new BoardingPassCardDownloadRequest
                        {
                            PNR = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator,
                            CheckInType = (int)CheckInType.Web,
                            LastName = LastName
                        };

                        // If the service field were null, the ?. call would give a null task, and
                        // awaiting it throws into the catch.
                        var boardingPasswalletdownloadResponse = await _boardingPassWalletDownloadService?.AddBoardingPassToMobileWalletPassFileAsync(Priority.UserInitiated, boardingPasswalletcardrequest, "Bearer OAUTH-TOKEN");
                        if (boardingPasswalletdownloadResponse != null)
                        {
                            // Taken together, the condition requires the first returned pass to
                            // have status "OK" or "Warning". The statuses of later passes are not
                            // checked.
                            if ((boardingPasswalletdownloadResponse?.boardingPasses != null && boardingPasswalletdownloadResponse?.boardingPasses?.Count > 0 && boardingPasswalletdownloadResponse?.boardingPasses?.FirstOrDefault()?.statusAPI == nameof(OperationStatus.OK))
                                || boardingPasswalletdownloadResponse?.boardingPasses?.FirstOrDefault()?.statusAPI == nameof(OperationStatus.Warning))
                            {
                                // The first link of the first pass must parse as an absolute URI.
                                // Otherwise the method ends with no page and no message. The
                                // parsed URI itself is not used afterwards.
                                if (Uri.TryCreate(boardingPasswalletdownloadResponse?.boardingPasses?.FirstOrDefault()?.links?.FirstOrDefault()?.url, UriKind.Absolute, out Uri walletPassUri))
                                {
                                    PageService _pageService = PageService.GetPageServiceInstance;
                                    // The wallet page receives the whole response plus the current
                                    // wallet-button flag, so PerpareGPayButton should run first if
                                    // that flag matters.
                                    await _pageService.OnPushModalAsync(new AddToWalletBoardingPassListPage(boardingPasswalletdownloadResponse, SaveToWalletButton));
                                }
                            }
                            else
                            {
                                // Shows the server's message. When the message is null, no toast
                                // appears.
                                boardingPasswalletdownloadResponse?.message?.ToString().ToToast(ToastNotificationType.Error);
                            }
                        }
                        else
                        {
                            Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                return;
            }
        }

        /// <summary>
        /// Sets the save-button flags for the platform. It contains no await, so it finishes before
        /// it returns. On Android both the gallery and wallet buttons are shown. Elsewhere the
        /// platform file service decides between the wallet and the iOS gallery button.
        /// </summary>
        public async Task PerpareGPayButton()
        {
            try
            {
                using (new HUD())
                {
                    if (Device.RuntimePlatform == "Android")

                    {
                        SaveToGPayButton = false;
                        SaveToGallery = true;
                        SaveToWalletButton = true;
                        SaveToGalleryiOS = false;
                    }
                    else {
                        // Exactly one of the wallet and iOS gallery buttons is shown, depending on
                        // whether the device reports PassKit support.
                        SaveToWalletButton = Download.IsPasskitAvalble();
                        SaveToGalleryiOS = !SaveToWalletButton;
                        SaveToGPayButton = false;
                        SaveToGallery = false;
                    }                    
                    
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType()?.FullName + "." + GetType()?.Name);
                // Any failure, including a missing IFileSystem service, restores the constructor's
                // defaults: the gallery on Android and the wallet elsewhere.
                if (Device.RuntimePlatform == "Android")
                {
                    SaveToGPayButton = false;
                    SaveToGallery = true;
                    SaveToWalletButton = false;
                    SaveToGalleryiOS = false;
                }
                else {
                    SaveToGPayButton = false;
                    SaveToGallery = false;
                    SaveToWalletButton = true;
                    SaveToGalleryiOS = false;
                }
                    
            }
            
        }

        /// <summary>
        /// Downloads the booking's pass images and saves them to the device. It requires no busy
        /// state, a network connection and storage permission. Each failure path ends in the
        /// generic error toast.
        /// </summary>
        public async Task AddToMobileGallery_ClickedAsync()
        {
           

            if (IsBusy)
                return;

            try
            {
                using (new Busy(this))
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    using (new HUD())
                    {
                        var LastName = string.Empty;
                        if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last != null)
                            LastName = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last;
                        var boardingPassimagerequest = new BoardingPassCardDownloadRequest
                        {
                            PNR = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator,
                            CheckInType = (int)CheckInType.Web,
                            LastName = LastName
                        };

                        var boardingPassImageResopnse = await _boardingPassImageService?.AddBoardingPassToMobileGalleryAsync(Priority.UserInitiated, boardingPassimagerequest, "Bearer OAUTH-TOKEN");
                        if (boardingPassImageResopnse != null)
                        {
                            // The top-level status must be exactly "OK" or "Warning", compared
                            // with the enum names.
                            if (boardingPassImageResopnse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK) || boardingPassImageResopnse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Warning))
                            {
                                if (boardingPassImageResopnse.boardingPasses != null)
                                {
                                    var BoardingPassByteArray = new List<byte[]>();
                                    foreach (var boardingPassImagedownloadResponse in boardingPassImageResopnse.boardingPasses)
                                    {
                                        if (boardingPassImagedownloadResponse?.boardingPassByteImage != null)
                                        {

                                            // These images are inflated once, unlike the stored
                                            // barcodes. An image that fails with out-of-memory
                                            // returns null and is skipped, while the remaining
                                            // images are still saved.
                                            var bytes = DecompressByte(boardingPassImagedownloadResponse?.boardingPassByteImage);
                                            if (bytes != null)
                                                BoardingPassByteArray.Add(bytes);
                                        }
                                    }
                                    var myPNR = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator;
                                

                                    // Storage permission is requested only when it is not already
                                    // granted. The request's answer for Storage then decides the
                                    // outcome.
                                    var result = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                                    if (result != PermissionStatus.Granted)
                                    {
                                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                                        result = results[Permission.Storage];
                                    }

                                    // Saving needs both the permission and at least one decoded
                                    // image. A denied permission or an empty list gives the
                                    // generic error.
                                    if (result == PermissionStatus.Granted && BoardingPassByteArray != null && BoardingPassByteArray.Count > 0)
                                    {
                                        var menifestFileName = $"Boarding Pass";
                                        // With ConfigureAwait(false), the rest of the method,
                                        // including leaving the HUD and Busy scopes, may run off
                                        // the UI thread.
                                        await Download.DownloadByteImageAsync(BoardingPassByteArray, Keys.Ethiopian, myPNR, menifestFileName).ConfigureAwait(false);
                                    }
                                    else
                                    {
                                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                                    }
                                    BoardingPassByteArray = null;
                                    myPNR = null;
                                }
                                else
                                    Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                            }
                            else
                            {
                                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                            }
                        }
                        else
                        {
                            Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                return;
            }
        }

        /// <summary>
        /// Emails the boarding passes when the cached reservation for this booking has an email
        /// address. Otherwise it opens a page where the user enters one. Exceptions are logged and
        /// shown as the generic error.
        /// </summary>
        public async Task EmailBoardingPass_ClickedAsync()
        {
            if (IsBusy)
                return;

            try
            {
                using (new Busy(this))
                {
                    // Only a pass opened from My boarding passes or Home keeps the person picked
                    // there; a check-in's own passes go by the booking's passengers.
                    if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.IsFromMyBoardingPass != true)
                        BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Clear();
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    using (new HUD())
                    {
                        // Reservations come from the local MyReservation cache and are matched by
                        // the booking reference in the shared response.
                        var myReservations = await new MyReservation().GetMyReservationsAsync();
                        MyReservation PNRBaseResponse = new MyReservation();

                        if (myReservations != null && myReservations.Count > 0)
                        {
                            // When no cached reservation matches, isEmailfound becomes false. When
                            // the cache is empty, isEmailfound keeps its earlier value and
                            // PNRBaseResponse stays a fresh empty MyReservation rather than null.
                            PNRBaseResponse = myReservations.Where(res => res.PNR == CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator)?.FirstOrDefault();
                            if (PNRBaseResponse != null)
                            {
                                this.isEmailfound = PNRBaseResponse.IsEmailFound;
                            }
                            else
                            {
                                this.isEmailfound = false;
                            }
                        }

                        if (this.isEmailfound)
                        {
                            var emailBoardingPassSrvice = new EmailBoardingPassRequest();
                            string lastName = string.Empty;
                            if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last != null)
                                lastName = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last;

                            EmailBoardingPassResponse emailBoardingPassResponse;
                            // Named people are sent only when the selected list has at least one
                            // entry with a first name. Otherwise the request omits personNames,
                            // and the server decides who receives passes.
                            if(BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList != null && BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Count > 0 && BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Any(passName=>passName.FirstName != null) == true)
                            {
                                emailBoardingPassSrvice.CheckInType = (int)CheckInType.Web;
                                emailBoardingPassSrvice.pnr = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator;
                                emailBoardingPassSrvice.personNames = BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList;
                                emailBoardingPassSrvice.LastName = lastName;
                                if (PNRBaseResponse != null)
                                {
                                    emailBoardingPassSrvice.emailandNames = PNRBaseResponse != null ? PNRBaseResponse.emailandNames : null;
                                    // The first address of the matched reservation fills the email
                                    // field, and its emailandNames list is passed along unchanged.
                                    emailBoardingPassSrvice.email = PNRBaseResponse?.emails[0];
                                }
                            }
                            else
                            {
                                emailBoardingPassSrvice.CheckInType = (int)CheckInType.Web;
                                emailBoardingPassSrvice.pnr = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator;
                                emailBoardingPassSrvice.LastName = lastName;
                                if (PNRBaseResponse != null)
                                {
                                    emailBoardingPassSrvice.emailandNames = PNRBaseResponse != null ? PNRBaseResponse.emailandNames : null;
                                    emailBoardingPassSrvice.email = PNRBaseResponse?.emails[0];
                                }
                            }
                            emailBoardingPassResponse = await _emailBoardingPassSevice?.SendEmail(Priority.UserInitiated, emailBoardingPassSrvice, "Bearer OAUTH-TOKEN");
                            if (emailBoardingPassResponse != null)
                            {
                                if (emailBoardingPassResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK) || emailBoardingPassResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Warning))
                                {
                                    // Success requires an "OK" or "Warning" status and the exact
                                    // Status text "Sent". Any other result gives the generic error
                                    // toast.
                                    if (emailBoardingPassResponse?.Status == "Sent")
                                    {
                                        // The message is chosen by Sentitems. It equals the
                                        // selected count, e.g. 3 of 3, or with no selection the
                                        // booking's passenger count, e.g. 2 of 2, for the
                                        // all-addresses text; it is 1 for the single-pass text;
                                        // and the plural text covers any other count.
                                        if (BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Count == emailBoardingPassResponse?.Sentitems)
                                        {
                                            Resources.Theboardingpassesaresenttoalltheemailaddressesfoundinthebooking.ToToast(ToastNotificationType.Success);
                                        }
                                        else if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.Count == emailBoardingPassResponse?.Sentitems)
                                        {
                                            Resources.Theboardingpassesaresenttoalltheemailaddressesfoundinthebooking.ToToast(ToastNotificationType.Success);
                                        }
                                        else if (emailBoardingPassResponse?.Sentitems == 1)
                                        {
                                            Resources.boardingpassissentsuccessfully.ToToast(ToastNotificationType.Success);
                                        }
                                        else
                                        {
                                            Resources.boardingpassesaresentsuccessfully.ToToast(ToastNotificationType.Success);
                                        }
                                        // The selection is cleared only after a successful send,
                                        // so a failed attempt keeps the chosen people for a retry.
                                        BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Clear();
                                    }
                                    else
                                    {
                                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Success);
                                    }
                                }
                                else {
                                    Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Success);
                                }
                            }
                            else
                            {
                                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Success);
                            }
                        }
                        else
                        {
                            // With no known address, the input page takes over the sending, and
                            // this method does nothing more.
                            BoardingPassEmailInput boardingpassEmailInputPage = new BoardingPassEmailInput();
                            await PageService.GetPageServiceInstance.OnPushModalAsync(boardingpassEmailInputPage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Success);
                Utility.ErrorLog(ex, GetType().FullName);
                return;
            }
        }
        #endregion

    }
}
