/*
 * Drives a miles calculator screen where the user picks two airports, a tier status, one-way or
 * round trip, and earn or spend mode. The tier action sheet, the trip buttons and the mode labels
 * only set shared state: TireLevels.TierLevelsEN, Triptype and the two visibility flags. The
 * calculate command then checks connectivity and validation, builds an earn or spend request from
 * DepartureAirportObj, ArrivalAirportObj and that state, calls the service, and pushes
 * EarnMilesViewPage with the returned list. Two small holder classes sit beside the view model.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using DallaVex.UI.Page;


namespace DallaVex.ViewModels
{
    /// <summary>
    /// Every bindable setter raises change notification through SetPropertyChanged, and the three
    /// properties with Required attributes also call ValidateProperty on each set; the calculate
    /// step calls Validate and checks HasErrors before any request is built.
    /// </summary>
    public class EarnMilesCalculatorViewModel : BaseViewModel
    {


        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");

        private String _departureAirport;

        /// <summary>
        /// The Display and Required attributes carry resource keys for the label and the error
        /// text; the Required rule fails on a null, empty or whitespace value and reports
        /// DepartureAirportIsRequired.
        /// </summary>
        [Display(Name = "From_Star", ResourceType = typeof(DallaVex.Shared.Resources))]
        [Required(ErrorMessageResourceName = "DepartureAirportIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string DepartureAirport
        {
            get { return _departureAirport; }
            set
            {
                SetPropertyChanged(ref _departureAirport, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// The request reads AirportCode and AirportNameEN from these objects, not from the
        /// validated strings, so filled airport text with a null object still fails the guard in
        /// the calculate step and shows MileCalculationRequestIsNull.
        /// </summary>
        private Airport _departureAirportObj;
        private Airport _arrivalAirportObj;

        private string _arrivalAirport;

        [Display(Name = "To_Star", ResourceType = typeof(DallaVex.Shared.Resources))]
		[Required(ErrorMessageResourceName = "ArrivalAirportIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string ArrivalAirport
        {
            get { return _arrivalAirport; }
            set
            {
                SetPropertyChanged(ref _arrivalAirport, value);
                ValidateProperty(value);
            }
        }

        private Color oneWayLabelColor;
        private Color roundTripLabelColor;

        private Color oneWayLabelTextColor;

        private Color roundTripLabelTextColor;
        /// <summary>
        /// Earn mode is the default; the two mode handlers always set these flags to opposite
        /// values, and the calculate step tries earn first.
        /// </summary>
        private bool isSpendMiles = false;
        private bool isEarnMiles = true;
        private Color oneWayButtonBackgrounColor;
        private Color roundButtonBackgrounColor;
        private Color earnMilesBackgroundColor;
        private Color earnMilesTextColor;
        private Color spendMilesBackgrounColor;
        private Color spendMilesTextColor;
        /// <summary>
        /// The constructor stores the literal text TierLevel_Star here, which is not empty, so the
        /// Required rule on TierLevel holds before any tier is picked; the real tier check is the
        /// guard on TireLevels.TierLevelsEN.
        /// </summary>
        private string tierlevel;
        private string _selectedTierLevel;
        private Color _selectedTierLevelColors;

        [Display(Name = "Select", ResourceType = typeof(DallaVex.Shared.Resources))]
        [Required(ErrorMessageResourceName = "TierLevelIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string TierLevel
        {
            get { return tierlevel; }
            set
            {
                SetPropertyChanged(ref tierlevel, value);
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// Localized tier name for display; the code sent to the service is kept in
        /// TireLevels.TierLevelsEN instead.
        /// </summary>
        public string SelectedTierLevel
        {
            get { return _selectedTierLevel; }
            set
            {
                SetPropertyChanged(ref _selectedTierLevel, value);
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// Set by the earn and spend handlers beside the visibility flags; the calculate step picks
        /// its branch from IsEarnMilesVisible and IsSpendMilesVisible, not from this value.
        /// </summary>
        public MileCalcTYpe milesRequestType { get; set; } = MileCalcTYpe.EarnMiles;

        /// <summary>
        /// Starts with the disabledTextColor resource and switches to emphasizedTextColor once the
        /// action sheet returns anything other than Cancel or the Select text.
        /// </summary>
        public Color SelectedTierLevelColors
        {
            get { return _selectedTierLevelColors; }
            set
            {
                _selectedTierLevelColors = value;
                SetPropertyChanged("SelectedTierLevelColors");
            }
        }
        public Airport DepartureAirportObj
        {
            get => _departureAirportObj;
            set => SetPropertyChanged(ref _departureAirportObj, value);
        }
        public Airport ArrivalAirportObj
        {
            get => _arrivalAirportObj;
            set => SetPropertyChanged(ref _arrivalAirportObj, value);
        }
        /// <summary>
        /// Besides visibility, this flag and IsEarnMilesVisible choose which request the calculate
        /// step sends.
        /// </summary>
        public bool IsSpendMilesVisible
        {
            get
            {
                return isSpendMiles;
            }
            set
            {
                isSpendMiles = value;
                SetPropertyChanged("IsSpendMilesVisible");
            }
        }
        public bool IsEarnMilesVisible
        {
            get
            {
                return isEarnMiles;
            }
            set
            {
                isEarnMiles = value;
                SetPropertyChanged("IsEarnMilesVisible");
            }
        }

        /// <summary>
        /// Only TripType.Oneway gives IsRoundTrip false in the requests; any other value is sent as
        /// a round trip.
        /// </summary>
        private TripType triptype;
        public TripType Triptype
        {
            get { return triptype; }
            set
            {
                triptype = value;
                SetPropertyChanged("Triptype");
            }
        }
        private bool _IsOneWaySelected;
        public bool IsOneWaySelected
        {
            get { return _IsOneWaySelected; }
            set
            {
                _IsOneWaySelected = value;
                SetPropertyChanged("IsOneWaySelected");
            }
        }
        /// <summary>
        /// Backed by oneWayLabelColor, not by oneWayButtonBackgrounColor; only the constructor
        /// assigns it.
        /// </summary>
        public Color OneWayButtonBackgroundColor
        {
            get { return oneWayLabelColor; }
            set
            {
                oneWayLabelColor = value;
                SetPropertyChanged("OneWayButtonBackgroundColor");
            }
        }

        public Color RoundTripBackgroundColor
        {
            get { return roundButtonBackgrounColor; }
            set
            {
                roundButtonBackgrounColor = value;
                SetPropertyChanged("RoundTripBackgroundColor");
            }
        }

        public Color RoundTripTextColor
        {
            get { return roundTripLabelTextColor; }
            set
            {
                roundTripLabelTextColor = value;
                SetPropertyChanged("RoundTripTextColor");
            }
        }
        public Color OneWayButtonTextColor
        {
            get { return oneWayLabelTextColor; }
            set
            {
                oneWayLabelTextColor = value;
                SetPropertyChanged("OneWayButtonTextColor");
            }
        }

        /// <summary>
        /// Set to white in both earn and spend modes, so only EarnmilesTextColor marks which mode
        /// is active.
        /// </summary>
        public Color EarnMileBackgrounColor
        {
            get { return earnMilesBackgroundColor; }
            set
            {
                earnMilesBackgroundColor = value;
                SetPropertyChanged("EarnMileBackgrounColor");
            }
        }

        public Color EarnmilesTextColor
        {
            get { return earnMilesTextColor; }
            set
            {
                earnMilesTextColor = value;
                SetPropertyChanged("EarnmilesTextColor");
            }
        }
        public Color SpendMilesBackgroundColor
        {
            get { return spendMilesBackgrounColor; }
            set
            {
                spendMilesBackgrounColor = value;
                SetPropertyChanged("SpendMilesBackgroundColor");
            }
        }

        public Color SpendMilesTextColor
        {
            get { return spendMilesTextColor; }
            set
            {
                spendMilesTextColor = value;
                SetPropertyChanged("SpendMilesTextColor");
            }
        }
        public ICommand CalculateMilesButtonCommand { private set; get; }
        public ICommand OnEarnMilesCommand { private set; get; }
        public ICommand OnSpendMilesCommand { private set; get; }
        public ICommand OnSelectSelroriaTierLevelTapped { private set; get; }
        public ICommand RoundTripMileCalculatorCommand { private set; get; }
        public ICommand MileCalculatorCommand { private set; get; }

        private IEarnMileService earnMileService;

        public EarnMilesCalculatorViewModel()
        {
            earnMileService = new EarnMileService(new ApiEarnMileService(null));
            TierLevel = "TierLevel_Star";
            IsOneWaySelected = false;
            // Round trip is the starting selection, matching the Triptype set below, so a
            // calculation made without touching the trip buttons sends IsRoundTrip true.
            IsRoundTripSelected = true;
            OneWayButtonBackgroundColor = Color.FromHex("60AC5D");
            // Reads the app's resource dictionary, so Application.Current and its
            // disabledTextColor key must exist when the view model is created.
            OneWayButtonTextColor = (Color)(Xamarin.Forms.Application.Current.Resources["disabledTextColor"]);
            // These two assign backing fields directly, so no change notification is raised for
            // them; bindings see the values when they first read them.
            earnMilesBackgroundColor = Color.White;
            earnMilesTextColor = Color.FromHex("60AC5D");
            RoundTripBackgroundColor = Color.White;
            RoundTripTextColor = Color.FromHex("60AC5D");
            SelectedTierLevelColors = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            Triptype = TripType.Roundtrip;
            // The async handlers run as async lambdas inside Command's action, so nothing awaits
            // them; CalculateMilesButtonCommandClicked catches its own exceptions, while the tier
            // handler has no catch of its own.
            CalculateMilesButtonCommand = new Command(async () => await CalculateMilesButtonCommandClicked());
            OnEarnMilesCommand = new Command(() => EarnMilesCalculatorPageClicked());
            OnSpendMilesCommand = new Command(() => OnSpendMilesCommandLabelClicked());
            OnSelectSelroriaTierLevelTapped = new Command(async () => await OnSelectSelroriaTierLevelTappedClicked());

            MileCalculatorCommand = new Command(() => OneWayButtonClicked());
            RoundTripMileCalculatorCommand = new Command(() => RoundTripButtonClicked());
            // TireLevels starts with the Select text in both fields, which the calculate guard
            // rejects, so a tier must be picked from the action sheet before any request is sent.
            SelectedTierLevel = DallaVex.Shared.Resources.TierLevel_Star;
            TireLevels = new TireLevelClass();
            TireLevels.TierLevels = DallaVex.Shared.Resources.Select;
            TireLevels.TierLevelsEN = DallaVex.Shared.Resources.Select;
        }
        public async Task InitializViewModel()
        {
        }

        /// <summary>
        /// Shows the five localized tier names and maps the chosen name to the tier code the
        /// service expects; for example, picking the Silver entry sets SelectedTierLevel and
        /// TierLevels to that localized name and TierLevelsEN to SLVR.
        /// </summary>
        async Task OnSelectSelroriaTierLevelTappedClicked()
        {
            var tierlevels = new List<string> { DallaVex.Shared.Resources.MileWelcome, DallaVex.Shared.Resources.Blue, DallaVex.Shared.Resources.Silver, DallaVex.Shared.Resources.Gold, DallaVex.Shared.Resources.Platinum };
            var data = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.MileTierStatus, DallaVex.Shared.Resources.Cancel, null, tierlevels.ToArray());
            // Cancel and the Select text leave every tier field as it was; any other result first
            // switches the label colour to emphasized, even when it matches no tier below.
            if (data != DallaVex.Shared.Resources.Cancel && data != DallaVex.Shared.Resources.Select)
            {
                SelectedTierLevelColors = (Color)Xamarin.Forms.Application.Current.Resources["emphasizedTextColor"];
                // Matching compares against the same resource strings used to build the sheet, so
                // the mapping follows the current language.
                if (data == DallaVex.Shared.Resources.MileWelcome)
                {
                    SelectedTierLevel = DallaVex.Shared.Resources.MileWelcome;
                    TireLevels.TierLevels = DallaVex.Shared.Resources.MileWelcome;
                    TireLevels.TierLevelsEN = "WL";
                }
                else if (data == DallaVex.Shared.Resources.Blue)
                {
                    SelectedTierLevel = DallaVex.Shared.Resources.Blue;
                    TireLevels.TierLevels = DallaVex.Shared.Resources.Blue;
                    TireLevels.TierLevelsEN = "BASE";
                }
                else if (data == DallaVex.Shared.Resources.Silver)
                {
                    SelectedTierLevel = DallaVex.Shared.Resources.Silver;
                    TireLevels.TierLevels = DallaVex.Shared.Resources.Silver;
                    TireLevels.TierLevelsEN = "SLVR";
                }

                else if (data == DallaVex.Shared.Resources.Gold)
                {
                    SelectedTierLevel = DallaVex.Shared.Resources.Gold;
                    TireLevels.TierLevels = DallaVex.Shared.Resources.Gold;
                    TireLevels.TierLevelsEN = "GOLD";
                }
                else if (data == DallaVex.Shared.Resources.Platinum)
                {
                    SelectedTierLevel = DallaVex.Shared.Resources.Platinum;
                    TireLevels.TierLevels = DallaVex.Shared.Resources.Platinum;
                    TireLevels.TierLevelsEN = "PL";
                }
                else
                {
                    // A result matching no tier replaces TireLevels with an empty object whose
                    // TierLevelsEN is null, so the calculate guard fails until a valid tier is
                    // picked, and a toast asks for one.
                    TireLevels = new TireLevelClass();
                    DallaVex.Shared.Resources.TierLevelIsRequired.ToToast();
                }
            }
        }

        /// <summary>
        /// Order matters here: connectivity first, then validation inside the HUD, then the field
        /// guard, then one service call; each failed check returns or shows a toast without calling
        /// the service.
        /// </summary>
        public async Task CalculateMilesButtonCommandClicked()
        {
            try
            {
                // Checked before the HUD is created, so an offline tap shows only the network
                // message.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The HUD lives for the whole request and is disposed on every way out of the
                // block, including the early returns and exceptions.
                using (new HUD())
                {
                    // Validate checks the attribute rules; with errors the view scrolls to the
                    // first invalid property and no request is built.
                    Validate();
                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);

                        return;
                    }
                    // Guards the request fields beyond the Required rules. The tier code is
                    // compared against the "Select" placeholder text set in the constructor.
                    if (DepartureAirportObj != null && DepartureAirportObj?.AirportCode != null && ArrivalAirportObj != null && ArrivalAirportObj.AirportCode != null && TireLevels != null && TireLevels?.TierLevelsEN != null && TireLevels?.TierLevelsEN != DallaVex.Shared.Resources.Select)
                    {
                        // Earn is checked first; if neither flag is set, nothing is sent and no
                        // message appears.
                        if (IsEarnMilesVisible)
                        {
                            // IsRoundTrip example: Triptype Oneway gives false, Roundtrip gives
                            // true. The tier code is upper-cased, which leaves fixed codes such as
                            // SLVR unchanged.
                            var earnMilesRequest = new EarnMileRequest()
                            {
                                Origin = DepartureAirportObj.AirportCode,
                                OriginAirportName = DepartureAirportObj.AirportNameEN,
                                Destination = ArrivalAirportObj.AirportCode,
                                DestinationAirportName = ArrivalAirportObj.AirportNameEN,
                                TierLevel = TireLevels.TierLevelsEN.ToUpper(),
                                IsRoundTrip = Triptype == TripType.Oneway ? false : true
                            };


                            // Sends Fusillade's UserInitiated priority and a fixed authorization
                            // header string with the request.
                            var earnMileResponse = await earnMileService.GetEarnMileAsync(Priority.UserInitiated, earnMilesRequest, "Bearer OAUTH-TOKEN");
                            // Success means StatusAPI equals the enum member's name, the text
                            // SUCCESS; a null response or any other status leads to the toast
                            // below.
                            if (earnMileResponse != null && earnMileResponse.StatusAPI == System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                            {
                                // Each successful call builds a new collection and copies the
                                // items into it; a null item list throws inside the loop and ends
                                // in the catch block's log.
                                EarnmilesList = new ObservableCollection<EarnMilesResponse>();
                                foreach (var earnMilesGetData in earnMileResponse.earnMilesResponse)
                                {
                                    EarnmilesList.Add(earnMilesGetData);
                                }
                                // An empty result pushes no page and shows no message.
                                if (EarnmilesList != null && EarnmilesList.Count > 0)
                                {
                                    // The results page receives the same collection instance that
                                    // is stored in EarnmilesList.
                                    await PageService.GetPageServiceInstance.OnPushAsync(new EarnMilesViewPage(EarnmilesList));
                                }

                            }
                            else
                            {
                                DallaVex.Shared.Resources.ResponseDateIsNull.ToToast();
                            }
                        }
                        else if (IsSpendMilesVisible)
                        {
                            // Built the same way as the earn request, from the same airports, tier
                            // code and trip type.
                            var spendMilesRequest = new SpendMilesRequest()
                            {
                                Origin = DepartureAirportObj.AirportCode,
                                OriginAirportName = DepartureAirportObj.AirportNameEN,
                                Destination = ArrivalAirportObj.AirportCode,
                                DestinationAirportName = ArrivalAirportObj.AirportNameEN,
                                TierLevel = TireLevels.TierLevelsEN.ToUpper(),
                                IsRoundTrip = Triptype == TripType.Oneway ? false : true
                            };


                            // Both modes go through the same service object; only the method and
                            // the response type differ.
                            var spendMileResponse = await earnMileService.GetSpendMileAsync(Priority.UserInitiated, spendMilesRequest, "Bearer OAUTH-TOKEN");
                            if (spendMileResponse != null && spendMileResponse.StatusAPI == System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                            {
                                SpendMilesList = new ObservableCollection<SpendMilesResponse>();
                                foreach (var spendMileGetData in spendMileResponse.spendMilesResponse)
                                {
                                    SpendMilesList.Add(spendMileGetData);
                                }
                                if (SpendMilesList != null && SpendMilesList.Count > 0)
                                {
                                    // The same EarnMilesViewPage type is used, given the spend
                                    // collection instead.
                                    await PageService.GetPageServiceInstance.OnPushAsync(new EarnMilesViewPage(SpendMilesList));
                                }

                            }
                            else
                            {
                                DallaVex.Shared.Resources.ResponseDateIsNull.ToToast();
                            }
                        }
                    }
                    else
                    {
                        // Reached when an airport object, its code or the tier code is missing, or
                        // when the tier code still holds the Select text.
                        DallaVex.Shared.Resources.MileCalculationRequestIsNull.ToToast();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with this class's full name and the user gets no message;
                // the HUD has already been disposed when this runs.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Switches to spend mode: both visibility flags flip, spend text takes the 60AC5D colour
        /// and earn text the mediumTextColor resource, while both backgrounds stay white.
        /// </summary>
        void OnSpendMilesCommandLabelClicked()
        {
            SpendMilesBackgroundColor = Color.White;
            SpendMilesTextColor = Color.FromHex("60AC5D");
            IsEarnMilesVisible = false;
            IsSpendMilesVisible = true;
            EarnMileBackgrounColor = Color.White;
            EarnmilesTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
            milesRequestType = MileCalcTYpe.SpendMiles;
        }

        /// <summary>
        /// Mirror of the spend handler; calling it again in earn mode reassigns the same values.
        /// </summary>
        void EarnMilesCalculatorPageClicked()
        {
            EarnmilesTextColor = Color.FromHex("60AC5D");
            EarnMileBackgrounColor = Color.White;
            IsEarnMilesVisible = true;
            IsSpendMilesVisible = false;
            SpendMilesBackgroundColor = Color.White;
            SpendMilesTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
            milesRequestType = MileCalcTYpe.EarnMiles;
        }

        /// <summary>
        /// Both branches assign the same values, so tapping one-way again leaves the state as it
        /// is; button backgrounds are not changed here.
        /// </summary>
        void OneWayButtonClicked()
        {
            if (!IsOneWaySelected)
            {
                Triptype = TripType.Oneway;
                IsOneWaySelected = true;
                OneWayButtonTextColor = Color.FromHex("60AC5D");
                RoundTripTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
                IsRoundTripSelected = false;
            }
            else
            {
                Triptype = TripType.Oneway;
                IsOneWaySelected = true;
                OneWayButtonTextColor = Color.FromHex("60AC5D");
                RoundTripTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
                IsRoundTripSelected = false;
            }

        }
        /// <summary>
        /// Mirror of OneWayButtonClicked for round trip, keeping IsOneWaySelected and
        /// IsRoundTripSelected opposite.
        /// </summary>
        void RoundTripButtonClicked()
        {
            if (!IsRoundTripSelected)
            {
                Triptype = TripType.Roundtrip;
                IsOneWaySelected = false;
                OneWayButtonTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
                RoundTripTextColor = Color.FromHex("60AC5D");
                IsRoundTripSelected = true;
            }
            else
            {
                Triptype = TripType.Roundtrip;
                IsOneWaySelected = false;
                OneWayButtonTextColor = (Color)Xamarin.Forms.Application.Current.Resources["mediumTextColor"];
                RoundTripTextColor = Color.FromHex("60AC5D");
                IsRoundTripSelected = true;
            }
        }

        /// <summary>
        /// Only assigning a new object raises the TireLevels change; setting TierLevels or
        /// TierLevelsEN on the current object raises none, since TireLevelClass has no change
        /// notification.
        /// </summary>
        public TireLevelClass TireLevels
        {
            get { return tireLevel; }
            set
            {
                tireLevel = value;
                SetPropertyChanged("TireLevels");
            }
        }
        private TireLevelClass tireLevel;

        private ObservableCollection<EarnMilesResponse> earnmilesList;


        /// <summary>
        /// Replaced by a new collection on each successful earn request, so a page pushed earlier
        /// keeps the instance it was given.
        /// </summary>
        public ObservableCollection<EarnMilesResponse> EarnmilesList
        {
            get { return earnmilesList; }
            set
            {
                earnmilesList = value;
                SetPropertyChanged("EarnmilesList");
            }
        }


        private ObservableCollection<SpendMilesResponse> spendmilesList;

        public ObservableCollection<SpendMilesResponse> SpendMilesList
        {
            get { return spendmilesList; }
            set
            {
                spendmilesList = value;
                SetPropertyChanged("SpendMilesList");
            }
        }
        /// <summary>
        /// Paired with IsOneWaySelected; the trip handlers always set the two to opposite values,
        /// and the constructor starts with this one true.
        /// </summary>
        private bool _IsRoundTripSelected;
        public bool IsRoundTripSelected
        {
            get { return _IsRoundTripSelected; }
            set
            {
                _IsRoundTripSelected = value;
                SetPropertyChanged("IsRoundTripSelected");
            }
        }

    }
    public class BrandFare
    {
        public string BrandFareName { get; set; }
        public string BrandFareCode { get; set; }
    }
    /// <summary>
    /// TierLevelsEN holds the code sent to the service, such as WL or PL, while TierLevels holds
    /// the localized name; the calculator's constructor sets both to the Select text.
    /// </summary>
    public class TireLevelClass
    {
        public string TierLevelsEN { get; set; }
        public string TierLevels { get; set; }
    }
}
