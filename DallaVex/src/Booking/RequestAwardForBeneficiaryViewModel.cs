/*
 * Collects an award request made for someone else and posts it through the request-award service.
 * The constructor seeds placeholders, default dates and services. OnInitializeViewModel then loads
 * the lookup lists and may resolve a promotional or default airport. Airport commands push modal
 * pickers whose callbacks write the chosen Airport and its text back, and the date methods open a
 * platform calendar that rewrites the date strings. Submit validates, calls CacheBasicBookingInfo
 * to publish a SelectedFullFlightDetails through BookingGlobalVariables, then posts one leg or the
 * main leg plus every MultiCities leg. IsBusy keeps submit, loading and the pickers from
 * overlapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking.Exchange;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Shared.Interfaces;
using DallaVex.Shared.Models;
using DallaVex.Booking.UI.Pages.User;

namespace DallaVex.Booking
{
    /// <summary>
    /// View model for the beneficiary award/upgrade request screen. It holds airport, date, trip,
    /// cabin and contact state, validates it through data annotations, and posts a single request
    /// built from either one flight leg or the multi-city list.
    /// </summary>
    public class RequestAwardForBeneficiaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Grey used for placeholder text, such as the "where from" airport and the unset return
        /// date. Every real selection switches the matching colour properties to Color.Black, so
        /// the colour shows whether a value was actually chosen.
        /// </summary>
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        private string _title;
        private string _countryCode;
        private string _phone;
        private string _email;
        private string day;
        private string month;
        private string year;
        private string _flightNumber;
        /// <summary>
        /// Name of the chosen passport file, sent as PassportCopy in the passenger details.
        /// ValidateBookingBasicInfo blocks submit while it is null.
        /// </summary>
        private string _choosenFileName;
        private bool _awardTicketORUpdate;
        /// <summary>
        /// Working copy of the flight details. CacheBasicBookingInfo replaces it with a new object,
        /// the exchange airport callbacks write the newly picked airport into it, and both airport
        /// picker methods publish it as the global SelectedFullFlightDetails.
        /// </summary>
        private SelectedFullFlightDetails selectedFullFlightDetails = new SelectedFullFlightDetails();
        private string requestOffice;
        private string _awardRequestRelationShip;
        private bool isPlatformiOS;
        private bool isPlatformAndroid;
        private bool isBeneficiaryFirstpage;
        private bool isBeneficiarySecondpage;
        private bool isBeneficiaryThreedpage;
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
        private PassportExtension fileExtention;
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
        private bool _awardTicket;
        private bool isUpgradeMiles;
        /// <summary>
        /// Created in the constructor. It is used only when
        /// Settings.Current.ShowDateTimeInEthiopianCalendar is on, to replace the Gregorian long
        /// date text after a date is picked.
        /// </summary>
        public EthiopianCalendarFormatter etCalendar;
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
        /// These readonly dates are taken once, with the time of day, when the instance is built,
        /// so an instance kept open past midnight still uses the earlier values. tommorowDate seeds
        /// the departure, todayDatePlusFive seeds the return, and todayDate is the lower bound of
        /// both pickers.
        /// </summary>
        public readonly DateTime tommorowDate = DateTime.Now.AddDays(1);
        public readonly DateTime todayDatePlusFive = DateTime.Now.AddDays(5);
        public readonly DateTime todayDate = DateTime.Now;
        public readonly DateTime nextYearDate = DateTime.Now.AddYears(1);
        private string promoCode;
        /// <summary>
        /// When set before OnInitializeViewModel runs, the loader searches the full airport list
        /// for this code, ignoring case, and fills the arrival from the match. A code with no match
        /// leaves the arrival placeholder in place.
        /// </summary>
        public string PromotionalArrivalAirportCode { get; set; }
        /// <summary>
        /// Each of these lookup lists starts as an empty list from the constructor and is replaced
        /// by PrepareRequestAwardViewModel. Bindings therefore have a list before loading finishes,
        /// and also when loading fails.
        /// </summary>
        public List<TitleList> AmaduesTitleList { get; set; }
        public List<AwardAirportOffice> AwardAirportOfficeList { get; set; }
        public List<Country> CountryList { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }
        public AwardAirportOffice RequestAwardOfficeObj { get; set; }
        public Country CountryObj { get; set; }
        public TitleList TitleObj { get; set; }

        /// <summary>
        /// Code strings of the airports in the booking being exchanged. The exchange picker
        /// callbacks compare each newly picked airport's code with these values to decide
        /// HasChange.
        /// </summary>
        public string PrevDepartureAirport { get; set; }
        public string PrevArrivalAirport { get; set; }
        /// <summary>
        /// Read only after construction, so it must be set before OnInitializeViewModel and the
        /// airport commands run. It switches both airport pickers to their exchange callbacks, and
        /// in the loader it stops the default airport from replacing the departure.
        /// </summary>
        public bool IsExchangeFlight { get; set; }
        public ExchangeInitializeResponse exchangeInitializeResponse { get; set; }

        /// <summary>
        /// Each exchange pick overwrites this flag, so it reflects only the most recent departure
        /// or arrival selection. A pick that matches the previous code sets it back to false.
        /// </summary>
        public bool HasChange { get; set; }

        public int FlightId { get; set; } = 2;
        public bool IsTermsAndConditionsChecked
        {
            get => isTermsAndConditionsChecked;
            set
            {
                isTermsAndConditionsChecked = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsChecked));
            }
        }
        public bool IsTermsAndConditionsCheckedOne
        {
            get => isTermsAndConditionsCheckedOne;
            set
            {
                isTermsAndConditionsCheckedOne = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsCheckedOne));
            }
        }
        public bool IsTermsAndConditionsCheckedTwo
        {
            get => isTermsAndConditionsCheckedTwo;
            set
            {
                isTermsAndConditionsCheckedTwo = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsCheckedTwo));
            }
        }

        public bool IsTermsAndConditionsCheckedThree
        {
            get => isTermsAndConditionsCheckedThree;
            set
            {
                isTermsAndConditionsCheckedThree = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsCheckedThree));
            }
        }
        /// <summary>
        /// With the constructor's defaults all four UnChecked flags are true, so submit stays
        /// blocked until each box has been tapped an odd number of times. A second tap on a box
        /// turns it back.
        /// </summary>
        public bool IsTermsAndConditionsUnChecked
        {
            get => isTermsAndConditionsUnChecked;
            set
            {
                isTermsAndConditionsUnChecked = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsUnChecked));
            }
        }
        public bool IsTermsAndConditionsUnCheckedOne
        {
            get => isTermsAndConditionsUnCheckedOne;
            set
            {
                isTermsAndConditionsUnCheckedOne = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedOne));
            }
        }
        public bool IsTermsAndConditionsUnCheckedTwo
        {
            get => isTermsAndConditionsUnCheckedTwo;
            set
            {
                isTermsAndConditionsUnCheckedTwo = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedTwo));
            }
        }
        public bool IsTermsAndConditionsUnCheckedThree
        {
            get => isTermsAndConditionsUnCheckedThree;
            set
            {
                isTermsAndConditionsUnCheckedThree = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsUnCheckedThree));
            }
        }
        #region Airport Picker

        /// <summary>
        /// Holds either a real code or the Resources.WhereFrom placeholder. The loader compares it
        /// with Settings.Current.DefaultAirportCode to decide whether the default departure may
        /// still be replaced. The multi-city submit compares it with the literal "Where From".
        /// </summary>
        public string DepartureAirportCode
        {
            get => departureAirportCode;
            set
            {
                departureAirportCode = value;
                SetPropertyChanged(nameof(DepartureAirportCode));
            }
        }
        /// <summary>
        /// After a picker selection this is the airport's AirportShortName. When seeded from the
        /// default setting, it is instead the text before " (" in that setting.
        /// </summary>
        public string DepartureAirportName
        {
            get => departureAirportName;
            set
            {
                departureAirportName = value;
                SetPropertyChanged(nameof(DepartureAirportName));
            }
        }
        /// <summary>
        /// Holds the airport's AirportName, the whole DefaultAirport setting text, or the
        /// placeholder, depending on how the departure was filled.
        /// </summary>
        public string DepartureAirportFullName
        {
            get => departureAirportFullName;
            set
            {
                departureAirportFullName = value;
                SetPropertyChanged(nameof(DepartureAirportFullName));
            }
        }

        public Color DepartureAirportCodeColor
        {
            get => departureAirportCodeColor;
            set
            {
                departureAirportCodeColor = value;
                SetPropertyChanged(nameof(DepartureAirportCodeColor));
            }
        }

        public Color DepartureAirportNameColor
        {
            get => departureAirportNameColor;
            set
            {
                departureAirportNameColor = value;
                SetPropertyChanged(nameof(DepartureAirportNameColor));
            }
        }
        /// <summary>
        /// Recomputed by the non-exchange picker callbacks and by AssignAirportNameAndCode. It is
        /// true only while both the DepartureAirport and ArrivalAirport objects are non-null,
        /// whatever the code text shows. The exchange callbacks do not update it.
        /// </summary>
        public bool IsOriginAndDestinationSelected
        {
            get => isOriginAndDestinationSelected;
            set
            {
                isOriginAndDestinationSelected = value;
                SetPropertyChanged(nameof(IsOriginAndDestinationSelected));
            }
        }
        /// <summary>
        /// Starts as Resources.WhereTo. The loader's promotional lookup, the default-airport match
        /// during a departure pick, or an arrival pick replaces it with a real code.
        /// </summary>
        public string ArrivalAirportCode
        {
            get => arrivalAirportCode;
            set
            {
                arrivalAirportCode = value;
                SetPropertyChanged(nameof(ArrivalAirportCode));
            }
        }

        public string ArrivalAirportName
        {
            get => arrivalAirportName;
            set
            {
                arrivalAirportName = value;
                SetPropertyChanged(nameof(ArrivalAirportName));
            }
        }
        public string ArrivalAirportFullName
        {
            get => arrivalAirportFullName;
            set
            {
                arrivalAirportFullName = value;
                SetPropertyChanged(nameof(ArrivalAirportFullName));
            }
        }
        public Color ArrivalAirportCodeColor
        {
            get => arrivalAirportCodeColor;
            set
            {
                arrivalAirportCodeColor = value;
                SetPropertyChanged(nameof(ArrivalAirportCodeColor));
            }
        }

        public Color ArrivalAirportNameColor
        {
            get => arrivalAirportNameColor;
            set
            {
                arrivalAirportNameColor = value;
                SetPropertyChanged(nameof(ArrivalAirportNameColor));
            }
        }
        /// <summary>
        /// The selected Airport object, which stays null until a pick or the default-airport
        /// setting fills it. ValidateBookingBasicInfo requires it, and CacheBasicBookingInfo copies
        /// it into the shared details.
        /// </summary>
        public Airport DepartureAirport
        {
            get => departureAirport;
            set => SetPropertyChanged(ref departureAirport, value);
        }

        /// <summary>
        /// Null until an arrival is picked, or until it is filled from the promotional code or from
        /// the default-airport match made during a departure pick.
        /// </summary>
        public Airport ArrivalAirport
        {
            get => arrivalAirport;
            set => SetPropertyChanged(ref arrivalAirport, value);
        }
        #endregion
        public bool AwardTicket
        {
            get => _awardTicket;
            set
            {
                _awardTicket = value;
                SetPropertyChanged(nameof(AwardTicket));
            }
        }
        public bool IsUpgradeMiles
        {
            get => isUpgradeMiles;
            set
            {
                isUpgradeMiles = value;
                SetPropertyChanged(nameof(IsUpgradeMiles));
            }
        }
        public bool IsRoundTrip
        {
            get => isRoundTrip;
            set
            {
                isRoundTrip = value;
                SetPropertyChanged(nameof(IsRoundTrip));
            }
        }
        /// <summary>
        /// Every assignment runs DepartureDateChange after the value is stored, including the
        /// constructor's default and each calendar callback. That method therefore already sees the
        /// new date in DepartureDate.
        /// </summary>
        public DateTime DepartureDate
        {
            get
            {
                return departureDate;
            }
            set
            {
                SetPropertyChanged(ref departureDate, value);
                DepartureDateChange(departureDate);
            }
        }
        /// <summary>
        /// Setting the return date has no side effects. For a one-way submit its value is not sent,
        /// because the cleared ReturnDateLong makes ArrivalDate null. CacheBasicBookingInfo still
        /// copies it.
        /// </summary>
        public DateTime ReturnDate
        {
            get
            {
                return returnDate;
            }
            set
            {
                SetPropertyChanged(ref returnDate, value);
            }
        }
        public DateTime DepartureMaximumDate
        {
            get => departureMaximumDate;
            set
            {
                departureMaximumDate = value;
                SetPropertyChanged(nameof(DepartureMaximumDate));
            }
        }
        /// <summary>
        /// Seeded with todayDate. The iOS and Android calendar methods use it as the lower bound
        /// for outbound exchanges and for exchange types other than inbound.
        /// </summary>
        public DateTime DepartureMinimumDate
        {
            get => departureMinimumDate;
            set
            {
                departureMinimumDate = value;
                SetPropertyChanged(nameof(DepartureMinimumDate));
            }
        }

        /// <summary>
        /// Gate read by DepartureDateChange. While false, date changes only recolour the text and
        /// do not rewrite it. Nothing in this class sets it, so the view decides when it becomes
        /// true.
        /// </summary>
        public bool IsViewModelInitialed { get; set; }
        public DateTime ReturnMaximumDate
        {
            get => returnMaximumDate;
            set
            {
                returnMaximumDate = value;
                SetPropertyChanged(nameof(ReturnMaximumDate));
            }
        }
        /// <summary>
        /// DepartureDateChange raises this to the chosen departure for round trips once the view is
        /// marked initialised.
        /// </summary>
        public DateTime ReturnMinimumDate
        {
            get => returnMinimumDate;
            set
            {
                returnMinimumDate = value;
                SetPropertyChanged(nameof(ReturnMinimumDate));
            }
        }
        /// <summary>
        /// Short "dd/MM" text. The formatting culture depends on the caller: the constructor and
        /// the iOS and Android calendar methods pass Resources.Culture, while DepartureDateChange
        /// and DepartureDateButton_Clicked use the current culture.
        /// </summary>
        public string DepartureMonthDay
        {
            get => departureMonthDay;
            set
            {
                departureMonthDay = value;
                SetPropertyChanged(nameof(DepartureMonthDay));
            }
        }
        /// <summary>
        /// Holds the long date text or the Resources.SelectDepart placeholder.
        /// ValidateBookingBasicInfo and the calendar methods compare it with that placeholder to
        /// tell whether a departure was chosen. Showing the placeholder means "no date", even
        /// though DepartureDate always holds a value.
        /// </summary>
        public string DepartureDateLong
        {
            get => departureDateLong;
            set
            {
                SetPropertyChanged(ref departureDateLong, value);
            }
        }
        public Color DepartureMonthDayColor
        {
            get => departureMonthDayColor;
            set
            {
                departureMonthDayColor = value;
                SetPropertyChanged(nameof(DepartureMonthDayColor));
            }
        }

        public Color DepartureDateLongColor
        {
            get => departureDateLongColor;
            set
            {
                departureDateLongColor = value;
                SetPropertyChanged(nameof(DepartureDateLongColor));
            }
        }

        public string ReturnMonthDay
        {
            get => returnMonthDay;
            set
            {
                returnMonthDay = value;
                SetPropertyChanged(nameof(ReturnMonthDay));
            }
        }
        /// <summary>
        /// Holds the long return text, the Resources.SelectReturn placeholder, or null after a
        /// one-way submit. Round-trip validation and the calendar preselection both compare it with
        /// the placeholder.
        /// </summary>
        public string ReturnDateLong
        {
            get => returnDateLong;
            set
            {
                returnDateLong = value;
                SetPropertyChanged(nameof(ReturnDateLong));
            }
        }
        public Color ReturnMonthDayColor
        {
            get => returnMonthDayColor;
            set
            {
                returnMonthDayColor = value;
                SetPropertyChanged(nameof(ReturnMonthDayColor));
            }
        }

        public Color ReturnDateLongColor
        {
            get => returnDateLongColor;
            set
            {
                returnDateLongColor = value;
                SetPropertyChanged(nameof(ReturnDateLongColor));
            }
        }
        /// <summary>
        /// Copied into SelectedFullFlightDetails by CacheBasicBookingInfo. The request built on
        /// submit does not carry it.
        /// </summary>
        public bool AwardBooking
        {
            get => awardBooking;
            set => SetPropertyChanged(ref awardBooking, value);
        }
        /// <summary>
        /// Chooses the payload shape on submit: OneWay and RoundTrip send one leg, and any other
        /// value takes the multi-city path. It also decides whether a return date is required and
        /// whether the Android picker asks for a date range.
        /// </summary>
        public TripType TripType
        {
            get => tripType;
            set => SetPropertyChanged(ref tripType, value);
        }
        public ICommand AwardTicketCommandClicked { get; private set; }
        public ICommand ValidateBookingBasicInfoCommand { private set; get; }
        public ICommand UpgradeAwardCommandClicked { get; private set; }
        public ICommand OnDepartureAirportPickerButtonClickedCommand { private set; get; }
        public ICommand OnArrivalAirportPickerButtonClickedCommand { private set; get; }
        public ICommand OnInitializeViewModel { private set; get; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { private set; get; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommandOne { private set; get; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommandTwo { private set; get; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommandThree { private set; get; }
        /// <summary>
        /// OnTermsAndConditionsCommand opens the full terms page. OnTermsAndConditionsCommandOne
        /// passes its string parameter to TermsAndConditionsOne_Tapped, which picks one of three
        /// alerts.
        /// </summary>
        public ICommand OnTermsAndConditionsCommand { private set; get; }
        public ICommand OnTermsAndConditionsCommandOne { private set; get; }
        public ICommand OnTermsAndConditionsCommandTwo { private set; get; }
        public ICommand OnTermsAndConditionsCommandThree { private set; get; }
        public ICommand OnSubmitCommandClicked { get; private set; }
        public ICommand OnFirstPageCommandClicked { get; private set; }
        public ICommand OnSecondPageCommandClicked { get; private set; }
        public ICommand PrepareViewModelCommand { private set; get; }
        public ICommand OnDeleteMultiCitySegmentListItemCommand { private set; get; }
        public ICommand CacheBasicBookingInfoCommand { get; private set; }
        /// <summary>
        /// The setter validates each new value, so an error shows as soon as the field changes.
        /// [Required] rejects null, empty and whitespace-only strings.
        /// </summary>
        [Display(Name = "Title_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TitleIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string AwardRequestTitle
        {
            get => _title;
            set
            {
                _title = value;
                SetPropertyChanged(nameof(AwardRequestTitle));
                ValidateProperty(value, nameof(AwardRequestTitle));
            }
        }
        /// <summary>
        /// Sent as Relationship in the passenger details of the request. Like the title, it is
        /// validated on every set and again on submit.
        /// </summary>
        [Display(Name = "Relationship", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "RelationshipIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string AwardRequestRelationShip
        {
            get => _awardRequestRelationShip;
            set
            {
                _awardRequestRelationShip = value;
                SetPropertyChanged(nameof(AwardRequestRelationShip));
                ValidateProperty(value, nameof(AwardRequestRelationShip));
            }
        }
        public bool IsPlatformiOS
        {
            get => isPlatformiOS;
            set { SetPropertyChanged(ref isPlatformiOS, value); }
        }
        public bool IsPlatformAndroid
        {
            get => isPlatformAndroid;
            set { SetPropertyChanged(ref isPlatformAndroid, value); }
        }
        /// <summary>
        /// Section flags for the form. The constructor shows the first section, and the two page
        /// commands each move forward one section. No command here returns to an earlier section.
        /// </summary>
        public bool BeneficiaryFirstPage
        {
            get => isBeneficiaryFirstpage;
            set { SetPropertyChanged(ref isBeneficiaryFirstpage, value); }
        }
        public bool BeneficiarySecondPage
        {
            get => isBeneficiarySecondpage;
            set { SetPropertyChanged(ref isBeneficiarySecondpage, value); }
        }
        public bool BeneficiaryThreedPage
        {
            get => isBeneficiaryThreedpage;
            set { SetPropertyChanged(ref isBeneficiaryThreedpage, value); }
        }
        /// <summary>
        /// Sent unchanged as the request's BookingClass. CacheBasicBookingInfo maps it to a
        /// CabinClassResponse value for the shared details.
        /// </summary>
        public BookingClass Bookingclass
        {
            get => bookingClass;
            set => SetPropertyChanged(ref bookingClass, value);
        }
        /// <summary>
        /// Cast to DallaVex.Shared.PassengerType when the request is built. The constructor starts
        /// it at Adult.
        /// </summary>
        public PassengerType PassengersTypes
        {
            get => passengersType;
            set => SetPropertyChanged(ref passengersType, value);
        }
        #region Contact Email, Phone Number and Code
        /// <summary>
        /// Trimmed during submit before it is validated. The setter runs [Required] and the custom
        /// [Email] check on every change.
        /// </summary>
        [Display(Name = "PassengersEmail", ResourceType = typeof(Resources))]
        [DataType(DataType.EmailAddress)]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Email]
        public string ContactEmail
        {
            get => _email;
            set
            {
                _email = value;
                SetPropertyChanged(nameof(ContactEmail));
                ValidateProperty(value, nameof(ContactEmail));
            }
        }
        #endregion
        #region Flight Number
        /// <summary>
        /// StringLength allows 3 to 6 characters, and null passes that rule but fails [Required].
        /// For example, "AB1" passes, while "A1" or a seven-character value fails.
        /// </summary>
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FlightNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 3, ErrorMessageResourceName = "StringLengthMustBeBetween3And6", ErrorMessageResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get => _flightNumber;
            set
            {
                _flightNumber = value;
                SetPropertyChanged(nameof(FlightNumber));
                ValidateProperty(value, nameof(FlightNumber));
            }
        }
        #endregion
        #region Passport File Picker
        /// <summary>
        /// Validated only when it is set. Submit does not check it again.
        /// </summary>
        [Display(Name = "ChooseFile", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "Choose", ErrorMessageResourceType = typeof(Resources))]
        public PassportExtension FileExtention
        {
            get => fileExtention;
            set
            {
                SetPropertyChanged(ref fileExtention, value);
                ValidateProperty(value, nameof(FileExtention));
            }
        }
        /// <summary>
        /// [Required] applies only when the setter runs. On submit, only null is checked, by
        /// ValidateBookingBasicInfo.
        /// </summary>
        [Display(Name = "NoFileChoosen", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "NoFileChoosen", ErrorMessageResourceType = typeof(Resources))]
        public string ChoosenFileName
        {
            get => _choosenFileName;
            set
            {
                SetPropertyChanged(ref _choosenFileName, value);
                ValidateProperty(value, nameof(ChoosenFileName));
            }
        }
        #endregion
        #region AwardTicket Or Update
        /// <summary>
        /// A non-nullable bool always satisfies [Required]. Its value, set to true by the
        /// constructor, is sent as IsAwardTicket.
        /// </summary>
        [Display(Name = "RequestAward", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "RequestAward", ErrorMessageResourceType = typeof(Resources))]
        public bool AwardTicketORUpdate
        {
            get => _awardTicketORUpdate;
            set => SetPropertyChanged(ref _awardTicketORUpdate, value);
        }
        #endregion
        #region Request Office

        /// <summary>
        /// Sent as the request's AirportOfficeName. The choices come from AwardAirportOfficeList.
        /// </summary>
        [Display(Name = "AirportOffice", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "AirportOffice", ErrorMessageResourceType = typeof(Resources))]
        public string RequestOffice
        {
            get => requestOffice;
            set
            {
                requestOffice = value;
                SetPropertyChanged(nameof(RequestOffice));
                ValidateProperty(value, nameof(RequestOffice));
            }
        }
        #endregion

        /// <summary>
        /// Unlike the other validated setters, this one validates before it raises PropertyChanged.
        /// The value must be 3 to 15 characters long and pass the custom [PhoneNumber] check.
        /// </summary>
        [Display(Name = "PhoneNumber_Star", ResourceType = typeof(Resources))]
        [StringLength(15, MinimumLength = 3, ErrorMessageResourceName = "PleaseProvideAValidPhoneNumber", ErrorMessageResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [PhoneNumber]
        public string RequestAwardPhoneNumber
        {
            get => _phone;
            set
            {
                _phone = value;
                ValidateProperty(value, nameof(RequestAwardPhoneNumber));
                SetPropertyChanged(nameof(RequestAwardPhoneNumber));
            }
        }

        /// <summary>
        /// Sent as PhoneCode next to the phone number. The choices come from CountryCodeList.
        /// </summary>
        [Display(Name = "CountryCode_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PhoneCountryCodeIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string RequestAwardCountryCode
        {
            get => _countryCode;
            set
            {
                SetPropertyChanged(ref _countryCode, value);
                ValidateProperty(value, nameof(RequestAwardCountryCode));
            }
        }
        #region RequestAwardFirstPageList

        List<RequestAwardModels> requestAwardlists = new List<RequestAwardModels>();
        public List<RequestAwardModels> RequestAwardList
        {
            get => requestAwardlists;
            set
            {
                requestAwardlists = value;
                SetPropertyChanged(nameof(RequestAwardList));
            }
        }
        #endregion

        /// <summary>
        /// Built in the constructor around a RequestAwardApiService. Submit posts the finished
        /// request through GetAllRequestAwardAsync.
        /// </summary>
        IRequestAwardService requestAwards;
        private readonly IAmaduesTitleService titleService;
        private readonly ICountryPhoneCodeService countryPhoneCodeService;
        private readonly IRequestAwardOfficeService requestAwardService;
        private readonly ICountryService countryService;
        bool canAddDestination = true;
        public bool CanAddDestination
        {
            get => canAddDestination;
            set
            {
                canAddDestination = value;
                SetPropertyChanged(nameof(CanAddDestination));
            }
        }
        bool canContinue;
        public bool CanContinue
        {
            get => canContinue;
            set
            {
                canContinue = value;
                SetPropertyChanged(nameof(CanContinue));
            }
        }
        bool multiCityEnabled;
        public bool MultiCityEnabled
        {
            get => multiCityEnabled;
            set
            {
                multiCityEnabled = value;
                SetPropertyChanged(nameof(MultiCityEnabled));
            }
        }
        /// <summary>
        /// Sent together with the passport file name as IsPDF in the passenger details.
        /// </summary>
        bool isPDF;
        public bool IsPDF
        {
            get => isPDF;
            set
            {
                isPDF = value;
                SetPropertyChanged(nameof(IsPDF));
            }
        }

        /// <summary>
        /// The delete handler sets this to false once the multi-city list is empty.
        /// </summary>
        bool addNewFlightInfo;
        public bool AddNewFlightInfo
        {
            get => addNewFlightInfo;
            set
            {
                addNewFlightInfo = value;
                SetPropertyChanged(nameof(AddNewFlightInfo));
            }
        }


        /// <summary>
        /// Lower bound for the next multi-city leg's date. The delete handler moves it back when
        /// the last leg or the only leg is removed.
        /// </summary>
        public DateTime MinimumDepartureDate { get; set; }
        public RequestAwardForBeneficiaryViewModel()
        {
            // Services are created here rather than passed in. Several API clients receive null as
            // their argument, and the others receive Keys.MicroServiceUrl.
            var rr = new RequestAwardApiService(null);

            requestAwards = new RequestAwardService(rr);

            var api = new ApiService(Keys.MicroServiceUrl);
            _iAirportService = new AirportService(api);
            // Replacing the global details with a new object drops whatever an earlier screen
            // stored there.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
            // Both airport commands take the airport type string from the view's command
            // parameter. An empty parameter ends the handler without showing a picker.
            OnDepartureAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => await SelectDepartureAirportButton_Clicked(airportType));
            OnArrivalAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => await SelectArrivalAirportButton_Clicked(airportType));
            // IsExchangeFlight is still false at this point, because the property cannot be set
            // before the constructor runs. The default-airport branch is therefore chosen on the
            // setting alone.
            if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport) && !IsExchangeFlight)
            {
                // DefaultAirport is expected in the form "Name (ABC)". The code is the three
                // characters after '(' and the name is everything before the space that precedes
                // '('. For "Addis Ababa (ADD)", the code is "ADD" and the name is "Addis Ababa". A
                // value with no '(' makes IndexOf return -1, so Substring starts at 0 and returns
                // the first three characters.
                DepartureAirportCode = Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3);
                // When '(' sits at index 0, the length becomes -1 and Substring throws. The
                // constructor does not catch this.
                DepartureAirportName = Settings.Current.DefaultAirport.Substring(0, Settings.Current.DefaultAirport.IndexOf('(') - 1);
                DepartureAirportFullName = Settings.Current.DefaultAirport;
                DepartureAirport = new Airport { AirportCode = DepartureAirportCode, AirportName = DepartureAirportName, CountryCode = Settings.Current.DefaultAirportCountryCode };
                DepartureAirportCodeColor = Color.Black;
                DepartureAirportNameColor = Color.Black;
            }
            else
            {
                DepartureAirportCode = Resources.WhereFrom;
                DepartureAirportName = Resources.WhereFrom;
                DepartureAirportFullName = Resources.WhereFrom;
                DepartureAirportCodeColor = inactiveFontColor;
                DepartureAirportNameColor = inactiveFontColor;
            }
            // The arrival always starts as the placeholder. PrepareRequestAwardViewModel may later
            // fill it from PromotionalArrivalAirportCode.
            ArrivalAirportCode = Resources.WhereTo;
            ArrivalAirportName = Resources.WhereTo;
            ArrivalAirportFullName = Resources.WhereTo;
            // On a fresh instance both strings are still null, so the else branch runs. That
            // branch seeds the placeholder departure text and tomorrow's date.
            if (!string.IsNullOrEmpty(DepartureMonthDay) && !string.IsNullOrEmpty(DepartureDateLong))
            {
                DepartureDateLongColor = Color.Black;
                DepartureMonthDayColor = Color.Black;
            }
            else
            {
                DepartureMonthDay = tommorowDate.ToString("dd/MM", Resources.Culture);
                DepartureDateLong = Resources.SelectDepart;
                // Setting DepartureDate also runs DepartureDateChange. At this point the display
                // strings are already filled, so that call only turns the colours black. Because
                // IsViewModelInitialed is false, the placeholder text is kept.
                DepartureDate = tommorowDate;
            }
            // The return starts five days out but shows the Resources.SelectReturn placeholder, so
            // validation still treats it as unchosen for round trips.
            ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
            ReturnDate = todayDatePlusFive;
            ReturnDateLong = Resources.SelectReturn;
            // TripType is set to RoundTrip here but to OneWay a few lines below. The later OneWay
            // assignment is the value the screen starts with.
            TripType = TripType.RoundTrip;
            AwardBooking = false;
            IsRoundTrip = false;
            DepartureMinimumDate = todayDate;
            // Departure may be picked up to 329 days ahead and return up to 330. This keeps room
            // for a return one day after the latest departure.
            DepartureMaximumDate = DateTime.Now.AddDays(329);
            ReturnMinimumDate = todayDate;
            ReturnMaximumDate = DateTime.Now.AddDays(330);
            // Multi-city legs are kept here. The multi-city submit and the delete handler both
            // expect this collection to exist.
            MultiCities = new ObservableCollection<Destination>();
            PrepareViewModelCommand = new Command(() => PrepareViewModel());
            // The command passes the tapped Destination to the delete handler, which asks for
            // confirmation before removing it.
            OnDeleteMultiCitySegmentListItemCommand = new Command<Destination>((Destination segment) => OnDeleteMultiCityListItem_Tabbed(segment));
            etCalendar = new EthiopianCalendarFormatter();
            // Economy is the default cabin, which CacheBasicBookingInfo maps to
            // CabinClassResponse.ECONOMY.
            Bookingclass = BookingClass.Economy;
            // Both award flags start true, so the request defaults to an award ticket rather than
            // an upgrade.
            AwardTicketORUpdate = true;
            AwardTicket = true;
            // Lets the view publish the current selection globally without submitting. Submit
            // calls the same method before it builds the payload.
            CacheBasicBookingInfoCommand = new Command(() => CacheBasicBookingInfo());
            OnSubmitCommandClicked = new Command(async () => await OnRequestAwardSubmitCommand());
            // The form shows one of its three sections at a time; Next moves to the following one.
            BeneficiaryFirstPage = true;
            OnFirstPageCommandClicked = new Command(() => { BeneficiaryFirstPage = false; BeneficiarySecondPage = true; });
            OnSecondPageCommandClicked = new Command(() => { BeneficiarySecondPage = false; BeneficiaryThreedPage = true; });


            PassengersTypes = PassengerType.Adult;
            TripType = TripType.OneWay;

            // Lookup services used only by PrepareRequestAwardViewModel. Each wraps an API client
            // created here.
            titleService = new AmaduesTitleService(new ApiAmaduesTitleService(null));
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(null));
            requestAwardService = new RequestAwardOfficeService(new ApiRequestAwardOfficeService(null));
            countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
            ValidateBookingBasicInfoCommand = new Command(() => ValidateBookingBasicInfo());
            AmaduesTitleList = new List<TitleList>();
            CountryCodeList = new List<CountryPhoneCode>();
            AwardAirportOfficeList = new List<AwardAirportOffice>();
            CountryList = new List<Country>();
            AwardTicketCommandClicked = new Command(() => OnAwardTicketCommand());
            UpgradeAwardCommandClicked = new Command(() => OnUpgradeAwarCommand());
            // The view invokes this command to load the lookup lists. The constructor does not
            // start it.
            OnInitializeViewModel = new Command(async () => await PrepareRequestAwardViewModel());
            OnActiveAndInActiveTermsAndConditionsCommand = new Command(() => OnActiveAndInActiveTermsAndConditions_Tapped());
            OnActiveAndInActiveTermsAndConditionsCommandOne = new Command(() => OnActiveAndInActiveTermsAndConditionsOne_Tapped());
            OnActiveAndInActiveTermsAndConditionsCommandTwo = new Command(() => OnActiveAndInActiveTermsAndConditionsTwo_Tapped());
            OnActiveAndInActiveTermsAndConditionsCommandThree = new Command(() => OnActiveAndInActiveTermsAndConditionsThree_Tapped());
            OnTermsAndConditionsCommand = new Command(async () => await TermsAndConditions_Tapped());
            OnTermsAndConditionsCommandOne = new Command<string>(TermsAndConditionsOne_Tapped);
            // Each terms box is stored as a Checked/UnChecked pair that must always be opposites.
            // The tap handlers flip both together, and submit tests only the UnChecked halves.
            IsTermsAndConditionsChecked = false;
            IsTermsAndConditionsUnChecked = true;
            IsTermsAndConditionsCheckedOne = false;
            IsTermsAndConditionsUnCheckedOne = true;
            IsTermsAndConditionsCheckedTwo = false;
            IsTermsAndConditionsUnCheckedTwo = true;
            IsTermsAndConditionsCheckedThree = false;
            IsTermsAndConditionsUnCheckedThree = true;
        }
        /// <summary>
        /// Removes a multi-city leg after the user confirms. It also moves MinimumDepartureDate
        /// back, so later legs are not held to a removed leg's date.
        /// </summary>
        private async Task OnDeleteMultiCityListItem_Tabbed(Destination deletedSegment)
        {
            // A new RequestAwardForBeneficiary instance is created on each call, and
            // MulticityStackMinusTapped is invoked on that instance.
            RequestAwardForBeneficiary requestAwardSelf = new RequestAwardForBeneficiary();
            if (deletedSegment != null)
            {
                bool confirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure,
                    Resources.AreYouSureYouWantToDeleteThisFlight, Resources.Yes, Resources.No);
                if (!confirmed)
                {
                    return;
                }

                // This test runs before the removal, so it only catches a list that was already
                // empty.
                if (MultiCities.Count == 0)
                {
                    AddNewFlightInfo = false;
                }

                if (MultiCities.Count > 1)
                {
                    // The index passed is Count − 1, taken before removal. With three legs,
                    // MulticityStackMinusTapped receives 2.
                    int index = MultiCities.Count - 1;
                    requestAwardSelf.MulticityStackMinusTapped(index);
                }

                foreach (var item in MultiCities)
                {
                    // Legs are matched by Id. Null entries are skipped by the null-conditional
                    // test.
                    if (item?.Id == deletedSegment.Id)
                    {
                        // Removing the last of several legs resets the floor to the date of the
                        // leg before it. Removing the only leg resets it to now in UTC. Removing a
                        // middle leg leaves the floor unchanged.
                        if (MultiCities.Count > 1 && item == MultiCities.LastOrDefault())
                            MinimumDepartureDate = MultiCities[MultiCities.Count - 2].DepartureDateTime;
                        else if (MultiCities.Count == 1)
                            MinimumDepartureDate = DateTime.UtcNow;

                        // Modifying the collection inside the foreach is safe only because of the
                        // break right after it. Without the break, the enumerator would throw on
                        // its next step.
                        MultiCities.Remove(item);
                        break;
                    }
                }
            }

            // Every remaining leg is marked removable. Once the list is empty, the add-flight
            // section is hidden.
            if (MultiCities.Count >= 1)
            {
                foreach (var item in MultiCities)
                {
                    // A single remaining leg is still marked removable, so the user can delete it
                    // and empty the list.
                    item.CanRemove = true;
                }
            }
            else if (MultiCities.Count == 0)
            {
                AddNewFlightInfo = false;

            }
        }

        /// <summary>
        /// Rebuilt on each multi-city submit from the main leg and every MultiCities leg, then sent
        /// as FlightDetial.
        /// </summary>
        List<AwardRequestFlightDetial> awardRequestFlightDetials = new List<AwardRequestFlightDetial>();
        public List<AwardRequestFlightDetial> AwardRequestFlightDetials
        {
            get => awardRequestFlightDetials;
            set
            {
                awardRequestFlightDetials = value;
                SetPropertyChanged(nameof(AwardRequestFlightDetials));
            }
        }


        ObservableCollection<Destination> multiCities;
        public ObservableCollection<Destination> MultiCities
        {
            get => multiCities;
            set
            {
                multiCities = value;
                SetPropertyChanged(nameof(MultiCities));
            }
        }

        void PrepareViewModel()
        {

        }
        /// <summary>
        /// Copies the current selection into a fresh SelectedFullFlightDetails and publishes it
        /// globally. This replaces any earlier copy, so only the exchange fields below are carried
        /// over.
        /// </summary>
        public void CacheBasicBookingInfo()
        {
            // The previous object in the field is dropped, including any airport an exchange
            // picker callback wrote into it. The current DepartureAirport and ArrivalAirport are
            // copied in again below.
            selectedFullFlightDetails = new SelectedFullFlightDetails();
            // Exchange context is carried across only when the existing global copy is marked as
            // an exchange. The dates and price it holds drive the limits in the calendar pickers.
            if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.IsExchangeFlight == true)
            {
                selectedFullFlightDetails.IsExchangeFlight = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight;
                selectedFullFlightDetails.ExchangeType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ExchangeType;
                selectedFullFlightDetails.OriginalHiddenDate4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange;
                selectedFullFlightDetails.OriginalTripType4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalTripType4Xchange;
                selectedFullFlightDetails.OrginalTotalPricePayedBefore = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPricePayedBefore;
            }
            // For single-leg trips the airports go directly on the details object. For multi-city
            // they stay unset there, and the main leg with its flight number is added to
            // MultiCitySegments.
            if (TripType != Shared.TripType.MultiCity)
            {
                selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
            }
            else
            {
                // For multi-city, only the main leg is added to the segment list. The legs in
                // MultiCities are sent separately during submit.
                selectedFullFlightDetails.MultiCitySegments.Add(new MultiCitySegment
                {
                    DepartureAirport = DepartureAirport,
                    ArrivalAirport = ArrivalAirport,
                    DepartureDate = DepartureDate,
                    FlightNumber = FlightNumber

                });
            }
            // Dates, the award flag and the trip type are copied for every trip type, so a one-way
            // selection still carries the default return date.
            selectedFullFlightDetails.DepartureDate = DepartureDate;
            selectedFullFlightDetails.ReturnDate = ReturnDate;
            selectedFullFlightDetails.AwardBooking = AwardBooking;
            selectedFullFlightDetails.TripType = TripType;
            // Any BookingClass other than Economy or Business maps to FIRST.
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
            // From here on, other code reading BookingGlobalVariables sees this new object. The
            // field and the global now refer to the same instance.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
        }

        /// <summary>
        /// Submits the request. The order of checks is: busy guard, network, annotation validation,
        /// basic-info validation, terms, then building and posting the payload. Any failure stops
        /// before the network call.
        /// </summary>
        private async Task OnRequestAwardSubmitCommand()
        {
            // A tap while a submit, a load or a picker is running returns at once, because all of
            // them share IsBusy.
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(this))
            {
                // The offline check sits inside the Busy scope, so IsBusy is released on this
                // early return as well.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                try
                {
                    // Each trip branch replaces this with a new request before posting. This first
                    // instance is never sent.
                    SelroRiaAwardRequest laterRequestAward = new SelroRiaAwardRequest();
                    // Email and flight number are trimmed before validation. This way trailing
                    // spaces do not fail [Email] or the 3–6 length rule, and they are not sent.
                    ContactEmail = ContactEmail?.Trim();
                    FlightNumber = FlightNumber?.Trim();
                    // Every field is validated again here, because the setters validate only
                    // fields that were actually set. This way, fields the user never touched are
                    // checked too.
                    ValidateProperty(AwardRequestTitle, nameof(AwardRequestTitle));
                    ValidateProperty(ContactEmail, nameof(ContactEmail));
                    ValidateProperty(RequestAwardCountryCode, nameof(RequestAwardCountryCode));
                    ValidateProperty(RequestAwardPhoneNumber, nameof(RequestAwardPhoneNumber));
                    ValidateProperty(AwardTicketORUpdate, nameof(AwardTicketORUpdate));
                    ValidateProperty(DepartureAirportCode, nameof(DepartureAirportCode));
                    ValidateProperty(ArrivalAirportCode, nameof(ArrivalAirportCode));
                    ValidateProperty(FlightNumber, nameof(FlightNumber));
                    ValidateProperty(PassengersTypes, nameof(PassengersTypes));
                    ValidateProperty(RequestOffice, nameof(RequestOffice));
                    ValidateProperty(AwardRequestRelationShip, nameof(AwardRequestRelationShip));
                    // When annotation errors exist, the screen scrolls to the first invalid field
                    // and stops. Toast-based checks run only after this passes.
                    if (HasErrors)
                    {
                        // GetFirstInvalidPropertyName supplies the name of the first failing
                        // property, and the view scrolls to that control.
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    // ValidateBookingBasicInfo shows its own warning toast, so this path returns
                    // without another message.
                    if (!ValidateBookingBasicInfo())
                    {
                        return;
                    }
                    // Submission needs all four terms boxes accepted. A single UnChecked flag is
                    // enough to block it.
                    if (IsTermsAndConditionsUnChecked || IsTermsAndConditionsUnCheckedOne || IsTermsAndConditionsUnCheckedTwo || IsTermsAndConditionsUnCheckedThree)
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseAgreeTheTermsAndConditions);
                        return;
                    }
                    // The global booking details are refreshed before the payload is built. This
                    // happens even when the post later fails.
                    CacheBasicBookingInfo();
                    // OneWay and RoundTrip share one single-leg payload. The only difference
                    // between them is whether ArrivalDate carries the return date.
                    if (TripType.Equals(Shared.TripType.OneWay) || TripType.Equals(Shared.TripType.RoundTrip))
                    {
                        if (TripType.Equals(Shared.TripType.OneWay))
                        {
                            // For one-way trips the return text is cleared, so the leg's
                            // ArrivalDate is sent as null instead of the "select return"
                            // placeholder.
                            ReturnDateLong = null;
                        }
                        // IsAwardRequestForSelf is false, and the passenger details come from this
                        // form. FFPNumber is taken from Settings.Current.FlyerID.
                        laterRequestAward = new SelroRiaAwardRequest
                        {
                            FFPNumber = Settings.Current.FlyerID,
                            BookingClass = Bookingclass,
                            IsAwardRequestForSelf = false,
                            PassengerType = (DallaVex.Shared.PassengerType)PassengersTypes,
                            TripType = TripType,
                            IsAwardTicket = AwardTicketORUpdate,
                            AirportOfficeName = RequestOffice,
                            FlightDetial = new List<AwardRequestFlightDetial> {
                        new AwardRequestFlightDetial
                        {
                            DepartureAirportCode = DepartureAirportCode,
                            ArrivalAirportCode = ArrivalAirportCode,
                            FlightNo = FlightNumber,
                            ArrivalDate = ReturnDateLong == null ? null : ReturnDate.ToString("ddd, dd MMM yyyy"),
                            DepartureDate = DepartureDate.ToString("ddd, dd MMM yyyy"),

                        }},
                            PassengerDetial = new AwardRequestPassengerDetial
                            {
                                Title = AwardRequestTitle,
                                Email = ContactEmail,
                                PhoneCode = RequestAwardCountryCode,
                                PhoneNumber = RequestAwardPhoneNumber,
                                Relationship = AwardRequestRelationShip,
                                PassportCopy = ChoosenFileName,
                                IsPDF = IsPDF

                            }
                        };
                    }
                    else
                    {
                        // The multi-city path needs at least one extra leg besides the main one.
                        if (MultiCities.Count == 0)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.AddAnotherFlight);
                            return;
                        }
                        // A new list is built on each attempt, so legs from an earlier failed
                        // attempt are not carried over.
                        AwardRequestFlightDetials = new List<AwardRequestFlightDetial>();
                        // The literal text "Where To" / "Where From" is compared against the
                        // placeholder. That matches only when the localized resource text is that
                        // exact English wording.
                        if (!string.IsNullOrEmpty(ArrivalAirportCode) && !string.IsNullOrEmpty(DepartureAirportCode) && !ArrivalAirportCode.Equals("Where To", StringComparison.OrdinalIgnoreCase) && !DepartureAirportCode.Equals("Where From", StringComparison.OrdinalIgnoreCase))
                        {
                            // In multi-city mode the main leg carries no ArrivalDate, only its
                            // departure date.
                            AwardRequestFlightDetial requestAwardFlightDetail = new AwardRequestFlightDetial
                            {
                                ArrivalAirportCode = ArrivalAirportCode,
                                DepartureAirportCode = DepartureAirportCode,
                                FlightNo = FlightNumber,
                                DepartureDate = DepartureDate.ToString("ddd, dd MMM yyyy")
                            };
                            AwardRequestFlightDetials.Add(requestAwardFlightDetail);
                        }
                        else if (string.IsNullOrEmpty(ArrivalAirportCode) || ArrivalAirportCode.Equals("Where To", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(DepartureAirportCode) || DepartureAirportCode.Equals("Where From", StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.DepartureAirportIsRequired);
                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.ArrivalAirportIsRequired);
                            }
                            return;
                        }
                        // Each leg's airports are dereferenced without a null check. A leg lacking
                        // either Airport throws, the outer catch logs it, and nothing is posted.
                        if (MultiCities != null && MultiCities.Count > 0)
                        {
                            foreach (var item in MultiCities)
                            {
                                AwardRequestFlightDetial requestAwardFlightDetail = new AwardRequestFlightDetial
                                {
                                    ArrivalAirportCode = item.ArrivalAirport.AirportCode,
                                    DepartureAirportCode = item.DepartureAirport.AirportCode,
                                    FlightNo = item.FlightNumber,
                                    DepartureDate = item.DepartureDateTime.ToString("ddd, dd MMM yyyy")
                                };
                                AwardRequestFlightDetials.Add(requestAwardFlightDetail);
                            }
                        }
                        // Same fields as the single-leg branch; only FlightDetial differs. It
                        // holds the main leg first, when that was added, and then the MultiCities
                        // legs in list order.
                        laterRequestAward = new SelroRiaAwardRequest
                        {
                            FFPNumber = Settings.Current.FlyerID,
                            BookingClass = Bookingclass,
                            IsAwardRequestForSelf = false,
                            PassengerType = (DallaVex.Shared.PassengerType)PassengersTypes,
                            TripType = TripType,
                            IsAwardTicket = AwardTicketORUpdate,
                            AirportOfficeName = RequestOffice,
                            FlightDetial = AwardRequestFlightDetials,
                            PassengerDetial = new AwardRequestPassengerDetial
                            {
                                Title = AwardRequestTitle,
                                Email = ContactEmail,
                                PhoneCode = RequestAwardCountryCode,
                                PhoneNumber = RequestAwardPhoneNumber,
                                Relationship = AwardRequestRelationShip,
                                PassportCopy = ChoosenFileName,
                                IsPDF = IsPDF
                            }
                        };

                    }
                    // The HUD scope covers only the network call and the result messages, and it
                    // is disposed when the block ends.
                    using (new HUD())
                    {
                        var result = await requestAwards.GetAllRequestAwardAsync(Priority.UserInitiated, laterRequestAward, "Bearer OAUTH-TOKEN");
                        // A null result shows the generic null-value message, and no retry is
                        // made.
                        if (result != null)
                        {

                            // The request counts as failed only when StatusAPI is neither the Ok
                            // enum name nor "SUCCESS", as the request for oneself reads it.
                            if (!string.Equals(result?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase)
                                && !string.Equals(result?.StatusAPI, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(result.Message);
                                return;
                            }
                            else
                            {
                                // On success the confirmation alert is awaited and the form keeps
                                // its values. No navigation happens here.
                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Success, result.Message,
                                 Resources.Ok.ToUpper(), null);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged without showing the user a message, and the HUD and
                    // Busy scopes are still disposed.
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");

                }
            }
        }

        /// <summary>
        /// Checks the picked airports, dates and passport in a fixed order. Only the first missing
        /// item is reported, as a warning toast.
        /// </summary>
        private bool ValidateBookingBasicInfo()
        {
            // The checks stop at the first gap. For example, if both airports are chosen but
            // DepartureDateLong still shows SelectDepart, the toast is DepartureDateIsRequired and
            // the passport check is never reached.
            string validationMessage = string.Empty;

            // The return date is required only for RoundTrip; one-way and multi-city skip that
            // check. The date checks compare text, so a date counts as chosen once its long text
            // differs from the placeholder.
            if (DepartureAirport == null)
                validationMessage = Resources.DepartureAirportIsRequired;
            else if (ArrivalAirport == null)
                validationMessage = Resources.ArrivalAirportIsRequired;
            else if (DepartureDateLong.Equals(Resources.SelectDepart, StringComparison.OrdinalIgnoreCase))
                validationMessage = Resources.DepartureDateIsRequired;
            else if (TripType == TripType.RoundTrip && ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
                validationMessage = Resources.ReturnDateIsRequired;
            else if (ChoosenFileName == null)
                validationMessage = Resources.PassportNotSelected;

            // An empty message means every check passed.
            if (string.IsNullOrEmpty(validationMessage))
                return true;

            Extensions.ToToast(validationMessage, ToastNotificationType.Warning);
            return false;
        }

        /// <summary>
        /// Pushes the full terms page modally. The four boxes are still ticked separately through
        /// their toggle commands.
        /// </summary>
        private async Task TermsAndConditions_Tapped()
        {
            var page = new SelroRiaTermsAndConditions { BarBackgroundColor = Color.White };
            await PageService.GetPageServiceInstance.OnPushModalAsync(page);
        }
        /// <summary>
        /// The parameter is the command's string argument, matched case-insensitively to one of
        /// three term texts. Unknown keys do nothing. A null argument throws inside this async void
        /// method.
        /// </summary>
        private async void TermsAndConditionsOne_Tapped(string termAndConditions)
        {
            if (termAndConditions.Equals("ConditionOne", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition, Resources.AwardTermsAndConditions1, null, Resources.Ok);
            }
            else if (termAndConditions.Equals("ConditionTwo", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition, Resources.AwardTermsAndConditions2, null, Resources.Ok);
            }
            else if (termAndConditions.Equals("ConditionThree", StringComparison.OrdinalIgnoreCase))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TermAndCondition, Resources.AwardAcceptTermsAndConditions, null, Resources.Ok);
            }
        }
        private void OnActiveAndInActiveTermsAndConditions_Tapped()
        {
            IsTermsAndConditionsChecked = !IsTermsAndConditionsChecked;
            IsTermsAndConditionsUnChecked = !IsTermsAndConditionsUnChecked;
        }
        private void OnActiveAndInActiveTermsAndConditionsOne_Tapped()
        {
            IsTermsAndConditionsCheckedOne = !IsTermsAndConditionsCheckedOne;
            IsTermsAndConditionsUnCheckedOne = !IsTermsAndConditionsUnCheckedOne;
        }
        private void OnActiveAndInActiveTermsAndConditionsTwo_Tapped()
        {
            IsTermsAndConditionsCheckedTwo = !IsTermsAndConditionsCheckedTwo;
            IsTermsAndConditionsUnCheckedTwo = !IsTermsAndConditionsUnCheckedTwo;
        }
        private void OnActiveAndInActiveTermsAndConditionsThree_Tapped()
        {
            IsTermsAndConditionsCheckedThree = !IsTermsAndConditionsCheckedThree;
            IsTermsAndConditionsUnCheckedThree = !IsTermsAndConditionsUnCheckedThree;
        }


        /// <summary>
        /// Loads the lookup lists: phone codes, countries, titles and offices. If a promotional
        /// arrival or default airport is set, it then resolves those airports against the full
        /// airport list.
        /// </summary>
        public async Task PrepareRequestAwardViewModel()
        {
            try
            {
                // IsBusy is shared with submit and the pickers, so a load started while either
                // runs is skipped and must be triggered again.
                if (IsBusy)
                {
                    return;
                }

                using (new BaseViewModel.Busy(this))
                {
                    // When offline, the loader returns before any request, leaving the lists from
                    // the constructor or from an earlier load.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    using (new HUD())
                    {

                        // The four lookups are awaited one after another. If one throws, the later
                        // ones are not attempted, and the lists loaded so far stay as they are.
                        var countryPhoneCodes = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        if (countryPhoneCodes != null && countryPhoneCodes?.lstCountriesPhoneCode != null && countryPhoneCodes != null && countryPhoneCodes.lstCountriesPhoneCode?.Count > 0)
                        {
                            // Phone codes and offices are sorted by Name for the pickers. Country
                            // and title lists keep the order the server returns.
                            CountryCodeList = new List<CountryPhoneCode>(countryPhoneCodes.lstCountriesPhoneCode?.OrderBy(p => p.Name));
                        }
                        else
                        {
                            // When the result is empty, phone codes are reset to an empty list.
                            // Countries, titles and offices instead keep their previous list.
                            CountryCodeList = new List<CountryPhoneCode>();
                        }

                        // The country list is replaced only when the response holds at least one
                        // country.
                        var getCountryObj = await countryService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        if (getCountryObj != null && getCountryObj != null)
                        {
                            if (getCountryObj?.lstCountriesDetail?.Count > 0)
                            {
                                CountryList = new List<Country>(getCountryObj.lstCountriesDetail);
                            }
                        }

                        var titles = await titleService.GetAmaduesTitleAsync(Priority.UserInitiated);
                        if (titles != null && titles != null && titles.TitleList?.Count > 0)
                        {
                            AmaduesTitleList = new List<TitleList>(titles.TitleList);
                        }
                        // The office list replaces the old one only when the response contains at
                        // least one office.
                        var response = await requestAwardService.GetRequestAwardOfficeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        if (response != null)
                        {
                            if (response?.OfficeList != null && response != null && response.OfficeList?.Count > 0)
                            {
                                AwardAirportOfficeList = new List<AwardAirportOffice>(response.OfficeList?.OrderBy(p => p.Name));
                            }
                        }
                    }
                    // The airport lookup runs after the HUD scope has ended, and only when there
                    // is a promotional code or a default airport to resolve.
                    if ((!string.IsNullOrEmpty(PromotionalArrivalAirportCode)) || (!string.IsNullOrEmpty(Settings.Current.DefaultAirport)))
                    {
                        // One full airport list serves both the promotional arrival lookup and the
                        // default departure lookup.
                        var airportObj = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        try
                        {
                            if (!string.IsNullOrEmpty(PromotionalArrivalAirportCode))
                            {
                                // The promotional code is matched without regard to case. On a
                                // match, the arrival is filled from the server's Airport so that
                                // short and full names are correct.
                                if (airportObj?.AirportList != null && airportObj != null && airportObj.AirportList?.Count > 0 && airportObj.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault() != null)
                                {
                                    // For example, a promotional code "abc" matches an airport
                                    // coded "ABC", and ArrivalAirportCode then takes the server's
                                    // "ABC".
                                    var result = airportObj.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault();
                                    ArrivalAirportCode = airportObj.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault()?.AirportCode;
                                    ArrivalAirportName = result.AirportShortName;
                                    ArrivalAirportFullName = result.AirportName;
                                    ArrivalAirport = result;
                                    ArrivalAirportCodeColor = Color.Black;
                                    ArrivalAirportNameColor = Color.Black;
                                }

                            }
                            if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                            {
                                // The default departure is replaced only while the code shown is
                                // still the default one. A departure the user already picked is
                                // not overwritten.
                                if (airportObj?.AirportList != null && !IsExchangeFlight && Settings.Current.DefaultAirportCode == DepartureAirportCode)
                                {
                                    // The code is cut from the DefaultAirport text exactly as in
                                    // the constructor: the three characters after '('.
                                    var item = airportObj.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower()).FirstOrDefault();
                                    if (item != null)
                                    {
                                        // On a match the departure is rebuilt from the server's
                                        // Airport. DepartureAirportName then changes from the text
                                        // parsed in the constructor to the AirportShortName.
                                        DepartureAirport = airportObj.AirportList.Where(a => a.AirportCode.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3).ToLower()).FirstOrDefault();
                                        if (DepartureAirport != null)
                                        {
                                            DepartureAirportCode = DepartureAirport.AirportCode;
                                            DepartureAirportName = DepartureAirport.AirportShortName;
                                            DepartureAirportFullName = DepartureAirport.AirportName;
                                        }
                                        else
                                        {
                                            // Reached only if this second query finds nothing
                                            // after the first one found a match. It rebuilds the
                                            // Airport from the text already shown.
                                            DepartureAirport = new Airport { AirportCode = DepartureAirportCode, AirportName = DepartureAirportName, CountryCode = Settings.Current.DefaultAirportCountryCode };
                                        }
                                        DepartureAirportCodeColor = Color.Black;
                                        DepartureAirportNameColor = Color.Black;
                                    }
                                }
                            }
                            else if (IsExchangeFlight)
                            {
                                // This else belongs to the DefaultAirport test. It runs only for
                                // an exchange when a promotional code is set and no default
                                // airport is configured, and it puts the departure back to the
                                // placeholder.
                                DepartureAirportCode = Resources.WhereFrom;
                                DepartureAirportName = Resources.WhereFrom;
                                DepartureAirportFullName = Resources.WhereFrom;
                                DepartureAirportCodeColor = inactiveFontColor;
                                DepartureAirportNameColor = inactiveFontColor;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Lookup errors here are logged along with the airport response.
                            // Errors from the outer block are swallowed silently.
                            Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", airportObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        void OnAwardTicketCommand()
        {

        }
        void OnUpgradeAwarCommand()
        {

        }

        /// <summary>
        /// Unfocusing first makes Focus take effect even when the picker already has focus, so the
        /// native picker opens again.
        /// </summary>
        void ReturnDateButton_Clicked(DatePicker returnDatePicker)
        {
            if (returnDatePicker.IsFocused)
            {
                returnDatePicker.Unfocus();
            }
            returnDatePicker.Focus();
        }
        /// <summary>
        /// On iOS this opens the calendar page, and a departure later than the current return
        /// pushes the return to match. Other platforms focus the native picker on the main thread.
        /// </summary>
        private async Task DepartureDateButton_Clicked(DatePicker departureDatePicker)
        {
            try
            {
                // This iOS path always allows dates from now to one year ahead and applies no
                // exchange limits, unlike GetFlightDateFromiOS.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    DateTime? departureSelectedDate = DepartureDate;
                    DateTime? returnSelectedDate = ReturnDate;
                    var minDate = DateTime.Now;
                    var maxDate = DateTime.Now.AddYears(1);
                    // While placeholders are shown, a null preselection is passed so the calendar
                    // opens with no date highlighted.
                    if (DepartureDateLong == Resources.SelectDepart)
                    {
                        departureSelectedDate = null;
                    }

                    if (ReturnDateLong == Resources.SelectReturn)
                    {
                        returnSelectedDate = null;
                    }
                    var flightDateCalendarPage = new CalendarPage(TripType,
                    (departureDate, returnDate) =>
                     {
                         // For example, with a return five days out and a departure picked seven
                         // days out, ReturnDate is moved to the departure date before the text is
                         // updated.
                         if (departureDate > ReturnDate)
                         {
                             ReturnDate = departureDate;
                         }
                         DepartureMonthDay = departureDate.ToString("dd/MM");
                         DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy");
                         DepartureMonthDayColor = Color.Black;
                         DepartureDateLongColor = Color.Black;
                         // Setting DepartureDate runs DepartureDateChange, which may rewrite the
                         // same text when IsViewModelInitialed is true. The Ethiopian override
                         // below runs afterwards, so its text is what remains.
                         DepartureDate = departureDate;
                         // The Gregorian text is written first and then replaced when the
                         // Ethiopian-calendar setting is on.
                         if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                         {
                             DepartureDateLong = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
                         }
                         // returnDate is null when the calendar reports no return date. In that
                         // case the return text falls back to the grey placeholder, and ReturnDate
                         // keeps its old value.
                         if (TripType == TripType.RoundTrip && returnDate != null)
                         {
                             ReturnMonthDay = returnDate.Value.ToString("dd/MM");
                             ReturnMonthDayColor = Color.Black;
                             ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy");
                             if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                             {
                                 ReturnDateLong = etCalendar.FormatDate(returnDate.Value, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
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
                     }, departureSelectedDate, returnSelectedDate, minDate, maxDate, null, false);

                    flightDateCalendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(flightDateCalendarPage);
                }
                else
                {
                    // Non-iOS platforms need the DatePicker passed in by the view. A null picker
                    // shows an error toast instead.
                    if (departureDatePicker != null)
                    {
                        // The focus changes are posted to the main thread because they drive the
                        // native control.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (departureDatePicker.IsFocused)
                            {
                                departureDatePicker.Unfocus();
                            }
                            departureDatePicker.Focus();
                        });
                    }
                    else
                    {
                        Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged together with the picker and reported with the same error
                // toast.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", departureDatePicker);
                Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
            }
        }
        /// <summary>
        /// Runs on every DepartureDate set. For a round trip, it rejects a departure later than an
        /// already chosen return.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            try
            {

                // After construction both display strings are always non-empty, so this first
                // branch wins. As a result the round-trip check below does not run.
                if (!string.IsNullOrEmpty(DepartureDateLong) && !string.IsNullOrEmpty(DepartureMonthDay))
                {
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                }
                else if (TripType == TripType.RoundTrip)
                {
                    // Dates are compared by Date, so the time of day does not matter. A departure
                    // on the same day as the return passes; one a day later is rejected unless the
                    // return still shows its placeholder.
                    if (selectedDepartureDate.Date > ReturnDate.Date && !ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
                    {
                        DepartureMonthDay = tommorowDate.ToString("dd/MM");
                        DepartureDateLong = Resources.SelectDepart;
                        DepartureMonthDayColor = inactiveFontColor;
                        DepartureDateLongColor = inactiveFontColor;
                        Extensions.ToToast(Resources.DepartureDateCanNotBeAfterArrivalDate, ToastNotificationType.Warning);
                        return;
                    }
                }
                // Display text is updated only once the view is marked initialised. This keeps the
                // constructor's placeholder from being overwritten by its own default date.
                if (IsViewModelInitialed)
                {
                    // Runs whether or not the round-trip check ran, so once the view is
                    // initialised the text always follows the new date.
                    DepartureMonthDay = selectedDepartureDate.ToString("dd/MM");
                    DepartureDateLong = selectedDepartureDate.ToString("ddd, dd MMM yyyy");
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalendar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                    if (TripType == TripType.RoundTrip)
                    {
                        // The return picker cannot go earlier than the chosen departure.
                        ReturnMinimumDate = selectedDepartureDate;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the DepartureDate setter never
                // fails because of this method.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", selectedDepartureDate);
            }
        }
        /// <summary>
        /// Opens the iOS calendar. For exchange flights the range is bounded by the original
        /// booking's hidden date: outbound may not go past it, and inbound may not go before it.
        /// </summary>
        public async Task GetFlightDateFromiOS()
        {

            try
            {
                // While a placeholder is shown, the calendar receives null for that date and opens
                // with nothing preselected.
                DateTime? departureSelectedDate = DepartureDate;
                DateTime? returnSelectedDate = ReturnDate;
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    departureSelectedDate = null;
                }

                if (ReturnDateLong == Resources.SelectReturn)
                {
                    returnSelectedDate = null;
                }
                // The default range runs from now to one year from now. The exchange branch below
                // narrows it.
                var minDate = DateTime.Now;
                var maxDate = DateTime.Now.AddYears(1);
                // This local hides the field of the same name and reads the global details
                // instead, where the exchange context is kept.
                SelectedFullFlightDetails selectedFullFlightDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                // For an outbound exchange with a hidden date, the range runs from
                // DepartureMinimumDate to that date. For an inbound one, it runs from the hidden
                // date to one year ahead. Any other exchange type keeps the one-year maximum and
                // uses DepartureMinimumDate as its minimum.
                if (selectedFullFlightDetails?.IsExchangeFlight == true)
                {
                    if (selectedFullFlightDetails.ExchangeType == ExchangeType.Outbound)
                    {
                        minDate = DepartureMinimumDate;
                        maxDate = selectedFullFlightDetails.OriginalHiddenDate4Xchange ?? DateTime.Now.AddYears(1);
                    }
                    else if (selectedFullFlightDetails.ExchangeType == ExchangeType.Inbound)
                    {
                        minDate = selectedFullFlightDetails.OriginalHiddenDate4Xchange ?? DateTime.Now;
                    }
                    else
                    {
                        minDate = DepartureMinimumDate;
                    }
                }
                // Unlike DepartureDateButton_Clicked, this callback does not move ReturnDate when
                // the departure is later. It takes the returned pair as it is.
                CalendarPage flightDateCalendarPage = new CalendarPage(TripType,
                      (departureDate, returnDate) =>
                      {
                          DepartureMonthDay = departureDate.ToString("dd/MM", Resources.Culture);
                          DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                          if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                          {
                              DepartureDateLong = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
                          }
                          DepartureMonthDayColor = Color.Black;
                          DepartureDateLongColor = Color.Black;
                          // Assigned after the text, so DepartureDateChange runs with the text
                          // already set. It only recolours unless the view is marked initialised.
                          DepartureDate = departureDate;
                          if (TripType == TripType.RoundTrip && returnDate != null)
                          {
                              ReturnMonthDay = returnDate.Value.ToString("dd/MM", Resources.Culture);
                              ReturnMonthDayColor = Color.Black;
                              ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy", Resources.Culture);
                              if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                              {
                                  ReturnDateLong = etCalendar.FormatDate(returnDate.Value, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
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
                      }, departureSelectedDate, returnSelectedDate, minDate, maxDate);
                flightDateCalendarPage.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(flightDateCalendarPage);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");

            }
        }

        /// <summary>
        /// Android version of the date selection, with the same minimum and maximum dates as the
        /// iOS calendar.
        /// </summary>
        public async Task GetFlightDateFromAndroid()
        {
            try
            {
                DateTime? departureSelectedDate = DepartureDate;
                DateTime? returnSelectedDate = ReturnDate;
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    departureSelectedDate = null;
                }

                if (ReturnDateLong == Resources.SelectReturn)
                {
                    returnSelectedDate = null;
                }
                var minDate = DateTime.Now;
                var maxDate = DateTime.Now.AddYears(1);
                SelectedFullFlightDetails selectedFullFlightDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                if (selectedFullFlightDetails?.IsExchangeFlight == true)
                {
                    if (selectedFullFlightDetails.ExchangeType == ExchangeType.Outbound)
                    {
                        minDate = DepartureMinimumDate;
                        maxDate = selectedFullFlightDetails.OriginalHiddenDate4Xchange ?? DateTime.Now.AddYears(1);
                    }
                    else if (selectedFullFlightDetails.ExchangeType == ExchangeType.Inbound)
                    {
                        minDate = selectedFullFlightDetails.OriginalHiddenDate4Xchange ?? DateTime.Now;
                    }
                    else
                    {
                        minDate = DepartureMinimumDate;
                    }
                }
                // The picker reports both dates in one model, and ReturnDateTime is read only for
                // round trips.
                Action<ETCalendarResoponseModel> calenderCallAction = delegate (ETCalendarResoponseModel eTCalendarResoponseModel)
                {
                    DepartureMonthDay = eTCalendarResoponseModel.DepartureDateTime.ToString("dd/MM", Resources.Culture);
                    DepartureDateLong = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalendar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                    DepartureDate = eTCalendarResoponseModel.DepartureDateTime;
                    if (TripType == TripType.RoundTrip)
                    {
                        ReturnMonthDay = eTCalendarResoponseModel.ReturnDateTime.ToString("dd/MM", Resources.Culture);
                        ReturnMonthDayColor = Color.Black;
                        ReturnDateLong = eTCalendarResoponseModel.ReturnDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            ReturnDateLong = etCalendar.FormatDate(eTCalendarResoponseModel.ReturnDateTime, EthiopianCalendarFormat.DateInGCWithDayOfWeek);
                        }
                        ReturnDateLongColor = Color.Black;
                        ReturnDate = eTCalendarResoponseModel.ReturnDateTime;
                    }
                    else
                    {
                        ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
                        ReturnDateLong = Resources.SelectReturn;
                        ReturnMonthDayColor = inactiveFontColor;
                        ReturnDateLongColor = inactiveFontColor;
                    }
                };


                DateSelectionMode dateSelectionMode=DateSelectionMode.DateOnly;
                // Round trips ask the picker for a date range, so ReturnDateTime in the callback
                // holds a real value.
                if(TripType == TripType.RoundTrip)
                {
                    dateSelectionMode = DateSelectionMode.DateWithDateRange;
                }
                
                var selectedDate = departureSelectedDate;
                var selectedEndDate = returnSelectedDate;        
                var minimumDate = minDate;     
                
                // The Android picker receives the same bounds as the iOS calendar, passed by
                // parameter name, and the callback above applies the result.
                await CalleTo.OpenDateTimePicker(calenderCallAction, dateSelectionMode: dateSelectionMode, minDate: minimumDate, departureDate: selectedDate, returnDate: selectedEndDate, maxDate: maxDate);

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");

            }
        }

        /// <summary>
        /// Opens the departure picker inside the Busy scope. For exchanges, the HasChange flag is
        /// set against the previous departure code, and only then is the global details object
        /// written.
        /// </summary>
        private async Task SelectDepartureAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(this))
            {
                // This early return happens inside the Busy scope, so IsBusy is released.
                if (string.IsNullOrEmpty(airportType))
                    return;

                IAZDepartureAirport azAirportService = new AZAirport()
                {
                    SelectedArrivalAirport = ArrivalAirport,
                    PrevDepartureAirport = DepartureAirport
                };

                if (!IsExchangeFlight)
                {
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirportService, async (selectedAirport) =>
                    {
                        // The type is compared exactly here, whereas AssignAirportNameAndCode
                        // ignores case.
                        if (airportType == "Departure")
                        {
                            if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                            {
                                // When no arrival has been chosen yet, the arrival is prefilled
                                // with the default airport if the arrival list for the chosen
                                // departure contains it.
                                if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName))
                                {
                                    // Runs before DepartureAirport is updated. It asks for the
                                    // arrival list of the newly selected airport.
                                    AirportsResponse airportList = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated, selectedAirport, "Bearer OAUTH-TOKEN");
                                    if (airportList?.AirportList != null)
                                    {
                                        if (airportList.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower()).FirstOrDefault() != null)
                                        {
                                            ArrivalAirport = airportList.AirportList.Where(a => a.AirportCode.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3).ToLower()).FirstOrDefault();
                                            if (ArrivalAirport != null)
                                            {
                                                ArrivalAirportCode = ArrivalAirport.AirportCode;
                                                ArrivalAirportName = ArrivalAirport.AirportShortName;
                                                ArrivalAirportFullName = ArrivalAirport.AirportName;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A null selection is applied as it is: the departure and its code become
                        // null, and IsOriginAndDestinationSelected turns false.
                        DepartureAirport = selectedAirport;
                        DepartureAirportCode = selectedAirport?.AirportCode;
                        DepartureAirportCodeColor = Color.Black;
                        DepartureAirportName = selectedAirport?.AirportShortName;
                        DepartureAirportFullName = selectedAirport?.AirportName;
                        DepartureAirportNameColor = Color.Black;
                        if (DepartureAirport is not null && ArrivalAirport is not null)
                        {
                            IsOriginAndDestinationSelected = true;
                        }
                        else
                            IsOriginAndDestinationSelected = false;

                        // The modal is closed only after the state is updated. In the exchange
                        // branch, a null selection closes without changing anything.
                        await PageService.GetPageServiceInstance.OnPopModalAsync();

                    }, airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode, airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
                else if (IsExchangeFlight)
                {
                    Airport prevAirport = DepartureAirport;
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirportService, async (selectedAirport) =>
                    {
                        // A null selection leaves the departure and HasChange untouched.
                        if (selectedAirport is not null)
                        {
                            DepartureAirport = selectedAirport;
                            DepartureAirportCode = selectedAirport?.AirportCode;
                            DepartureAirportCodeColor = Color.Black;
                            DepartureAirportName = selectedAirport?.AirportShortName;
                            DepartureAirportFullName = selectedAirport?.AirportName;
                            DepartureAirportNameColor = Color.Black;
                            // PrevDepartureAirport holds a code string and is compared with the
                            // new code. An equal code marks the exchange as unchanged.
                            if (PrevDepartureAirport != DepartureAirport.AirportCode)
                            {
                                selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                HasChange = true;
                            }
                            else
                            {
                                HasChange = false;
                            }

                        }

                        await PageService.GetPageServiceInstance.OnPopModalAsync();

                    }, ArrivalAirport?.AirportCode, ArrivalAirport?.AirportShortName);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);

                }
                // This runs right after the picker is pushed, before the user picks. It therefore
                // publishes the details object as it was at that moment, and that same object is
                // later changed by the callback.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
            }
        }

        /// <summary>
        /// Shared setter for either side. Any airportType other than "Departure" (case-insensitive)
        /// is treated as arrival, and a null airport is ignored.
        /// </summary>
        void AssignAirportNameAndCode(Airport selectedAirport, string airportType)
        {
            // Null selections are ignored. IsOriginAndDestinationSelected is recomputed after
            // either side changes.
            if (selectedAirport != null)
            {
                if ("Departure".Equals(airportType, StringComparison.OrdinalIgnoreCase))
                {
                    DepartureAirport = selectedAirport;
                    DepartureAirportCode = selectedAirport?.AirportCode;
                    DepartureAirportCodeColor = Color.Black;
                    DepartureAirportName = selectedAirport?.AirportShortName;
                    DepartureAirportFullName = selectedAirport?.AirportName;
                    DepartureAirportNameColor = Color.Black;
                }
                else
                {
                    ArrivalAirport = selectedAirport;
                    ArrivalAirportCode = selectedAirport?.AirportCode;
                    ArrivalAirportCodeColor = Color.Black;
                    ArrivalAirportName = selectedAirport?.AirportShortName;
                    ArrivalAirportFullName = selectedAirport?.AirportName;
                    ArrivalAirportNameColor = Color.Black;
                }
                if (DepartureAirport is not null && ArrivalAirport is not null)
                {
                    IsOriginAndDestinationSelected = true;
                }
                else
                    IsOriginAndDestinationSelected = false;
            }
        }

        /// <summary>
        /// Arrival counterpart of the departure picker. The exchange branch limits choices to
        /// inbound airports and tracks changes against PrevArrivalAirport.
        /// </summary>
        private async Task SelectArrivalAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(this))
            {
                // An empty type returns inside the Busy scope, so IsBusy is released.
                if (string.IsNullOrEmpty(airportType))
                    return;

                IAZArrivalAirport azAirportService = new AZAirport()
                {
                    SelectedDepartureAirport = DepartureAirport,
                    PrevArrivalAirport = ArrivalAirport
                };

                if (!IsExchangeFlight)
                {
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirportService, async (selectedAirport) =>
                    {
                        // This callback has no null guard, so a null selection clears the arrival
                        // and sets IsOriginAndDestinationSelected to false.
                        ArrivalAirport = selectedAirport;
                        ArrivalAirportCode = selectedAirport?.AirportCode;
                        ArrivalAirportCodeColor = Color.Black;
                        ArrivalAirportName = selectedAirport?.AirportShortName;
                        ArrivalAirportFullName = selectedAirport?.AirportName;
                        ArrivalAirportNameColor = Color.Black;
                        if (DepartureAirport is not null && ArrivalAirport is not null)
                        {
                            IsOriginAndDestinationSelected = true;
                        }
                        else
                            IsOriginAndDestinationSelected = false;

                        await PageService.GetPageServiceInstance.OnPopModalAsync();

                    }, airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode, airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
                else if (IsExchangeFlight)
                {
                    Airport prevAirport = ArrivalAirport;
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirportService, async (selectedAirport) =>
                    {
                        if (selectedAirport is not null)
                        {
                            ArrivalAirport = selectedAirport;
                            ArrivalAirportCode = selectedAirport?.AirportCode;
                            ArrivalAirportCodeColor = Color.Black;
                            ArrivalAirportName = selectedAirport?.AirportShortName;
                            ArrivalAirportFullName = selectedAirport?.AirportName;
                            ArrivalAirportNameColor = Color.Black;

                            // Choosing the original arrival code again sets HasChange back to
                            // false.
                            if (PrevArrivalAirport != ArrivalAirport.AirportCode)
                            {
                                // The new arrival is written into the field object, which was
                                // already published as the global details when the picker opened.
                                selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                HasChange = true;
                            }
                            else
                            {
                                HasChange = false;
                            }

                        }

                        await PageService.GetPageServiceInstance.OnPopModalAsync();

                    }, DepartureAirport?.AirportCode, DepartureAirport?.AirportShortName);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);

                }
                // Published right after the picker is pushed, as in the departure picker, so later
                // callback writes go to the same published object.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;

            }
        }

        /// <summary>
        /// Checks a day/month-name/year triple. Month names are parsed in the resource culture with
        /// the full "MMMM" pattern.
        /// </summary>
        async Task<bool> IsValidDate(string dd, string mmm, string yyyy, string fieldName)
        {
            int intMonth;
            // Convert.ToInt16 throws on text that is not numeric or falls outside the Int16 range.
            // Neither exception is caught here.
            int intYear = Convert.ToInt16(yyyy);
            int intDay = Convert.ToInt16(dd);
            // A successful ParseExact always returns a month from 1 to 12, and an unknown name
            // throws. This means the range check below never fails.
            intMonth = DateTime.ParseExact(mmm, "MMMM", Resources.Culture).Month;

            if (intMonth < 1 || intMonth > 12)
            {
                // The message joins the invalid-month text and the field name with a slash.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, String.Format("{0}/{1}", Resources.InvalidMonth, fieldName),
                    Resources.Ok.ToUpper(), null);
                return false;
            }

            // The day is checked against the actual month length, so 29 February passes only in
            // leap years.
            if (intDay > 0 && intDay <= DateTime.DaysInMonth(intYear, intMonth))
            {
                // For example, in a 30-day month day 30 passes, day 31 fails and day 0 fails.
                return true;
            }
            else
            {
                // The same slash-joined format names the field that holds the invalid day.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, String.Format("{0}/{1}", Resources.InvalidDay, fieldName),
                    Resources.Ok.ToUpper(), null);
                return false;
            }
        }
    }
}
