/*
 * Drives the screen where the signed-in flyer asks for an award ticket or an upgrade on their own
 * account. The constructor builds the service clients and commands, fills the departure airport
 * from the saved default-airport setting and seeds placeholder dates. The airport pickers, the iOS
 * calendar page and the Android date picker then fill the Airport objects, display strings and
 * colours, and every DepartureDate assignment runs DepartureDateChange. On submit, the form is
 * validated, all four terms toggles must be agreed and the entries are cached into the global
 * SelectedFullFlightDetails. One or more flight legs are then posted as a SelroRiaAwardRequest.
 * That global object is shared with PrepareViewModel, the multi-city list and the exchange-mode
 * pickers, and OnInitializeViewModel is expected to run first so the office, country and airport
 * lookups are loaded.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Booking.UI.Pages.User;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Shared.Models;
using DallaVex.Booking.Exchange;

#endregion Using Directives

namespace DallaVex.Booking
{
    /// <summary>
    /// Relies on BaseViewModel for SetPropertyChanged, ValidateProperty, HasErrors, IsBusy and
    /// ScrollToControlProperty. Nearly every bindable property here raises its own change
    /// notification from its setter.
    /// </summary>
    public class RequestAwardForSelfViewModel : BaseViewModel
    {
        #region Fields

        private string _flightNumber;
        private string _passportNumber;
        private bool _awardTicketORUpdate;
        private bool _awardTicket;
        private bool isUpgradeMiles;
        private string requestOffice;
        private string _awardRequestRelationShip;
        private bool isPlatformiOS;
        private bool genderhasError;
        private bool isPlatformAndroid;
        private bool isOriginAndDestinationSelected;
        private BookingClass bookingClass;
        private bool isTermsAndConditionsChecked;
        private bool isTermsAndConditionsUnChecked;
        private bool isTermsAndConditionsCheckedOne;
        private bool isTermsAndConditionsUnCheckedOne;
        private bool isTermsAndConditionsCheckedTwo;
        private bool isTermsAndConditionsUnCheckedTwo;
        private bool isTermsAndConditionsCheckedThree;
        private bool isTermsAndConditionsUnCheckedThree;
        /// <summary>
        /// Converts dates into long Ethiopian-calendar strings; every date picker callback and
        /// DepartureDateChange use it in place of the Gregorian text whenever
        /// ShowDateTimeInEthiopianCalendar is on.
        /// </summary>
        public EthiopianCalendarFormatter etCalendar;
        private PassengerType passengersType;
        private readonly IAirportService _iAirportService;
        private Airport departureAirport;
        private Airport arrivalAirport;
        private string departureAirportCode;
        private string departureAirportName;
        private string departureAirportFullName;
        private Color departureAirportCodeColor;
        private Color departureAirportNameColor;
        private string arrivalAirportCode;
        private string arrivalAirportName;
        private string arrivalAirportFullName;
        private Color arrivalAirportCodeColor;
        private Color arrivalAirportNameColor;
        private DateTime departureMaximumDate;
        private DateTime departureMinimumDate;
        private DateTime returnMaximumDate;
        private DateTime returnMinimumDate;
        private DateTime departureDate;
        private DateTime returnDate;
        private TripType tripType;
        private bool awardBooking;
        private bool isRoundTrip;
        private string departureMonthDay;
        private string departureDateLong;
        private Color departureMonthDayColor;
        private Color departureDateLongColor;
        private string returnMonthDay;
        private string returnDateLong;
        private Color returnMonthDayColor;
        private Color returnDateLongColor;
        /// <summary>
        /// Rebuilt from scratch on each multi-city submit and then sent as the request's
        /// FlightDetial list.
        /// </summary>
        private List<AwardRequestFlightDetial> awardRequestFlightDetials;
        private bool canContinue;
        private bool addNewFlightInfo;
        private bool multiCityEnabled;
        /// <summary>
        /// Extra legs of a multi-city request; each submit sends them after the leg typed into the
        /// main form.
        /// </summary>
        private ObservableCollection<RequestAwardModelForSelf> multiCities;
        private readonly IAmaduesTitleService titleService;
        private readonly ICountryPhoneCodeService countryPhoneCodeService;
        private readonly ICountryService countryService;
        /// <summary>
        /// Client used by the submit path to post the award request.
        /// </summary>
        private IRequestAwardService requestAwards;
        /// <summary>
        /// Despite its name, this client only loads the list of request offices in
        /// PrepareRequestAwardViewModel.
        /// </summary>
        private readonly IRequestAwardOfficeService requestAwardService;

        /// <summary>
        /// When set before PrepareRequestAwardViewModel runs, the arrival airport is preselected
        /// from the loaded airport list by a case-insensitive code match.
        /// </summary>
        public string PromotionalArrivalAirportCode { get; set; }

        #endregion Fields

        #region Constructors

        public RequestAwardForSelfViewModel()
        {
            // Every service client is built right here in the constructor rather than passed in.
            var apiService = new RequestAwardApiService();
            this.requestAwards = new RequestAwardService(apiService);
            this.etCalendar = new EthiopianCalendarFormatter();
            var apiService1 = new ApiService(Keys.MicroServiceUrl);
            _iAirportService = new AirportService(apiService1);
            // Replaces the global flight details with an empty object, so details stored there by
            // an earlier screen are gone once this view model exists.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();

            // The command parameter is the airport role string; the picker callbacks compare it
            // against "Departure" and "Arrival".
            OnDepartureAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => { await SelectDepartureAirportButton_Clicked(airportType); });
            OnArrivalAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => { await SelectArrivalAirportButton_Clicked(airportType); });

            // IsExchangeFlight still holds its default false here because the constructor has not
            // set it yet, so only the DefaultAirport setting decides this branch.
            if (string.IsNullOrEmpty(Shared.Settings.Current.DefaultAirport) == false && !IsExchangeFlight)
            {
                // DefaultAirport is expected to read like a name followed by a three-letter code
                // in brackets. For "Sample City (XYZ)", IndexOf('(') is 12, so the code is
                // Substring(13, 3) = "XYZ" and the name is Substring(0, 11) = "Sample City", which
                // drops the space before the bracket. Without a '(' the name call becomes
                // Substring(0, -2) and throws.
                this.DepartureAirportCode = Shared.Settings.Current.DefaultAirport.Substring((Shared.Settings.Current.DefaultAirport.IndexOf('(') + 1), 3);
                this.DepartureAirportName = Shared.Settings.Current.DefaultAirport.Substring(0, (Shared.Settings.Current.DefaultAirport.IndexOf('(') - 1));
                this.DepartureAirportFullName = Shared.Settings.Current.DefaultAirport;
                this.DepartureAirport = new Airport
                {
                    AirportCode = this.DepartureAirportCode,
                    AirportName = this.DepartureAirportName,
                    CountryCode = Shared.Settings.Current.DefaultAirportCountryCode
                };
                // Black marks a real selection; the placeholder branch below uses the grey
                // inactiveFontColor instead.
                this.DepartureAirportCodeColor = Color.Black;
                this.DepartureAirportNameColor = Color.Black;
            }
            else
            {
                // Without a default airport, all three departure strings show the "where from"
                // placeholder in grey, and DepartureAirport stays null, which
                // ValidateBookingBasicInfo treats as missing.
                this.DepartureAirportCode = Shared.Resources.WhereFrom;
                this.DepartureAirportName = Shared.Resources.WhereFrom;
                this.DepartureAirportFullName = Shared.Resources.WhereFrom;
                this.DepartureAirportCodeColor = this.inactiveFontColor;
                this.DepartureAirportNameColor = this.inactiveFontColor;
            }

            // Arrival always starts as the placeholder; only PrepareRequestAwardViewModel or a
            // picker replaces it.
            this.ArrivalAirportCode = Shared.Resources.WhereTo;
            this.ArrivalAirportName = Shared.Resources.WhereTo;
            this.ArrivalAirportFullName = Shared.Resources.WhereTo;
            if (!string.IsNullOrEmpty(this.DepartureMonthDay) && !string.IsNullOrEmpty(this.DepartureDateLong))
            {
                DepartureDateLongColor = Color.Black;
                DepartureMonthDayColor = Color.Black;
            }
            else
            {
                // The strings are set before DepartureDate because its setter runs
                // DepartureDateChange. That finds both strings non-empty and turns the departure
                // colours black, even though the long text is still the SelectDepart placeholder.
                this.DepartureMonthDay = tommorowDate.ToString("dd/MM");
                // ValidateBookingBasicInfo detects "no departure date chosen" by comparing this
                // text with Resources.SelectDepart, so the placeholder must stay that exact
                // resource string.
                this.DepartureDateLong = Resources.SelectDepart;
                this.DepartureDate = tommorowDate;
            }

            // The return date starts five days out, but ReturnDateLong holds the SelectReturn
            // placeholder, which round-trip validation treats as not chosen.
            this.ReturnMonthDay = todayDatePlusFive.ToString("dd/MM");
            this.ReturnDate = todayDatePlusFive;
            this.ReturnDateLong = Resources.SelectReturn;

            // TripType is assigned three times in this constructor; the last assignment, OneWay,
            // is the value the screen starts with.
            this.TripType = TripType.RoundTrip;
            this.AwardBooking = false;
            this.IsRoundTrip = false;

            // The constructor gives departure a window from now to 329 days ahead and return one
            // more day. The iOS and Android pickers below compute their own one-year windows
            // instead of reading these.
            DepartureMinimumDate = todayDate;
            DepartureMaximumDate = DateTime.Now.AddDays(329);

            ReturnMinimumDate = todayDate;
            ReturnMaximumDate = DateTime.Now.AddDays(330);

            // Must exist before PrepareViewModel or any delete runs, since both read and change it
            // without a null check.
            MultiCities = new System.Collections.ObjectModel.ObservableCollection<RequestAwardModelForSelf>();
            this.PrepareViewModelCommand = new Command(() => { this.PrepareViewModel(); });
            // The delete handler returns a Task that this lambda does not await, so the command
            // returns before the confirmation dialog is answered.
            this.OnDeleteMultiCitySegmentListItemCommand = new Command<RequestAwardModelForSelf>(
                (segment) => { this.OnDeleteMultiCityListItem_Tabbed(segment); });
            this.TripType = TripType.RoundTrip;
            this.CacheBasicBookingInfoCommand = new Command(() => { CacheBasicBookingInfo(); });
            this.Bookingclass = BookingClass.Economy;
            // AwardTicketORUpdate starts true, so the request is sent as an award ticket unless
            // something else changes it. The award-ticket and upgrade commands set it together
            // with their own flags.
            this.AwardTicketORUpdate = true;
            this.AwardTicket = true;

            // The submit command awaits the request handler inside an async lambda.
            OnSubmitCommandClicked = new Command(async () => await this.OnRequestAwardSubmitCommand());
            this.PassengersTypes = PassengerType.Adult;
            // This final assignment overrides the earlier RoundTrip ones; the screen opens in
            // one-way mode.
            this.TripType = TripType.OneWay;
            var apiService2 = new ApiAmaduesTitleService();
            titleService = new AmaduesTitleService(apiService2);
            var apiService3 = new ApiCountryPhoneCodeService();
            countryPhoneCodeService = new CountryPhoneCodeService(apiService3);
            var apiService4 = new ApiCountryService(Keys.MicroServiceUrl);
            countryService = new CountryService(apiService4);

            this.ValidateBookingBasicInfoCommand = new Command(() => { this.ValidateBookingBasicInfo(); });
            var apiService5 = new ApiRequestAwardOfficeService();
            requestAwardService = new RequestAwardOfficeService(apiService5);
            // Starts empty so bindings have a list even when the office lookup in
            // PrepareRequestAwardViewModel returns nothing.
            AwardAirportOfficeList = new List<AwardAirportOffice>();
            // These two commands switch between award ticket and upgrade; each sets
            // AwardTicketORUpdate, AwardTicket and IsUpgradeMiles together.
            AwardTicketCommandClicked = new Command(() => { OnAwardTicketCommand(); });
            UpgradeAwardCommandClicked = new Command(() => { OnUpgradeAwarCommand(); });
            // Loads the phone-code, office, country and title lists and resolves default or
            // promotional airports.
            OnInitializeViewModel = new Command(async () => await this.PrepareRequestAwardViewModel());
            this.OnActiveAndInActiveTermsAndConditionsCommand = new Command(() => { this.OnActiveAndInActiveTermsAndConditions_Tapped(); });
            this.OnActiveAndInActiveTermsAndConditionsCommandOne = new Command(() => { this.OnActiveAndInActiveTermsAndConditionsOne_Tapped(); });
            this.OnActiveAndInActiveTermsAndConditionsCommandTwo = new Command(() => { this.OnActiveAndInActiveTermsAndConditionsTwo_Tapped(); });
            this.OnActiveAndInActiveTermsAndConditionsCommandThree = new Command(() => { this.OnActiveAndInActiveTermsAndConditionsThree_Tapped(); });

            this.OnTermsAndConditionsCommand = new Command(async () => await this.TermsAndConditions_Tapped());
            this.OnTermsAndConditionsCommandOne = new Command<string>((termAndCondition) => { this.TermsAndConditionsOne_Tapped(termAndCondition); });
            this.OnTermsAndConditionsCommandTwo = new Command(async () => await this.TermsAndConditionsTwo_Tapped());
            this.OnTermsAndConditionsCommandThree = new Command(async () => await this.TermsAndConditionsThree_Tapped());

            // Each agreement has a Checked/UnChecked pair that starts as false/true. The toggle
            // commands flip both members, so the pair stays opposite, and submit refuses while any
            // UnChecked member is true.
            IsTermsAndConditionsChecked = false;
            IsTermsAndConditionsUnChecked = true;

            IsTermsAndConditionsCheckedOne = false;
            IsTermsAndConditionsUnCheckedOne = true;

            IsTermsAndConditionsCheckedTwo = false;
            IsTermsAndConditionsUnCheckedTwo = true;

            IsTermsAndConditionsCheckedThree = false;
            IsTermsAndConditionsUnCheckedThree = true;
        }

        #endregion Constructors

        #region Properties

        public List<TitleList> AmaduesTitleList { get; set; }

        public List<Country> CountryList { get; set; } = null;

        public List<CountryPhoneCode> CountryCodeList { get; set; }

        public CountryPhoneCode CountryCodeObj { get; set; }

        public Country CountryObj { get; set; }

        public TitleList TitleObj { get; set; }

        public List<AwardAirportOffice> AwardAirportOfficeList { get; set; }
        public AwardAirportOffice RequestAwardOfficeObj { get; set; }

        /// <summary>
        /// Drives the "agreed" icon of the first agreement; IsTermsAndConditionsUnChecked always
        /// holds the opposite value.
        /// </summary>
        public bool IsTermsAndConditionsChecked
        {
            get
            {
                return this.isTermsAndConditionsChecked;
            }
            set
            {
                this.isTermsAndConditionsChecked = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsChecked));
            }
        }

        public bool IsTermsAndConditionsCheckedOne
        {
            get
            {
                return this.isTermsAndConditionsCheckedOne;
            }
            set
            {
                this.isTermsAndConditionsCheckedOne = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsCheckedOne));
            }
        }

        public bool IsTermsAndConditionsCheckedTwo
        {
            get
            {
                return this.isTermsAndConditionsCheckedTwo;
            }
            set
            {
                this.isTermsAndConditionsCheckedTwo = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsCheckedTwo));
            }
        }

        public bool IsTermsAndConditionsCheckedThree
        {
            get
            {
                return this.isTermsAndConditionsCheckedThree;
            }
            set
            {
                this.isTermsAndConditionsCheckedThree = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsCheckedThree));
            }
        }

        /// <summary>
        /// Submit reads the UnChecked members of all four pairs, not the Checked ones, to decide
        /// whether the user has agreed.
        /// </summary>
        public bool IsTermsAndConditionsUnChecked
        {
            get
            {
                return this.isTermsAndConditionsUnChecked;
            }
            set
            {
                this.isTermsAndConditionsUnChecked = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsUnChecked));
            }
        }

        public bool IsTermsAndConditionsUnCheckedOne
        {
            get
            {
                return isTermsAndConditionsUnCheckedOne;
            }
            set
            {
                this.isTermsAndConditionsUnCheckedOne = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedOne));
            }
        }

        public bool IsTermsAndConditionsUnCheckedTwo
        {
            get
            {
                return this.isTermsAndConditionsUnCheckedTwo;
            }
            set
            {
                this.isTermsAndConditionsUnCheckedTwo = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedTwo));
            }
        }

        public bool IsTermsAndConditionsUnCheckedThree
        {
            get
            {
                return isTermsAndConditionsUnCheckedThree;
            }
            set
            {
                this.isTermsAndConditionsUnCheckedThree = value;
                this.SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedThree));
            }
        }


        /// <summary>
        /// Holds either a three-letter airport code or the "where from" placeholder, and the submit
        /// path sends it as typed here.
        /// </summary>
        public string DepartureAirportCode
        {
            get
            {
                return this.departureAirportCode;
            }
            set
            {
                departureAirportCode = value;
                this.SetPropertyChanged(nameof(DepartureAirportCode));
            }
        }

        public string DepartureAirportName
        {
            get
            {
                return this.departureAirportName;
            }
            set
            {
                this.departureAirportName = value;
                this.SetPropertyChanged(nameof(DepartureAirportName));
            }
        }

        public string DepartureAirportFullName
        {
            get
            {
                return this.departureAirportFullName;
            }
            set
            {
                this.departureAirportFullName = value;
                this.SetPropertyChanged(nameof(DepartureAirportFullName));
            }
        }


        public Color DepartureAirportCodeColor
        {
            get
            {
                return departureAirportCodeColor;
            }
            set
            {
                departureAirportCodeColor = value;
                this.SetPropertyChanged(nameof(DepartureAirportCodeColor));
            }
        }

        public Color DepartureAirportNameColor
        {
            get
            {
                return departureAirportNameColor;
            }
            set
            {
                this.departureAirportNameColor = value;
                this.SetPropertyChanged(nameof(DepartureAirportNameColor));
            }
        }
        /// <summary>
        /// Code of the departure airport before an exchange edit; the exchange picker compares a
        /// new pick with it to set HasChange.
        /// </summary>
        public string PrevDepartureAirport { get; set; }
        public string PrevArrivalAirport { get; set; }
        /// <summary>
        /// Switches both airport pickers into exchange mode and makes PrepareRequestAwardViewModel
        /// clear the departure airport.
        /// </summary>
        public bool IsExchangeFlight { get; set; }
        public ExchangeInitializeResponse exchangeInitializeResponse { get; set; }
        /// <summary>
        /// True after an exchange pick whose airport code differs from PrevDepartureAirport or
        /// PrevArrivalAirport, and false after a pick that matches.
        /// </summary>
        public bool HasChange { get; set; } = false;

        /// <summary>
        /// Set by the picker callbacks: true only when both DepartureAirport and ArrivalAirport are
        /// non-null after a selection.
        /// </summary>
        public bool IsOriginAndDestinationSelected
        {
            get
            {
                return isOriginAndDestinationSelected;
            }
            set
            {
                isOriginAndDestinationSelected = value;
                this.SetPropertyChanged(nameof(IsOriginAndDestinationSelected));
            }
        }

        public string ArrivalAirportCode
        { get { return this.arrivalAirportCode; } set { this.arrivalAirportCode = value; this.SetPropertyChanged(nameof(ArrivalAirportCode)); } }
        public string ArrivalAirportName
        { get { return this.arrivalAirportName; } set { this.arrivalAirportName = value; this.SetPropertyChanged(nameof(ArrivalAirportName)); } }
        public string ArrivalAirportFullName
        { get { return this.arrivalAirportFullName; } set { this.arrivalAirportFullName = value; this.SetPropertyChanged(nameof(ArrivalAirportFullName)); } }

        public Color ArrivalAirportCodeColor
        {
            get
            {
                return arrivalAirportCodeColor;
            }
            set
            {
                arrivalAirportCodeColor = value;
                this.SetPropertyChanged(nameof(ArrivalAirportCodeColor));
            }
        }

        public Color ArrivalAirportNameColor
        {
            get
            {
                return arrivalAirportNameColor;
            }
            set
            {
                arrivalAirportNameColor = value;
                this.SetPropertyChanged(nameof(ArrivalAirportNameColor));
            }
        }

        /// <summary>
        /// These use the ref overload of SetPropertyChanged, unlike the string and colour
        /// properties, which assign the field and then raise by name.
        /// </summary>
        public Airport DepartureAirport
        { get { return this.departureAirport; } set { this.SetPropertyChanged(ref this.departureAirport, value); } }
        public Airport ArrivalAirport
        { get { return this.arrivalAirport; } set { this.SetPropertyChanged(ref this.arrivalAirport, value); } }
        public bool IsRoundTrip
        {
            get
            {
                return isRoundTrip;
            }
            set
            {
                this.isRoundTrip = value;
                this.SetPropertyChanged(nameof(IsRoundTrip));
            }
        }

        /// <summary>
        /// Every assignment, including the constructor seed and each picker callback, runs
        /// DepartureDateChange after storing the value, which can recolour, reformat or reset the
        /// departure display.
        /// </summary>
        public DateTime DepartureDate
        {
            get
            {
                return this.departureDate;
            }
            set
            {
                SetPropertyChanged<DateTime>(ref departureDate, value);
                DepartureDateChange(departureDate);
            }
        }

        /// <summary>
        /// Storing a return date has no side effect; the callers also update ReturnMonthDay,
        /// ReturnDateLong and their colours.
        /// </summary>
        public DateTime ReturnDate
        {
            get { return this.returnDate; }
            set { SetPropertyChanged<DateTime>(ref returnDate, value); }
        }

        public DateTime DepartureMaximumDate
        {
            get
            {
                return departureMaximumDate;
            }
            set
            {
                this.departureMaximumDate = value;
                this.SetPropertyChanged(nameof(DepartureMaximumDate));
            }
        }

        public DateTime DepartureMinimumDate
        {
            get
            {
                return departureMinimumDate;
            }
            set
            {
                this.departureMinimumDate = value;
                this.SetPropertyChanged(nameof(DepartureMinimumDate));
            }
        }

        /// <summary>
        /// While false, DepartureDateChange only adjusts colours and never rewrites the departure
        /// strings or ReturnMinimumDate.
        /// </summary>
        public bool IsViewModelInitialed
        {
            get;
            set;
        }

        public DateTime ReturnMaximumDate
        {
            get
            {
                return returnMaximumDate;
            }
            set
            {
                returnMaximumDate = value;
                this.SetPropertyChanged(nameof(ReturnMaximumDate));
            }
        }

        public DateTime ReturnMinimumDate
        {
            get
            {
                return returnMinimumDate;
            }
            set
            {
                returnMinimumDate = value;
                this.SetPropertyChanged(nameof(ReturnMinimumDate));
            }
        }

        /// <summary>
        /// Short two-part day/month text; it reads like "25/12" from the "dd/MM" pattern.
        /// </summary>
        public string DepartureMonthDay
        {
            get { return this.departureMonthDay; }
            set { this.departureMonthDay = value; this.SetPropertyChanged(nameof(DepartureMonthDay)); }
        }

        /// <summary>
        /// Either a formatted long date or the SelectDepart placeholder; validation relies on
        /// telling these apart by string comparison.
        /// </summary>
        public string DepartureDateLong
        {
            get { return this.departureDateLong; }
            set { this.SetPropertyChanged(ref departureDateLong, value); }
        }

        public Color DepartureMonthDayColor
        {
            get
            {
                return departureMonthDayColor;
            }
            set
            {
                this.departureMonthDayColor = value;
                this.SetPropertyChanged(nameof(DepartureMonthDayColor));
            }
        }

        public Color DepartureDateLongColor
        {
            get
            {
                return departureDateLongColor;
            }
            set
            {
                departureDateLongColor = value;
                this.SetPropertyChanged(nameof(DepartureDateLongColor));
            }
        }

        public string ReturnMonthDay
        { get { return this.returnMonthDay; } set { this.returnMonthDay = value; this.SetPropertyChanged(nameof(ReturnMonthDay)); } }

        /// <summary>
        /// Either a formatted date, the SelectReturn placeholder, or null after a one-way submit;
        /// the submit path uses null to leave out the return date.
        /// </summary>
        public string ReturnDateLong
        { get { return this.returnDateLong; } set { this.returnDateLong = value; this.SetPropertyChanged(nameof(ReturnDateLong)); } }

        public Color ReturnMonthDayColor
        {
            get
            {
                return returnMonthDayColor;
            }
            set
            {
                returnMonthDayColor = value;
                this.SetPropertyChanged(nameof(ReturnMonthDayColor));
            }
        }

        public Color ReturnDateLongColor
        {
            get
            {
                return returnDateLongColor;
            }
            set
            {
                returnDateLongColor = value;
                this.SetPropertyChanged(nameof(ReturnDateLongColor));
            }
        }

        public bool AwardBooking
        {
            get { return this.awardBooking; }
            set { this.SetPropertyChanged<bool>(ref awardBooking, value); }
        }

        public TripType TripType
        {
            get { return this.tripType; }
            set { this.SetPropertyChanged<TripType>(ref tripType, value); }
        }

        public List<AwardRequestFlightDetial> AwardRequestFlightDetials
        {
            get
            {
                return awardRequestFlightDetials;
            }
            set
            {
                awardRequestFlightDetials = value;
                this.SetPropertyChanged(nameof(AwardRequestFlightDetials));
            }
        }

        /// <summary>
        /// Backed by requestAwardlists, which starts as an empty list.
        /// </summary>
        public List<RequestAwardModels> RequestAwardList
        {
            get
            {
                return requestAwardlists;
            }
            set
            {
                requestAwardlists = value;
                this.SetPropertyChanged(nameof(RequestAwardList));
            }
        }

        /// <summary>
        /// Backed by canAddDestination, which starts true.
        /// </summary>
        public bool CanAddDestination
        {
            get { return this.canAddDestination; }
            set
            {
                canAddDestination = value;
                SetPropertyChanged(nameof(CanAddDestination));
            }
        }

        public bool CanContinue
        {
            get
            {
                return canContinue;
            }
            set
            {
                canContinue = value;
                this.SetPropertyChanged(nameof(CanContinue));
            }
        }

        public bool MultiCityEnabled
        {
            get
            {
                return multiCityEnabled;
            }
            set
            {
                multiCityEnabled = value;
                this.SetPropertyChanged(nameof(MultiCityEnabled));
            }
        }

        /// <summary>
        /// Cleared by the delete handler whenever the multi-city list becomes empty.
        /// </summary>
        public bool AddNewFlightInfo
        {
            get
            {
                return addNewFlightInfo;
            }
            set
            {
                addNewFlightInfo = value;
                this.SetPropertyChanged(nameof(AddNewFlightInfo));
            }
        }

        /// <summary>
        /// Seeds the Id of segments loaded by PrepareViewModel: the first gets 2, the next 3, and
        /// so on; the delete handler matches segments by this Id.
        /// </summary>
        public int FlightId { get; set; } = 2;
        /// <summary>
        /// Earliest date allowed for the next multi-city leg, set from the global departure date or
        /// from the remaining segments when one is deleted.
        /// </summary>
        public DateTime MinimumDepartureDate { get; set; }

        public ObservableCollection<RequestAwardModelForSelf> MultiCities
        {
            get { return this.multiCities; }
            set { this.multiCities = value; this.SetPropertyChanged(nameof(MultiCities)); }
        }

        public bool IsPlatformiOS
        {
            get { return isPlatformiOS; }
            set { SetPropertyChanged<bool>(ref isPlatformiOS, value); }
        }
        public bool IsPlatformAndroid
        {
            get { return isPlatformAndroid; }
            set { SetPropertyChanged<bool>(ref this.isPlatformAndroid, value); }
        }

        /// <summary>
        /// Starts as Economy; CacheBasicBookingInfo maps it to the matching CabinClassResponse
        /// value.
        /// </summary>
        public BookingClass Bookingclass
        {
            get
            {
                return this.bookingClass;
            }
            set
            {
                this.bookingClass = value;
                SetPropertyChanged(nameof(Bookingclass));
            }
        }

        /// <summary>
        /// On submit this is cast to DallaVex.Shared.PassengerType by numeric value, so the two
        /// enums must keep matching member values.
        /// </summary>
        public PassengerType PassengersTypes
        {
            get
            {
                return this.passengersType;
            }
            set
            {
                SetPropertyChanged<PassengerType>(ref passengersType, value);
            }
        }

        /// <summary>
        /// Validated on every set and again at submit: required, and between 3 and 6 characters, so
        /// "AB12" passes and "A1" fails.
        /// </summary>
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FlightNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 3, ErrorMessageResourceName = nameof(Resources.StringLengthMustBeBetween3And6), ErrorMessageResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get { return this._flightNumber; }
            set
            {
                this._flightNumber = value;
                this.SetPropertyChanged(nameof(FlightNumber));
                this.ValidateProperty(value);
            }
        }



        /// <summary>
        /// RequiredAttribute only rejects null, and a bool is never null, so this check always
        /// passes. The setter raises no PropertyChanged, and the value is sent as IsAwardTicket on
        /// submit.
        /// </summary>
        [Display(Name = "RequestAward", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.RequestAward), ErrorMessageResourceType = typeof(Resources))]
        public bool AwardTicketORUpdate
        {
            get { return _awardTicketORUpdate; }
            set
            {
                _awardTicketORUpdate = value;
                this.ValidateProperty(value);
            }
        }

        /// <summary>
        /// The visible award-ticket state; it moves in step with AwardTicketORUpdate through the
        /// two option commands.
        /// </summary>
        public bool AwardTicket
        {
            get { return this._awardTicket; }
            set
            {
                _awardTicket = value;
                SetPropertyChanged(nameof(AwardTicket));
            }
        }

        public bool IsUpgradeMiles
        {
            get { return this.isUpgradeMiles; }
            set
            {
                isUpgradeMiles = value;
                SetPropertyChanged(nameof(IsUpgradeMiles));
            }
        }



        /// <summary>
        /// Required, so a null, empty or whitespace office name fails validation and submit scrolls
        /// to it.
        /// </summary>
        [Display(Name = "AirportOffice", ResourceType = typeof(Resources))]
        [DataType(DataType.Text)]
        [Required(ErrorMessageResourceName = nameof(Resources.AirportOffice), ErrorMessageResourceType = typeof(Resources))]
        public string RequestOffice
        {
            get
            {
                return requestOffice;
            }
            set
            {
                requestOffice = value;
                SetPropertyChanged(nameof(RequestOffice));
                ValidateProperty(value);
            }
        }

        #endregion Properties

        #region Fields
        /// <summary>
        /// Field initializers run before the constructor body, so these fixed colours and dates
        /// already exist when the constructor reads them.
        /// </summary>
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        /// <summary>
        /// Working copy of flight details that CacheBasicBookingInfo replaces and the exchange-mode
        /// pickers change. After each picker opens, the global singleton points at this same
        /// object, so later edits to it show there too.
        /// </summary>
        SelectedFullFlightDetails selectedFullFlightDetails = new SelectedFullFlightDetails();
        /// <summary>
        /// Computed once when the view model is built, so a screen left open past midnight keeps
        /// the old "tomorrow" and "plus five" defaults.
        /// </summary>
        public readonly DateTime tommorowDate = DateTime.Now.AddDays(1);
        public readonly DateTime todayDatePlusFive = DateTime.Now.AddDays(5);
        public readonly DateTime todayDate = DateTime.Now;
        public readonly DateTime nextYearDate = DateTime.Now.AddYears(1);

        private List<RequestAwardModels> requestAwardlists = new List<RequestAwardModels>();
        bool canAddDestination = true;
        #endregion Fields

        #region CommandImplementations

        /// <summary>
        /// Asks for confirmation and stops if the user declines. It then finds the segment with the
        /// same Id, removes it and adjusts MinimumDepartureDate. Example: with segments whose Ids
        /// are 2, 3 and 4, deleting 4 makes the minimum date segment 3's DepartureDateTime;
        /// deleting the only segment resets it to the current UTC time.
        /// </summary>
        async Task OnDeleteMultiCityListItem_Tabbed(RequestAwardModelForSelf deletedSegment)
        {
            // A null segment skips the dialog and the removal, but the remaining CanRemove and
            // AddNewFlightInfo updates still run.
            if (deletedSegment is object)
            {
                if (await Shared.PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                    Shared.Resources.AreYouSure, Resources.AreYouSureYouWantToDeleteThisFlight, Resources.Yes, Resources.No) == false)
                {
                    return;
                }

                if (MultiCities.Count == 0)
                {
                    AddNewFlightInfo = false;
                }
                else if (MultiCities.Count > 1)
                {
                    // With more than one segment, the last index, Count - 1, is passed to
                    // MulticityStackMinusTapped on a new RequestAwardForSelf before the matching
                    // item is removed.
                    RequestAwardForSelf requestAwardForSelf = new RequestAwardForSelf();
                    var index = MultiCities.Count - 1;
                    requestAwardForSelf.MulticityStackMinusTapped(index);
                }
                foreach (var segment in this.MultiCities)
                {
                    if (segment?.Id == deletedSegment.Id)
                    {
                        if (MultiCities.Count > 1 && segment == MultiCities.LastOrDefault())
                        {
                            MinimumDepartureDate = MultiCities[MultiCities.Count - 2].DepartureDateTime;
                        }
                        else if (MultiCities.Count == 1)
                        {
                            MinimumDepartureDate = DateTime.UtcNow;
                        }
                        // The break is required: removing from the collection being enumerated
                        // would make the next iteration throw an InvalidOperationException.
                        MultiCities.Remove(segment);
                        break;
                    }
                    else
                    {
                        if (MultiCities.Count == 0)
                        {
                            AddNewFlightInfo = false;
                        }
                    }
                }
            }
            // After a removal, every remaining segment is marked removable; an empty list turns
            // AddNewFlightInfo off.
            if (MultiCities.Count >= 1)
            {
                foreach (var item in MultiCities)
                {
                    item.CanRemove = true;
                }
            }
            else
            {
                if (MultiCities.Count > 0)
                {
                    foreach (var item in MultiCities)
                    {
                        item.CanRemove = true;
                    }
                }
                if (MultiCities.Count == 0)
                {
                    AddNewFlightInfo = false;
                }                
            }
        }

        /// <summary>
        /// Appends one list item per global multi-city segment without clearing MultiCities first,
        /// so running it twice lists each segment twice. Departure and Arrival read like "Short
        /// Name (XYZ)", and the date uses Resources.Culture.
        /// </summary>
        private void PrepareViewModel()
        {
            foreach (var segment in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments)
            {
                MultiCities.Add(new RequestAwardModelForSelf
                {
                    Id = FlightId++,
                    Departure = $"{segment?.DepartureAirport?.AirportShortName} ({segment?.DepartureAirport?.AirportCode})",
                    Arrival = $"{segment?.ArrivalAirport?.AirportShortName} ({segment?.ArrivalAirport?.AirportCode})",
                    DepartureDate = $"{segment.DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture)}",
                    DepartureAirport = segment.DepartureAirport,
                    ArrivalAirport = segment.ArrivalAirport,
                    DepartureDateTime = segment.DepartureDate,
                    FlightNumber = segment.FlightNumber                    
                });
                // Marks every item removable after each addition, so all loaded segments can be
                // deleted.
                if (MultiCities.Count > 0)
                {
                    foreach (var item in MultiCities)
                    {
                        item.CanRemove = true;
                    }
                }
            }
            // The next leg may not start before the global departure date, which the delete
            // handler later adjusts.
            MinimumDepartureDate = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate;
        }

        /// <summary>
        /// Snapshots the form into a new SelectedFullFlightDetails and makes it the global one. It
        /// replaces the previous global object rather than updating it, so a multi-city trip stores
        /// only the form's own leg as its single segment.
        /// </summary>
        public void CacheBasicBookingInfo()
        {
            selectedFullFlightDetails = new SelectedFullFlightDetails();
            // Exchange details are carried across only when the current global object is an
            // exchange. Otherwise the new object keeps its defaults.
            if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.IsExchangeFlight == true)
            {
                this.selectedFullFlightDetails.IsExchangeFlight = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight;
                this.selectedFullFlightDetails.ExchangeType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ExchangeType;
                this.selectedFullFlightDetails.OriginalHiddenDate4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange;
                this.selectedFullFlightDetails.OriginalTripType4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalTripType4Xchange;
                this.selectedFullFlightDetails.OrginalTotalPricePayedBefore = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPricePayedBefore;
            }

            // One-way and round-trip store the two airports directly; multi-city instead appends
            // the form's leg, flight number included, to MultiCitySegments.
            if (this.TripType != TripType.MultiCity)
            {
                selectedFullFlightDetails.DepartureAirport = this.DepartureAirport;
                selectedFullFlightDetails.ArrivalAirport = this.ArrivalAirport;
            }
            else
            {
                selectedFullFlightDetails.MultiCitySegments.Add(new MultiCitySegment
                {
                    DepartureAirport = DepartureAirport,
                    ArrivalAirport = ArrivalAirport,
                    DepartureDate = DepartureDate,
                    FlightNumber = FlightNumber
                });
            }

            selectedFullFlightDetails.DepartureDate = this.DepartureDate;
            selectedFullFlightDetails.ReturnDate = this.ReturnDate;
            selectedFullFlightDetails.AwardBooking = this.AwardBooking;
            selectedFullFlightDetails.TripType = this.TripType;

            // Economy maps to ECONOMY and Business to BUSINESS; any other cabin value falls
            // through to FIRST.
            if (Bookingclass.Equals(BookingClass.Economy))
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.ECONOMY;
            }
            else if (Bookingclass.Equals(BookingClass.Business))
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.BUSINESS;
            }
            else
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.FIRST;
            }
            // This reassignment is what publishes the snapshot; other screens reading the
            // singleton see the new object from here on.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
        }
        #endregion CommandImplementations
        #region CommandImplementations

        /// <summary>
        /// Validates the form and agreements, then builds and posts the award request and reports
        /// the result through toasts or an alert. Each early return leaves the form as it is so the
        /// user can correct it and tap again.
        /// </summary>
        async Task OnRequestAwardSubmitCommand()
        {
            // A tap while IsBusy is already set is ignored.
            if (IsBusy)
                return;

            using (var d = new Busy(this))
            {
                if (CrossConnectivity.Current.IsConnected == false)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                SelroRiaAwardRequest selroRiaAwardRequest = new SelroRiaAwardRequest();
                // The attribute-based checks run first; any failure scrolls to the first invalid
                // field before the toast-based checks of ValidateBookingBasicInfo are reached.
                ValidateProperty(AwardTicketORUpdate, nameof(AwardTicketORUpdate));
                ValidateProperty(DepartureAirportCode, nameof(DepartureAirportCode));
                ValidateProperty(ArrivalAirportCode, nameof(ArrivalAirportCode));
                ValidateProperty(FlightNumber, nameof(FlightNumber));
                ValidateProperty(PassengersTypes, nameof(PassengersTypes));
                ValidateProperty(RequestOffice, nameof(RequestOffice));

                if (HasErrors)
                {
                    this.ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                // Only attribute checks feed HasErrors; airport objects and date placeholders are
                // checked separately here, with their own toast.
                if (ValidateBookingBasicInfo() == false)
                {
                    return;
                }

                // All four agreements must be accepted; a single UnChecked flag still true blocks
                // submission.
                if (IsTermsAndConditionsUnChecked || IsTermsAndConditionsUnCheckedOne
                    || IsTermsAndConditionsUnCheckedTwo || IsTermsAndConditionsUnCheckedThree)
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseAgreeTheTermsAndConditions);
                    return;
                }

                using (new HUD())
                {
                    // The global flight details are refreshed before the request is sent, so they
                    // reflect this form even if the server rejects it.
                    CacheBasicBookingInfo();
                    if (TripType.Equals(TripType.OneWay) || TripType.Equals(TripType.RoundTrip))
                    {
                        if (TripType.Equals(TripType.OneWay))
                        {
                            // For one-way, clearing ReturnDateLong makes ArrivalDate below null;
                            // this also wipes the return display text until a date is picked
                            // again.
                            ReturnDateLong = null;
                        }

                        // A one-way or round-trip request always has exactly one flight detail,
                        // built from the form fields.
                        selroRiaAwardRequest = new SelroRiaAwardRequest
                         {
                            FFPNumber = Shared.Settings.Current.FlyerID,
                            BookingClass = Bookingclass,
                            IsAwardRequestForSelf = true,
                            PassengerType = (DallaVex.Shared.PassengerType)PassengersTypes,
                            TripType = TripType,
                            IsAwardTicket = this.AwardTicketORUpdate,
                            AirportOfficeName = this.RequestOffice,
                            FlightDetial = new List<AwardRequestFlightDetial>
                                {
                                    new AwardRequestFlightDetial
                                        {
                                            DepartureAirportCode = DepartureAirportCode,
                                            ArrivalAirportCode = ArrivalAirportCode,
                                            FlightNo = FlightNumber,
                                            ArrivalDate = ReturnDateLong == null ? null : this.ReturnDate.ToString("ddd, dd MMM yyyy"),
                                            DepartureDate = this.DepartureDate.ToString("ddd, dd MMM yyyy")
                                        }
                                }
                        };
                    }
                    else
                    {
                        // Multi-city needs at least one listed extra leg besides the main form.
                        if (MultiCities.Count == 0)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.AddAnotherFlight);
                            return;
                        }
                        // A fresh list each submit keeps legs from an earlier attempt from being
                        // sent again.
                        AwardRequestFlightDetials = new List<AwardRequestFlightDetial>();
                        // The form's own leg is sent first when both codes are filled and are not
                        // the literal "Where To"/"Where From" text, compared case-insensitively.
                        // When the arrival code is usable but the departure code is not, neither
                        // branch runs and only the listed segments are sent.
                        if (string.IsNullOrEmpty(ArrivalAirportCode) == false && string.IsNullOrEmpty(DepartureAirportCode) == false
                            && !ArrivalAirportCode.Equals("Where To", StringComparison.OrdinalIgnoreCase)
                            && !DepartureAirportCode.Equals("Where From", StringComparison.OrdinalIgnoreCase))
                        {
                            AwardRequestFlightDetial awardRequestFlightDetial = new AwardRequestFlightDetial
                            {
                                ArrivalAirportCode = this.ArrivalAirportCode,
                                DepartureAirportCode = this.DepartureAirportCode,
                                FlightNo = this.FlightNumber,
                                DepartureDate = this.DepartureDate.ToString("ddd, dd MMM yyyy")
                            };
                            AwardRequestFlightDetials.Add(awardRequestFlightDetial);
                        }
                        else if (string.IsNullOrEmpty(ArrivalAirportCode) || ArrivalAirportCode.Equals("Where To", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(DepartureAirportCode) || DepartureAirportCode.Equals("Where From", StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.DepartureAirportIsRequired);
                                return;
                            }
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.ArrivalAirportIsRequired);
                            return;
                        }
                        // Listed segments follow the form leg in collection order; each must have
                        // non-null airports, since their codes are read directly.
                        if (MultiCities.Count > 0)
                        {
                            foreach (var segment in MultiCities)
                            {
                                AwardRequestFlightDetial awardRequestFlightDetial = new AwardRequestFlightDetial
                                {
                                    ArrivalAirportCode = segment.ArrivalAirport.AirportCode,
                                    DepartureAirportCode = segment.DepartureAirport.AirportCode,
                                    FlightNo = segment.FlightNumber,
                                    DepartureDate = segment.DepartureDateTime.ToString("ddd, dd MMM yyyy")
                                };
                                AwardRequestFlightDetials.Add(awardRequestFlightDetial);
                            }
                        }
                        
                        selroRiaAwardRequest = new SelroRiaAwardRequest
                        {
                            FFPNumber = Shared.Settings.Current.FlyerID,
                            BookingClass = Bookingclass,
                            IsAwardRequestForSelf = true,
                            PassengerType = (DallaVex.Shared.PassengerType)PassengersTypes,
                            TripType = TripType,
                            IsAwardTicket = this.AwardTicketORUpdate,
                            AirportOfficeName = this.RequestOffice,
                            FlightDetial = AwardRequestFlightDetials
                        };
                    }

                    if (selroRiaAwardRequest is object)
                    {
                        // Sent with Fusillade's UserInitiated priority so it is scheduled ahead of
                        // background requests.
                        var response = await requestAwards.GetAllRequestAwardAsync(Priority.UserInitiated, selroRiaAwardRequest, "Bearer OAUTH-TOKEN");
                        if (response is object)
                        {
                            // Success is a StatusAPI equal, ignoring case, to the name of
                            // OperationStatus.OK or to "SUCCESS". Any other status shows the
                            // server's message as an error and stops.
                            if (!string.Equals(response?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase) &&
                                !string.Equals(response?.StatusAPI, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(response.Message);
                                return;
                            }
                            // The success alert shows the server's message; the form is left
                            // filled and nothing navigates away.
                            await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Success, response.Message, Resources.Ok.ToUpper());
                            return;
                        }

                        // A null response gets the generic null-value message.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Checks, in order, the departure airport, the arrival airport, the departure date
        /// placeholder and, for round trips only, the return date placeholder. It toasts only the
        /// first failure, so with both airports missing only the departure message appears. Any
        /// exception, such as a null display string, is logged and reported as invalid.
        /// </summary>
        private bool ValidateBookingBasicInfo()
        {
            try
            {
                string message = string.Empty;
                if (DepartureAirport == null)
                {
                    message = Resources.DepartureAirportIsRequired;
                }
                else if (ArrivalAirport == null)
                {
                    message = Resources.ArrivalAirportIsRequired;
                }
                else if (DepartureDateLong.Equals(Resources.SelectDepart, StringComparison.OrdinalIgnoreCase))
                {
                    message = Resources.DepartureDateIsRequired;
                }
                else if (TripType == TripType.RoundTrip && ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
                {
                    message = Resources.ReturnDateIsRequired;
                }

                if (string.IsNullOrEmpty(message) == false)
                {
                    Shared.Extensions.ToToast(message, ToastNotificationType.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
                return false;
            }
        }


        /// <summary>
        /// This handler and the Two and Three handlers below each push a new modal terms page with
        /// a white bar. None of them changes the agreement flags.
        /// </summary>
        async Task TermsAndConditions_Tapped()
        {
            SelroRiaTermsAndConditions selroRiaTermsAndConditions = new SelroRiaTermsAndConditions
            {
                BarBackgroundColor = Color.White
            };
            await PageService.GetPageServiceInstance.OnPushModalAsync(selroRiaTermsAndConditions);
        }

        /// <summary>
        /// The command parameter picks which terms text to show, compared case-insensitively; any
        /// other value shows nothing. As an async void method, its exceptions cannot be caught by
        /// the command that calls it.
        /// </summary>
        async void TermsAndConditionsOne_Tapped(string termAndConditions)
        {

            if (termAndConditions.Equals("ConditionOne", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition,
                    Resources.AwardTermsAndConditions1, Resources.Ok);
            }
            else if (termAndConditions.Equals("ConditionTwo", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition,
                    Resources.AwardTermsAndConditions2, Resources.Ok);
            }
            else if (termAndConditions.Equals("ConditionThree", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition,
                    Resources.AwardAcceptTermsAndConditions, Resources.Ok);
            }
        }

        async Task TermsAndConditionsTwo_Tapped()
        {
            SelroRiaTermsAndConditions selroRiaTermsAndConditions = new SelroRiaTermsAndConditions
            {
                BarBackgroundColor = Color.White
            };
            await PageService.GetPageServiceInstance.OnPushModalAsync(selroRiaTermsAndConditions);
        }

        async Task TermsAndConditionsThree_Tapped()
        {
            SelroRiaTermsAndConditions selroRiaTermsAndConditions = new SelroRiaTermsAndConditions
            {
                BarBackgroundColor = Color.White
            };
            await PageService.GetPageServiceInstance.OnPushModalAsync(selroRiaTermsAndConditions);
        }

        /// <summary>
        /// Flips both members of the first pair; since they start opposite they remain opposite, so
        /// submit only has to read the UnChecked side.
        /// </summary>
        void OnActiveAndInActiveTermsAndConditions_Tapped()
        {
            IsTermsAndConditionsChecked = !IsTermsAndConditionsChecked;
            IsTermsAndConditionsUnChecked = !IsTermsAndConditionsUnChecked;
        }

        void OnActiveAndInActiveTermsAndConditionsOne_Tapped()
        {
            IsTermsAndConditionsCheckedOne = !IsTermsAndConditionsCheckedOne;
            IsTermsAndConditionsUnCheckedOne = !IsTermsAndConditionsUnCheckedOne;
        }

        void OnActiveAndInActiveTermsAndConditionsTwo_Tapped()
        {
            IsTermsAndConditionsCheckedTwo = !IsTermsAndConditionsCheckedTwo;
            IsTermsAndConditionsUnCheckedTwo = !IsTermsAndConditionsUnCheckedTwo;
        }

        void OnActiveAndInActiveTermsAndConditionsThree_Tapped()
        {
            IsTermsAndConditionsCheckedThree = !IsTermsAndConditionsCheckedThree;
            IsTermsAndConditionsUnCheckedThree = !IsTermsAndConditionsUnCheckedThree;
        }

        /// <summary>
        /// Runs the four list lookups one after another under a HUD, then resolves airports from
        /// the full airport list. Only the airport part is wrapped in try/catch; a failure in the
        /// list lookups propagates to the caller. Returns early with a network message when
        /// offline, before anything loads.
        /// </summary>
        public async Task PrepareRequestAwardViewModel()
        {
            using (new Busy(this))
            {
                if (CrossConnectivity.Current.IsConnected == false)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                using (new HUD())
                {
                    // Phone codes are sorted by Name; an empty or missing list becomes an empty
                    // list rather than null.
                    var postQuery = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, $"Bearer OAUTH-TOKEN");
                    if (postQuery != null)
                    {
                        if (postQuery?.lstCountriesPhoneCode != null && postQuery != null && postQuery?.lstCountriesPhoneCode?.Count > 0)
                        {
                            this.CountryCodeList = new List<CountryPhoneCode>(postQuery.lstCountriesPhoneCode.OrderBy(p => p.Name));
                        }
                        else
                        {
                            CountryCodeList = new List<CountryPhoneCode>();
                        }
                    }
                    // Offices are sorted by Name; when the response has none, the empty list from
                    // the constructor stays in place.
                    var request = await requestAwardService.GetRequestAwardOfficeAsync(Priority.UserInitiated, $"Bearer OAUTH-TOKEN");
                    if (request != null)
                    {
                        if (request?.OfficeList != null && request != null && request?.OfficeList?.Count > 0)
                        {
                            this.AwardAirportOfficeList = new List<AwardAirportOffice>(request.OfficeList.OrderBy(p => p.Name));
                        }
                    }

                    // CountryList starts null and stays null unless this call returns at least one
                    // country; the same holds for AmaduesTitleList below.
                    var country = await countryService.GetCountriesAsync(Priority.UserInitiated, $"Bearer OAUTH-TOKEN");
                    if (country != null && country != null && country.lstCountriesDetail?.Count > 0)
                    {
                        this.CountryList = new List<Country>(country.lstCountriesDetail);
                    }
                    var postQuerys = await titleService.GetAmaduesTitleAsync(Priority.UserInitiated);
                    if (postQuerys != null && postQuerys != null && postQuerys.TitleList?.Count > 0)
                    {
                        this.AmaduesTitleList = new List<TitleList>(postQuerys.TitleList);
                    }
                }

                // The full airport list is fetched only when there is a promotional arrival code
                // or a default departure airport to resolve.
                if (string.IsNullOrEmpty(PromotionalArrivalAirportCode) == false || string.IsNullOrEmpty(Shared.Settings.Current.DefaultAirport) == false)
                {
                    var postQuery = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, $"Bearer OAUTH-TOKEN");
                    try
                    {
                        // The promotional code is matched case-insensitively. If no airport
                        // matches, the arrival stays as the placeholder without any message.
                        if (string.IsNullOrEmpty(PromotionalArrivalAirportCode) == false)
                        {
                            if (postQuery?.AirportList != null && postQuery != null && postQuery?.AirportList?.Count > 0
                                && postQuery?.AirportList?.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault() is object)
                            {
                                Airport airport = postQuery?.AirportList?.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault();
                                this.ArrivalAirportCode = postQuery?.AirportList?.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault()
                                    ?.AirportCode;
                                this.ArrivalAirportName = airport.AirportShortName;
                                this.ArrivalAirportFullName = airport.AirportName;
                                this.ArrivalAirport = airport;
                                this.ArrivalAirportCodeColor = Color.Black;
                                this.ArrivalAirportNameColor = Color.Black;
                            }
                        }

                        if (string.IsNullOrEmpty(Shared.Settings.Current.DefaultAirport) == false)
                        {
                            // The default airport is applied only outside exchange mode and only
                            // while DepartureAirportCode still equals the saved default code, so a
                            // departure the user already picked is not overwritten.
                            if (postQuery?.AirportList != null && IsExchangeFlight == false && Shared.Settings.Current.DefaultAirportCode == DepartureAirportCode)
                            {
                                var selectedDpAirport = postQuery.AirportList.Where(a => a.AirportCode?.ToLower() == Shared.Settings.Current.DefaultAirport.Substring((Shared.Settings.Current.DefaultAirport.IndexOf('(') + 1), 3)?.ToLower()).FirstOrDefault();
                                if (selectedDpAirport is object)
                                {
                                    this.DepartureAirport = postQuery?.AirportList?.Where(a => a.AirportCode.ToLower() == Shared.Settings.Current.DefaultAirport.Substring((Shared.Settings.Current.DefaultAirport.IndexOf('(') + 1), 3).ToLower()).FirstOrDefault();
                                    if (DepartureAirport is object)
                                    {
                                        this.DepartureAirportCode = DepartureAirport.AirportCode;
                                        this.DepartureAirportName = DepartureAirport.AirportShortName;
                                        this.DepartureAirportFullName = DepartureAirport.AirportName;
                                    }
                                    else
                                    {
                                        // Fallback keeps a usable Airport object built from the
                                        // current display fields and the saved country code.
                                        this.DepartureAirport = new Airport
                                        {
                                            AirportCode = this.DepartureAirportCode,
                                            AirportName = this.DepartureAirportName,
                                            CountryCode = Shared.Settings.Current.DefaultAirportCountryCode
                                        };
                                    }
                                    this.DepartureAirportCodeColor = Color.Black;
                                    this.DepartureAirportNameColor = Color.Black;
                                }
                            }

                            // In exchange mode the departure is cleared back to the placeholder,
                            // whatever the default airport, so the user must pick it again.
                            if (IsExchangeFlight)
                            {
                                this.DepartureAirport = null;
                                this.DepartureAirportCode = Shared.Resources.WhereFrom;
                                this.DepartureAirportName = Shared.Resources.WhereFrom;
                                this.DepartureAirportFullName = Shared.Resources.WhereFrom;
                                this.DepartureAirportCodeColor = inactiveFontColor;
                                this.DepartureAirportNameColor = inactiveFontColor;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the fetched airport response with the error; the screen keeps
                        // whatever values were set before the exception.
                        Shared.Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", postQuery);
                    }
                }
            }
        }

        /// <summary>
        /// The three flags move together: award ticket gives true/true/false, and the upgrade
        /// command below gives false/false/true.
        /// </summary>
        void OnAwardTicketCommand()
        {
            AwardTicketORUpdate = true;
            AwardTicket = true;
            IsUpgradeMiles = false;
        }

        void OnUpgradeAwarCommand()
        {
            AwardTicketORUpdate = false;
            AwardTicket = false;
            IsUpgradeMiles = true;
        }

        /// <summary>
        /// Unfocusing first lets Focus reopen the picker even when it already has focus.
        /// </summary>
        private void ReturnDateButton_Clicked(DatePicker returnDatePicker)
        {
            if (returnDatePicker.IsFocused)
            {
                returnDatePicker.Unfocus();
            }
            returnDatePicker.Focus();
        }

        /// <summary>
        /// On iOS, a calendar page is pushed and the chosen dates are applied in its callback;
        /// elsewhere, the supplied DatePicker is refocused on the main thread. With no picker, an
        /// error toast is shown. Any exception is logged with the picker and shown as the same
        /// toast.
        /// </summary>
        private async Task DepartureDateButton_Clicked(DatePicker departureDatePicker)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    DateTime? departureDate = DepartureDate;
                    DateTime? returnDate = ReturnDate;
                    DateTime minimumDate = DateTime.Now;
                    DateTime maximumDate = DateTime.Now.AddYears(1);

                    // A placeholder date is passed as null (the default of DateTime?), so the
                    // calendar opens with nothing preselected.
                    if (DepartureDateLong == Resources.SelectDepart)
                    {
                        departureDate = default;
                    }
                    if (ReturnDateLong == Resources.SelectReturn)
                    {
                        returnDate = default;
                    }

                    CalendarPage calendarPage = new CalendarPage(this.TripType, (departureDate, returnDate) =>
                    {
                        // A departure later than the stored return date pulls ReturnDate forward
                        // to it before the strings are set.
                        if (departureDate > ReturnDate)
                        {
                            ReturnDate = departureDate;
                        }
                        DepartureMonthDay = departureDate.ToString("dd/MM");
                        DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy");

                        if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.LongDate);
                        }
                        DepartureMonthDayColor = Color.Black;
                        DepartureDateLongColor = Color.Black;
                        // DepartureDate is assigned after the strings are filled, so the
                        // DepartureDateChange it triggers sees non-empty text and keeps the
                        // colours black.
                        DepartureDate = departureDate;

                        // A round trip with a returned value fills the return fields. Otherwise,
                        // the return display falls back to the grey placeholder, while ReturnDate
                        // keeps its previous value.
                        if (this.TripType == TripType.RoundTrip && returnDate is object)
                        {
                            ReturnMonthDay = returnDate.Value.ToString("dd/MM");
                            ReturnMonthDayColor = Color.Black;

                            ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy");

                            if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                ReturnDateLong = etCalendar.FormatDate(returnDate.Value, EthiopianCalendarFormat.LongDate);
                            }

                            ReturnDateLongColor = Color.Black;
                            ReturnDate = returnDate.Value;
                        }
                        else
                        {
                            ReturnMonthDay = todayDatePlusFive.ToString("dd/MM");
                            ReturnDateLong = Resources.SelectReturn;
                            ReturnMonthDayColor = inactiveFontColor;
                            ReturnDateLongColor = inactiveFontColor;
                        }
                    }, departureDate, returnDate, minimumDate, maximumDate);

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                    return;
                }

                if (departureDatePicker is object)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (departureDatePicker.IsFocused)
                        {
                            departureDatePicker.Unfocus();
                        }

                        departureDatePicker.Focus();
                    });

                    return;
                }

                Shared.Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name, departureDatePicker);
                Shared.Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
            }
        }

        /// <summary>
        /// Called from the DepartureDate setter. When both departure strings are filled it only
        /// turns them black. When one is empty on a round trip, it rejects a departure later than
        /// an already chosen return date by restoring the placeholder and toasting a warning. After
        /// initialization it also reformats the strings and, for round trips, moves
        /// ReturnMinimumDate up to the new departure. It never assigns DepartureDate, so it cannot
        /// call itself again.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            try
            {
                if (string.IsNullOrEmpty(DepartureDateLong) == false && string.IsNullOrEmpty(DepartureMonthDay) == false)
                {
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                }
                else if (this.TripType == TripType.RoundTrip)
                {
                    // The comparison uses whole days, so a departure on the same day as the return
                    // is accepted.
                    if (selectedDepartureDate.Date > ReturnDate.Date &&
                            !ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
                    {
                        DepartureMonthDay = tommorowDate.ToString("dd/MM");
                        DepartureDateLong = Resources.SelectDepart;
                        DepartureMonthDayColor = inactiveFontColor;
                        DepartureDateLongColor = inactiveFontColor;
                        Shared.Extensions.ToToast(Resources.DepartureDateCanNotBeAfterArrivalDate, ToastNotificationType.Warning);
                        return;
                    }
                }
                if (IsViewModelInitialed)
                {
                    // These strings use Resources.Culture, unlike the picker callbacks, which
                    // format the long text with the thread culture.
                    DepartureMonthDay = selectedDepartureDate.ToString("dd/MM", Resources.Culture);
                    DepartureDateLong = selectedDepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                    if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalendar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.LongDate);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                    if (this.TripType == TripType.RoundTrip)
                    {
                        // Example: picking a departure ten days out on a round trip makes that day
                        // the earliest date the return picker offers.
                        ReturnMinimumDate = selectedDepartureDate;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}", selectedDepartureDate);
            }
        }

        /// <summary>
        /// Opens the iOS calendar page with a window that depends on the exchange type, and copies
        /// the chosen dates into the display fields. Unlike DepartureDateButton_Clicked, it does
        /// not push ReturnDate forward when the departure is later.
        /// </summary>
        public async Task GetFlightDateFromiOS()
        {
            try
            {
                DateTime? departureDate = DepartureDate;
                DateTime? returnDate = ReturnDate;
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    departureDate = default;
                }
                if (ReturnDateLong == Resources.SelectReturn)
                {
                    returnDate = default;
                }

                DateTime minimumDate = DateTime.Now;
                DateTime maximumDate = DateTime.Now.AddYears(1);

                #region Exchange use case seting up min  and max day by packaging type

                // Outside exchange mode the window is now to one year ahead. Outbound: from
                // DepartureMinimumDate to the stored hidden date, or one year ahead if that is
                // null. Inbound: from the hidden date, or now, to one year ahead. Any other
                // exchange type only raises the minimum to DepartureMinimumDate.
                var globalData = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails;
                if (globalData?.IsExchangeFlight == true)
                {
                    if (globalData.ExchangeType == ExchangeType.Outbound)
                    {
                        minimumDate = DepartureMinimumDate;
                        maximumDate = globalData.OriginalHiddenDate4Xchange ?? DateTime.Now.AddYears(1);
                    }
                    else if (globalData.ExchangeType == ExchangeType.Inbound)
                    {
                        minimumDate = globalData.OriginalHiddenDate4Xchange ?? DateTime.Now;
                    }
                    else
                    {
                        minimumDate = DepartureMinimumDate;
                    }
                }

                #endregion Exchange use case seting up min  and max day by packaging type

                CalendarPage calendarPage = new CalendarPage(this.TripType, (departureDate, returnDate) =>
                {
                    DepartureMonthDay = departureDate.ToString("dd/MM", Resources.Culture);
                    DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy");
                    if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.LongDate);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                    // Assigned after the strings so the resulting DepartureDateChange sees them
                    // filled.
                    DepartureDate = departureDate;
                    // A return date is applied only for round trips when the calendar returned
                    // one; otherwise the return display falls back to the grey placeholder.
                    if (this.TripType == TripType.RoundTrip && returnDate.HasValue)
                    {
                        ReturnMonthDay = returnDate.Value.ToString("dd/MM", Resources.Culture);
                        ReturnMonthDayColor = Color.Black;
                        ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy");
                        if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            ReturnDateLong = etCalendar.FormatDate(returnDate.Value, EthiopianCalendarFormat.LongDate);
                        }
                        ReturnDateLongColor = Color.Black;
                        ReturnDate = returnDate.Value;
                    }
                    else
                    {
                        ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
                        ReturnDateLong = Resources.SelectReturn;
                        ReturnMonthDayColor = inactiveFontColor;
                        ReturnDateLongColor = inactiveFontColor;
                    }
                }, departureDate, returnDate, minimumDate, maximumDate);
                calendarPage.BarBackgroundColor = Color.White;

                await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Opens the native date picker with the exchange-aware minimum and maximum dates and copies
        /// the result into the display fields.
        /// </summary>
        public async Task GetFlightDateFromAndroid()
        {
            try
            {
                DateTime? departureDate = DepartureDate;
                DateTime? returnDate = ReturnDate;
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    departureDate = default;
                }
                if (ReturnDateLong == Resources.SelectReturn)
                {
                    returnDate = default;
                }

                DateTime minimumDate = DateTime.Now;
                DateTime maximumDate = DateTime.Now.AddYears(1);

                #region Exchange use case seting up min  and max day by packaging type

                // Same exchange window rules as the iOS method, so the two platforms offer the
                // same date range.
                var globalData = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails;
                if (globalData?.IsExchangeFlight == true)
                {
                    if (globalData.ExchangeType == ExchangeType.Outbound)
                    {
                        minimumDate = DepartureMinimumDate;
                        maximumDate = globalData.OriginalHiddenDate4Xchange ?? DateTime.Now.AddYears(1);
                    }
                    else if (globalData.ExchangeType == ExchangeType.Inbound)
                    {
                        minimumDate = globalData.OriginalHiddenDate4Xchange ?? DateTime.Now;
                    }
                    else
                    {
                        minimumDate = DepartureMinimumDate;
                    }
                }

                #endregion Exchange use case seting up min  and max day by packaging type

                // Round trip asks the picker for two dates; every other trip type, multi-city
                // included, asks for one.
                var mode = (this.TripType == TripType.RoundTrip) ? DateSelectionMode.RoundTrip : DateSelectionMode.OneWay;

                // Arguments go callback, mode, minimum, departure, return, maximum, an order that
                // differs from the CalendarPage constructor.
                await CalleTo.OpenDateTimePicker(
                eTCalendarResoponseModel =>
                {
                    DepartureMonthDay = eTCalendarResoponseModel.DepartureDateTime.ToString("dd/MM",
                        Resources.Culture);
                    DepartureDateLong = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy");
                    if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalendar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.LongDate);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                    DepartureDate = eTCalendarResoponseModel.DepartureDateTime;
                    // For round trips, ReturnDateTime is read without any null or default check
                    // and becomes the new ReturnDate.
                    if (this.TripType.Equals(TripType.RoundTrip))
                    {
                        var returnDateTime = eTCalendarResoponseModel.ReturnDateTime;
                        ReturnMonthDay = eTCalendarResoponseModel.ReturnDateTime.ToString("dd/MM",
                            Resources.Culture);
                        ReturnMonthDayColor = Color.Black;
                        ReturnDateLong = eTCalendarResoponseModel.ReturnDateTime.ToString("ddd, dd MMM yyyy");
                        if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            ReturnDateLong = etCalendar.FormatDate(eTCalendarResoponseModel.ReturnDateTime, EthiopianCalendarFormat.LongDate);
                        }

                        ReturnDateLongColor = Color.Black;
                        ReturnDate = eTCalendarResoponseModel.ReturnDateTime;
                    }
                    else
                    {
                        ReturnMonthDay = todayDatePlusFive.ToString("dd/MM",
                            Resources.Culture);
                        ReturnDateLong = Resources.SelectReturn;
                        ReturnMonthDayColor = inactiveFontColor;
                        ReturnDateLongColor = inactiveFontColor;
                    }
                }, mode, minimumDate, departureDate, returnDate, maximumDate);
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Opens the departure airport picker as a modal page and applies the pick in its callback.
        /// IsBusy covers only the opening of the picker, so the callback runs after the Busy scope
        /// has ended. A null or empty airportType does nothing.
        /// </summary>
        async Task SelectDepartureAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
                return;

            using (var d = new Busy(this))
            {
                if (string.IsNullOrEmpty(airportType) == false)
                {
                    IAZDepartureAirport az = new AZAirport();
                    // The picker is told the current arrival and the previous departure, so it can
                    // take both into account.
                    az.SelectedArrivalAirport = ArrivalAirport; az.PrevDepartureAirport = DepartureAirport;
                    if (this.IsExchangeFlight == false)
                    {

                        AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(az,
                            async selectedAirport =>
                            {
                                // When the role is "Departure", a default airport exists and no
                                // arrival is set yet, the arrival list for the current departure
                                // is fetched and the default airport becomes the arrival if it
                                // appears there. This lookup uses DepartureAirport as it was
                                // before this pick, because the assignment comes after it.
                                if (airportType == "Departure" && string.IsNullOrEmpty(Shared.Settings.Current.DefaultAirport) == false)
                                {
                                    if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName))
                                    {
                                        var resporeActualAriports = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(
                                                 Priority.UserInitiated, this.DepartureAirport, "Bearer OAUTH-TOKEN");
                                        if (resporeActualAriports?.AirportList is object)
                                        {
                                            var sdAirport = resporeActualAriports.AirportList.Where(a => a.AirportCode?.ToLower()
                                             == Shared.Settings.Current.DefaultAirport.Substring((Shared.Settings.Current.DefaultAirport.IndexOf('(') + 1), 3)?.ToLower()).FirstOrDefault();

                                            if (sdAirport is object)
                                            {
                                                this.ArrivalAirport = resporeActualAriports.AirportList.Where(a => a.AirportCode.ToLower()
                                                 == Shared.Settings.Current.DefaultAirport.Substring((Shared.Settings.Current.DefaultAirport.IndexOf('(') + 1), 3).ToLower()).FirstOrDefault();
                                                if (this.ArrivalAirport is object)
                                                {
                                                    this.ArrivalAirportCode = this.ArrivalAirport?.AirportCode;
                                                    this.ArrivalAirportName = this.ArrivalAirport?.AirportShortName;
                                                    this.ArrivalAirportFullName = this.ArrivalAirport?.AirportName;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Outside exchange mode a null pick is applied as it is, leaving
                                // the departure fields null and IsOriginAndDestinationSelected
                                // false.
                                DepartureAirport = selectedAirport;
                                this.DepartureAirportCode = selectedAirport?.AirportCode;
                                DepartureAirportCodeColor = Color.Black;
                                this.DepartureAirportName = selectedAirport?.AirportShortName;
                                this.DepartureAirportFullName = selectedAirport?.AirportName;
                                DepartureAirportNameColor = Color.Black;
                                if (DepartureAirport is object && ArrivalAirport is object)
                                {
                                    this.IsOriginAndDestinationSelected = true;
                                }
                                else
                                {
                                    this.IsOriginAndDestinationSelected = false;
                                }

                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            },
                            airportType == "Arrival" ? this.DepartureAirport?.AirportCode : this.ArrivalAirport?.AirportCode,
                            airportType == "Arrival" ? this.DepartureAirport?.AirportName : this.ArrivalAirport?.AirportName);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                    }
                    else if (this.IsExchangeFlight)
                    {
                        // In exchange mode the current departure is handed to the picker, and the
                        // last two true flags switch the page into its exchange behaviour.
                        var selectedArrAirport = this.DepartureAirport;
                        AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(az,
                            async selectedAirport =>
                            {
                                // In exchange mode a null pick changes nothing but still closes
                                // the modal page.
                                if (selectedAirport is object)
                                {
                                    DepartureAirport = selectedAirport;
                                    this.DepartureAirportCode = selectedAirport?.AirportCode;
                                    DepartureAirportCodeColor = Color.Black;
                                    this.DepartureAirportName = selectedAirport?.AirportShortName;
                                    this.DepartureAirportFullName = selectedAirport?.AirportName;
                                    DepartureAirportNameColor = Color.Black;
                                    // A new code is written into selectedFullFlightDetails and
                                    // sets HasChange; picking the same code as
                                    // PrevDepartureAirport clears HasChange.
                                    if (PrevDepartureAirport != DepartureAirport.AirportCode)
                                    {
                                        this.selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                        HasChange = true;
                                    }
                                    else
                                        HasChange = false;

                                }
                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            },
                            this.ArrivalAirport?.AirportCode,
                            this.ArrivalAirport?.AirportShortName, true, true, selectedArrAirport);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                    }
                    // Runs once the push call returns, not after the pick. The global then points
                    // at the same object the exchange callback later edits.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
                }
            }

        }

        /// <summary>
        /// Applies a picked airport to the departure side when airportType is "Departure" (ignoring
        /// case), and to the arrival side for any other value. A null airport changes nothing at
        /// all.
        /// </summary>
        private void AssignAirportNameAndCode(Airport selectedAirport, string airportType)
        {
            if (selectedAirport is object)
            {
                if ("Departure".Equals(airportType, StringComparison.OrdinalIgnoreCase))
                {
                    DepartureAirport = selectedAirport;
                    this.DepartureAirportCode = selectedAirport?.AirportCode;
                    DepartureAirportCodeColor = Color.Black;
                    this.DepartureAirportName = selectedAirport?.AirportShortName;
                    this.DepartureAirportFullName = selectedAirport?.AirportName;
                    DepartureAirportNameColor = Color.Black;
                }
                else
                {
                    ArrivalAirport = selectedAirport;
                    this.ArrivalAirportCode = selectedAirport?.AirportCode;
                    ArrivalAirportCodeColor = Color.Black;
                    this.ArrivalAirportName = selectedAirport?.AirportShortName;
                    this.ArrivalAirportFullName = selectedAirport?.AirportName;
                    ArrivalAirportNameColor = Color.Black;
                }
                // Both airports must be present for the origin-and-destination flag to be true,
                // whichever side was just set.
                if (DepartureAirport is object && ArrivalAirport is object)
                {
                    this.IsOriginAndDestinationSelected = true;
                }
                else
                {
                    this.IsOriginAndDestinationSelected = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the departure picker for the arrival side. It has no default-airport lookup,
        /// and outside exchange mode a null pick clears the arrival fields.
        /// </summary>
        async Task SelectArrivalAirportButton_Clicked(string airportType)
        {

            if (IsBusy)
                return;

            using (var d = new Busy(this))
            {
                if (string.IsNullOrEmpty(airportType) == false)
                {
                    IAZArrivalAirport az = new AZAirport();
                    // The picker is told the current departure and the previous arrival airport.
                    az.SelectedDepartureAirport = DepartureAirport; az.PrevArrivalAirport = ArrivalAirport;

                    if (this.IsExchangeFlight == false)
                    {
                        AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(az,
                            async selectedAirport =>
                            {
                                ArrivalAirport = selectedAirport;
                                this.ArrivalAirportCode = selectedAirport?.AirportCode;
                                ArrivalAirportCodeColor = Color.Black;
                                this.ArrivalAirportName = selectedAirport?.AirportShortName;
                                this.ArrivalAirportFullName = selectedAirport?.AirportName;
                                ArrivalAirportNameColor = Color.Black;
                                if (DepartureAirport is object && ArrivalAirport is object)
                                {
                                    this.IsOriginAndDestinationSelected = true;
                                }
                                else
                                {
                                    this.IsOriginAndDestinationSelected = false;
                                }

                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            },
                            airportType == "Arrival" ? this.DepartureAirport?.AirportCode : this.ArrivalAirport?.AirportCode,
                            airportType == "Arrival" ? this.DepartureAirport?.AirportName : this.ArrivalAirport?.AirportName);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                    }
                    else if (this.IsExchangeFlight)
                    {
                        var selectedArrAirport = this.ArrivalAirport;
                        AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(az,
                            async selectedAirport =>
                            {
                                if (selectedAirport is object)
                                {
                                    ArrivalAirport = selectedAirport;
                                    this.ArrivalAirportCode = selectedAirport?.AirportCode;
                                    ArrivalAirportCodeColor = Color.Black;
                                    this.ArrivalAirportName = selectedAirport?.AirportShortName;
                                    this.ArrivalAirportFullName = selectedAirport?.AirportName;
                                    ArrivalAirportNameColor = Color.Black;
                                    // A new arrival code is written into selectedFullFlightDetails
                                    // and sets HasChange; picking the code in PrevArrivalAirport
                                    // clears HasChange.
                                    if (PrevArrivalAirport != ArrivalAirport.AirportCode)
                                    {
                                        this.selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                        HasChange = true;
                                    }
                                    else
                                        HasChange = false;

                                }
                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            },
                            this.DepartureAirport?.AirportCode,
                            this.DepartureAirport?.AirportShortName, true, true, selectedArrAirport);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                    }
                    // As on the departure side, the global object is replaced with the working
                    // copy as soon as the picker has been pushed.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
                }
            }

        }

        /// <summary>
        /// Each command is created once in the constructor; the private setters keep bindings
        /// pointed at those same instances.
        /// </summary>
        public ICommand AwardTicketCommandClicked { get; private set; }
        public ICommand ValidateBookingBasicInfoCommand { get; private set; }
        public ICommand UpgradeAwardCommandClicked { get; private set; }
        public ICommand OnDepartureAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnArrivalAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnInitializeViewModel { get; private set; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { get; private set; }

        public ICommand OnActiveAndInActiveTermsAndConditionsCommandOne { get; private set; }

        public ICommand OnActiveAndInActiveTermsAndConditionsCommandTwo { get; private set; }

        public ICommand OnActiveAndInActiveTermsAndConditionsCommandThree { get; private set; }

        public ICommand OnTermsAndConditionsCommand { get; private set; }

        public ICommand OnTermsAndConditionsCommandOne { get; private set; }

        public ICommand OnTermsAndConditionsCommandTwo { get; private set; }
        public ICommand OnTermsAndConditionsCommandThree { get; private set; }
        public ICommand OnSubmitCommandClicked { get; private set; }
        /// <summary>
        /// Fills MultiCities from the global segments; it must run after the global object holds
        /// them, which is no longer the case right after construction.
        /// </summary>
        public ICommand PrepareViewModelCommand { get; private set; }
        /// <summary>
        /// Takes the RequestAwardModelForSelf to delete as its command parameter; the matching item
        /// in MultiCities is found by Id.
        /// </summary>
        public ICommand OnDeleteMultiCitySegmentListItemCommand { get; private set; }
        /// <summary>
        /// Snapshots the form into the global flight details without submitting anything.
        /// </summary>
        public ICommand CacheBasicBookingInfoCommand { get; private set; }
        #endregion CommandImplementations
    }
}
