/*
 * Backs an enrollment form: it gathers title, names, gender, birth date, contact, address and
 * password, and checks them through data-annotation attributes before sending an enrollment
 * request. PrepareEnrollmentViewModel loads the pick lists by starting four lookup requests at
 * once. StateSearch and CitiesSearch refill the state and city lists after a country or state is
 * chosen. Day, Month and Year each feed ValidateCustomDate, which sets BirthDate and SelectedDate
 * once all three are valid. On submit, the selected lookup objects become an API request, and a
 * returned flyer ID is passed on to the DMP dependency and then to a login page.
 */
using EthiopianCalendar;
using DallaVex.Booking.UI.Pages.User;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Plugin.Connectivity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Resources = DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Members used here but not declared in this class, such as IsBusy, Validate, HasErrors,
    /// ValidateProperty, SetPropertyChanged and ScrollToControlProperty, come from BaseViewModel.
    /// </summary>
    public class SelroRiaEnrollmentViewModel : BaseViewModel
    {
        #region PrivateMember
        /// <summary>
        /// Lookup services for the pick lists. The constructor builds each one around a concrete
        /// API client, choosing the CERT or production path where one is needed.
        /// </summary>
        private readonly IAmaduesTitleService titleService;
        private readonly INationalityService nationalityService;
        private readonly ICountryPhoneCodeService countryPhoneCodeService;
        private readonly ICountryService countryService;
        private readonly IStateService stateService;
        private readonly ICitiesService citiesService;

        /// <summary>
        /// Sends the final enrollment request in OnEnrollmentSubmitCommand.
        /// </summary>
        ISelroRiaService _iSelroRiaService;

        string _title;
        string _firstName;
        string _middleName;
        string _lastName;
        /// <summary>
        /// Gender code that is sent to the API: "M" or "F" from the gender commands. It stays ""
        /// until one of them runs, and `gender` holds the localized label shown to the user.
        /// </summary>
        string genderApi;
        string gender;
        /// <summary>
        /// `_birthdate` backs SelectedDate, the DateTime that goes into the request. `birthdate`
        /// backs the BirthDate string, which exists so the Required rule can be checked.
        /// </summary>
        DateTime _birthdate;
        string birthdate;
        string _nationality;
        string _email;
        string _confirm_email;
        string _phoneType;
        string _countryCode;
        string _phone;
        string _addressType;
        string _streetAddresss;
        string _po_Box;
        string _zip_code;
        string _country;
        string _state;
        string _city;
        string _password;
        string _confirmPassword;

        /// <summary>
        /// Cleared by the constructor and by both gender commands.
        /// </summary>
        bool genderhasError;
        /// <summary>
        /// These two flags are always flipped together, so one is the inverse of the other. Submit
        /// blocks while the unchecked flag is true.
        /// </summary>
        bool isTermsAndConditionsChecked;
        bool isTermsAndConditionsUnChecked;
        /// <summary>
        /// City entry mode. ApiCityEnabled and IsPlusCityChecked are true while the city comes from
        /// CityList. ShowAddCityEntry and IsMinusCityChecked are true while the city is typed as
        /// free text. OnPlusAndMinusCity_Tapped flips all four together.
        /// </summary>
        bool apiCityEnabled;
        bool isPlusCityChecked;
        bool isMinusCityChecked;
        bool showAddCityEntry;
        /// <summary>
        /// Raw picker strings for the birth date. Month holds a month name, which is later looked
        /// up in MonthLists or MonthListsEN.
        /// </summary>
        string day;
        string month;
        string year;
        bool isPlatformiOS;
        bool isPlatformAndroid;
        /// <summary>
        /// API code for the phone type, "Mobile", "Home" or "Business", derived from the
        /// EnrollmentPhoneType label by EnrollmentPhoneType_Tapped.
        /// </summary>
        public string PhoneType;
        /// <summary>
        /// API code for the address type, "B" or "H", derived from the EnrollmentAddressType label
        /// by EnrollmentAddressType_Tapped.
        /// </summary>
        public string AddressType;
        #endregion

        #region Public Properties

        
        /// <summary>
        /// Pick-list sources. The load methods replace each list with a new instance instead of
        /// adding to the existing one.
        /// </summary>
        public List<TitleList> AmaduesTitleList { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public List<Nationality> NationalityList { get; set; }
        public List<Country> CountryList { get; set; }
        public List<StateBO> StateList { get; set; }
        public List<CityBO> CityList { get; set; }
        /// <summary>
        /// The items selected in the pickers. The request reads their codes (Combovalue, Value,
        /// StateCode, CityCode) rather than the display strings such as EnrollmentTitle or
        /// EnrollmentCountry.
        /// </summary>
        public TitleList TitleObj { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }
        public Nationality NationalityObj { get; set; }
        public Country CountryObj { get; set; }
        public StateBO StateObj { get; set; }
        public CityBO CityObj { get; set; }
        /// <summary>
        /// Month name to month number tables, searched by MonthName. MonthLists is used for
        /// Ethiopian-calendar dates and MonthListsEN for Gregorian ones.
        /// </summary>
        public List<MonthList> MonthLists { get; set; }
        public List<MonthList> MonthListsEN { get; set; }


        /// <summary>
        /// The public auto property can be set directly without raising a change notification.
        /// IsShowPassword below is the wrapper that does notify.
        /// </summary>
        public bool isShowPassword { get; set; }
        /// <summary>
        /// Holds the password visibility state. ShowOrHidePassword_Clicked sets it to the inverse
        /// of the value passed in with the command.
        /// </summary>
        public bool IsShowPassword
        {
            set
            {
                isShowPassword = value;
                SetPropertyChanged("IsShowPassword");
                ValidateProperty(value);
            }
            get { return isShowPassword; }
        }

        public bool isShowConfirmPassword { get; set; }
        /// <summary>
        /// Same pattern as IsShowPassword, for the confirm-password field.
        /// </summary>
        public bool IsShowConfirmPassword
        {
            set
            {
                isShowConfirmPassword = value;
                SetPropertyChanged("IsShowConfirmPassword");
                ValidateProperty(value);
            }
            get { return isShowConfirmPassword; }
        }

        public bool IsTermsAndConditionsChecked
        {
            get
            {
                return isTermsAndConditionsChecked;
            }
            set
            {
                isTermsAndConditionsChecked = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsChecked));
            }
        }

        /// <summary>
        /// True while the city picker that is fed from CityList is in use. It is false while the
        /// free-text city entry is shown.
        /// </summary>
        public bool ApiCityEnabled
        {
            get
            {
                return apiCityEnabled;
            }
            set
            {
                apiCityEnabled = value;
                SetPropertyChanged(nameof(ApiCityEnabled));
            }
        }

        public bool IsPlusCityChecked
        {
            get
            {
                return isPlusCityChecked;
            }
            set
            {
                isPlusCityChecked = value;
                SetPropertyChanged(nameof(IsPlusCityChecked));
            }
        }

        public bool IsMinusCityChecked
        {
            get
            {
                return isMinusCityChecked;
            }
            set
            {
                isMinusCityChecked = value;
                SetPropertyChanged(nameof(IsMinusCityChecked));
            }
        }

        public bool ShowAddCityEntry
        {
            get
            {
                return showAddCityEntry;
            }
            set
            {
                showAddCityEntry = value;
                SetPropertyChanged(nameof(ShowAddCityEntry));
            }
        }

        public bool IsTermsAndConditionsUnChecked
        {
            get
            {
                return isTermsAndConditionsUnChecked;
            }
            set
            {
                isTermsAndConditionsUnChecked = value;
                SetPropertyChanged(nameof(IsTermsAndConditionsUnChecked));
            }
        }

        /// <summary>
        /// Localized message shown when GenderHasError is true.
        /// </summary>
        public string GenderErrorMessage { get { return Resources.Resources.GenderIsRequired; } }
        public string Gender
        {
            get
            {
                return gender;
            }
            set
            {
                gender = value;
                SetPropertyChanged(nameof(Gender));
            }
        }
        public bool GenderHasError
        {
            get
            {
                return genderhasError;
            }
            set
            {
                genderhasError = value;
                SetPropertyChanged(nameof(GenderHasError));
            }
        }

        /// <summary>
        /// Uses the ref overload of SetPropertyChanged, which stores the value and notifies in a
        /// single call.
        /// </summary>
        public bool IsPlatformiOS
        {
            set { SetPropertyChanged(ref isPlatformiOS, value); }
            get { return isPlatformiOS; }
        }
        public bool IsPlatformAndroid
        {
            set { SetPropertyChanged(ref isPlatformAndroid, value); }
            get { return isPlatformAndroid; }
        }

        
        /// <summary>
        /// Day, Month and Year each run ValidateCustomDate when set to a non-empty value. Only when
        /// the last of the three arrives does the date get checked and BirthDate filled.
        /// ValidateCustomDate is started without being awaited, so BirthDate can change after this
        /// setter returns.
        /// </summary>
        [Display(Name = "Day", ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "DayIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string Day
        {
            get { return day; }
            set
            {
                // The value must be stored before ValidateCustomDate runs, because that method
                // reads the Day property rather than a parameter.
                SetPropertyChanged(ref day, value);
                if (!string.IsNullOrEmpty(day))
                {
                    ValidateCustomDate();
                }
                ValidateProperty(value);
            }
        }
        [Display(Name = "Month", ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "MonthIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string Month
        {
            get
            {
                return month;
            }
            set
            {
                // Stored first for the same reason as in Day. ValidateCustomDate reads Month to
                // find the month number.
                SetPropertyChanged(ref month, value);
                if (!string.IsNullOrEmpty(month))
                {
                    ValidateCustomDate();
                }
                ValidateProperty(value);
            }
        }
        [Display(Name = "Year", ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "YearIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string Year
        {
            get { return year; }
            set
            {
                // Stored first for the same reason as in Day.
                SetPropertyChanged(ref year, value);
                if (!string.IsNullOrEmpty(year))
                {
                    ValidateCustomDate();
                }
                ValidateProperty(value);
            }
        }
        

        [Display(Name = nameof(Resources.Resources.Title_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "TitleIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentTitle
        {
            get
            {
                return _title;
            }
            // Holds the title label for display and validation only. The request takes its title
            // from TitleObj.Combovalue.
            set
            {
                _title = value;
                SetPropertyChanged(nameof(EnrollmentTitle));
                ValidateProperty(value);
            }
        }

        // Common Fiedls
        [Display(Name = nameof(Resources.Resources.FirstName_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "FirstNameIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [ValidateRegxIf(nameof(FirstName), Operator.EqualTo, null, nameof(Resources.Resources.PleaseProvideValidCharactersOnly))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = "FirstNameCanNotBeToShort", ErrorMessageResourceType = typeof(Resources.Resources))]
        [LetterOnly]
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            // Checked against the attributes above: required and 2 to 30 characters, plus the
            // custom regex and letter checks. For example, "A" fails the minimum length.
            set
            {
                _firstName = value;
                SetPropertyChanged(FirstName);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.MiddleName), ResourceType = typeof(Resources.Resources))]
        [ValidateRegxIf(nameof(MiddleName), Operator.EqualTo, null, nameof(Resources.Resources.PleaseProvideValidCharactersOnly))]
        [StringLength(30)]
        [LetterOnly]
        public string MiddleName
        {
            get
            {
                return _middleName;
            }
            // Optional, but when present it must pass the same character checks and stay within 30
            // characters.
            set
            {
                _middleName = value;
                SetPropertyChanged(MiddleName);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.LastName_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [ValidateRegxIf(nameof(LastName), Operator.EqualTo, null, nameof(Resources.Resources.PleaseProvideValidCharactersOnly))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = "LastNameCanNotBeTooShort", ErrorMessageResourceType = typeof(Resources.Resources))]
        [LetterOnly]
        public string LastName
        {
            get
            {
                return _lastName;
            }
            // Same rules as FirstName: required and 2 to 30 characters.
            set
            {
                _lastName = value;
                SetPropertyChanged(LastName);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.DateOfBirth), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "BirthDateIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string BirthDate
        {
            get
            {
                return birthdate;
            }
            // Written only by ValidateCustomDate. The Gregorian path stores it as "dd-MM-yyyy" and
            // the Ethiopian path as "yyyy-MM-dd". An incomplete or rejected date stores an empty
            // string, so the Required rule reports it.
            set
            {
                SetPropertyChanged(ref birthdate, value);
                ValidateProperty(value);                
            }
        }

        /// <summary>
        /// The birth date that is actually sent. It keeps DateTime's default value (0001-01-01)
        /// until GetDate or the Ethiopian conversion produces a date.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return _birthdate;
            }
            set
            {
                SetPropertyChanged(ref _birthdate, value);
            }
        }
        [Required(ErrorMessageResourceName = "NationalityIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [Display(Name = nameof(Resources.Resources.Nationality_Star), ResourceType = typeof(Resources.Resources))]
        public string EnrollmentNationality
        {
            get
            {
                return _nationality;
            }
            // Display value only. The request sends NationalityObj.Value.
            set
            {
                SetPropertyChanged(ref _nationality, value);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.Email_Star), ResourceType = typeof(Resources.Resources))]
        [DataType(DataType.EmailAddress)]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [Email]
        public string ContactEmail
        {
            get
            {
                return _email;
            }
            // Submit compares this with ConfirmContactEmail using ordinal, case-sensitive Equals
            // before any trimming. The request then sends the trimmed value.
            set
            {
                _email = value;
                SetPropertyChanged(ContactEmail);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.ConfirmEmail_Star), ResourceType = typeof(Resources.Resources))]
        [DataType(DataType.EmailAddress)]
        [Required(ErrorMessageResourceName = "ConfirmEmailIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [Email]
        public string ConfirmContactEmail
        {
            get
            {
                return _confirm_email;
            }
            set
            {
                _confirm_email = value;
                SetPropertyChanged(ConfirmContactEmail);
                ValidateProperty(value);
            }
        }

        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentPhoneType
        {
            get
            {
                return _phoneType;
            }
            // The setter does not call ValidateProperty, so the Required rule is not checked as
            // the value changes. The constructor starts it at the MobileNumber label.
            set
            {
                _phoneType = value;
                SetPropertyChanged(nameof(EnrollmentPhoneType));
            }
        }

        [Display(Name = nameof(Resources.Resources.PhoneNumber_Star), ResourceType = typeof(Resources.Resources))]
        [StringLength(15, MinimumLength = 3, ErrorMessageResourceName = "PleaseProvideAValidPhoneNumber", ErrorMessageResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [PhoneNumber]
        public string EnrollmentPhoneNumber
        {
            get
            {
                return _phone;
            }
            // Must be 3 to 15 characters and pass the custom phone check. This setter validates
            // before it raises the change notification, the reverse of the order used elsewhere.
            set
            {
                _phone = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(EnrollmentPhoneNumber));
            }
        }
        [Display(Name = nameof(Resources.Resources.CountryCode_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "PhoneCountryCodeIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentCountryCode
        {
            get
            {
                return _countryCode;
            }
            // Display value only. The request takes country_code from CountryCodeObj.Value.
            set
            {
                SetPropertyChanged(ref _countryCode, value);
                ValidateProperty(value);
            }
        }

        [Required(ErrorMessageResourceName = "EnterPermanentAddress", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentAddressType
        {
            get
            {
                return _addressType;
            }
            // Label chosen in the address action sheet. Like EnrollmentPhoneType, it is not
            // validated when set.
            set
            {
                _addressType = value;
                SetPropertyChanged(nameof(EnrollmentAddressType));
            }
        }


        [Display(Name = nameof(Resources.Resources.StreetAddress_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "StreetAddressIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [StringLength(30)]
        public string StreetAddress
        {
            get
            {
                return _streetAddresss;
            }
            // Required, and limited to 30 characters.
            set
            {
                _streetAddresss = value;
                SetPropertyChanged(StreetAddress);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.PostalCode_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "PostalCodeIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [StringLength(15)]
        [PostalCode]
        public string PoBox
        {
            get
            {
                return _po_Box;
            }
            // Required, limited to 15 characters, and subject to the custom postal-code check. The
            // value is sent as PO_Box.
            set
            {
                _po_Box = value;
                SetPropertyChanged(PoBox);
                ValidateProperty(value);
            }
        }
        [Display(Name = nameof(Resources.Resources.ZipCode), ResourceType = typeof(Resources.Resources))]
        [StringLength(15)]
        [ZipCode]
        public string ZipCode
        {
            get
            {
                return _zip_code;
            }
            // Optional. When present it is limited to 15 characters and subject to the custom
            // zip-code check.
            set
            {
                _zip_code = value;
                SetPropertyChanged(ZipCode);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.Country_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "CountryIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentCountry
        {
            get
            {
                return _country;
            }
            // Required. CitiesSearch queries cities only while this label and EnrollmentState are
            // both non-empty.
            set
            {
                SetPropertyChanged(ref _country, value);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.State), ResourceType = typeof(Resources.Resources))]
        public string EnrollmentState
        {
            get
            {
                return _state;
            }
            // Carries no validation attributes. It is only checked for emptiness in CitiesSearch,
            // and the request sends StateObj.StateCode.
            set
            {
                _state = value;
                SetPropertyChanged(nameof(EnrollmentState));
            }
        }

        [Display(Name = nameof(Resources.Resources.City_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "CityIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        public string EnrollmentCity
        {
            get
            {
                return _city;
            }
            // Required. CitiesSearch and the city-mode toggle clear it. In free-text mode, submit
            // trims this value and uses it as the city code.
            set
            {
                _city = value;
                SetPropertyChanged(nameof(EnrollmentCity));
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.Password_Star), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "PasswordIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [StringLength(30)]
        [SelroRiaEnrollPassword]
        public string EnrollmentPassword
        {
            get
            {
                return _password;
            }
            // Limited to 30 characters, plus the custom password check. Submit compares it with
            // ConfirmPassword exactly before trimming, and the request sends the trimmed value.
            set
            {
                _password = value;
                SetPropertyChanged(EnrollmentPassword);
                ValidateProperty(value);
            }
        }

        [Display(Name = nameof(Resources.Resources.ConfirmPassword), ResourceType = typeof(Resources.Resources))]
        [Required(ErrorMessageResourceName = "PasswordIsRequired", ErrorMessageResourceType = typeof(Resources.Resources))]
        [StringLength(30)]
        [SelroRiaEnrollPassword]
        public string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            // Uses the same rules and the same required message as EnrollmentPassword. Equality
            // between the two is checked only on submit.
            set
            {
                _confirmPassword = value;
                SetPropertyChanged(ConfirmPassword);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Bound by the view and assigned once in the constructor.
        /// </summary>
        public ICommand EnrollmentPhoneTypeCommand { get; private set; }
        public ICommand EnrollmentAddressTypeCommand { get; private set; }
        public ICommand ShowOrHidePassword { get; private set; }
        public ICommand ShowOrHideConfirmPassword { get; private set; }
        public ICommand GenderMaleCommandClicked { get; private set; }
        public ICommand GenderFemaleCommandClicked { get; private set; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { get; private set; }
        public ICommand OnPlusAndMinusCityCommand { get; private set; }
        public ICommand OnTermsAndConditionsCommand { get; private set; }
        public ICommand OnSubmitCommandClicked { get; private set; }
        public ICommand OnCloseButtonClicked { get; private set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Resolved from the DependencyService when the object is created. Submit checks it for
        /// null before reporting an enrollment.
        /// </summary>
        private IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();

        /// <summary>
        /// Any DeploymentEnvironment value other than "CERT" selects the production API path. This
        /// applies to the title, state and city services.
        /// </summary>
        public SelroRiaEnrollmentViewModel()
        {
            nationalityService = new NationalityService(new ApiNationalityService(Keys.MicroServiceUrl));
            titleService = new AmaduesTitleService(new ApiAmaduesTitleService(Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd));
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
            countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
            stateService = new StateService(new ApiStateService(Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd));
            citiesService = new CitiesService(new ApiStateService(Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd));
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService());

            // The lists start empty so that bound pickers have a non-null source before
            // PrepareEnrollmentViewModel finishes.
            NationalityList = new List<Shared.Nationality>();
            AmaduesTitleList = new List<TitleList>();
            CountryCodeList = new List<CountryPhoneCode>();
            CountryList = new List<Shared.Country>();
            StateList = new List<StateBO>();
            CityList = new List<CityBO>();
            // Each label and code pair must start in step: the Mobile label goes with "Mobile" and
            // the Business label with "B". The tap handlers recompute the code only after the user
            // opens the action sheet.
            EnrollmentPhoneType = Resources.Resources.MobileNumber;
            EnrollmentAddressType = Resources.Resources.BusinessNumber;
            PhoneType = "Mobile";
            AddressType = "B";
            GenderHasError = false;
            // The terms flags start as an opposite pair, in the unaccepted state. The toggle keeps
            // them opposite from then on.
            IsTermsAndConditionsChecked = false;
            IsTermsAndConditionsUnChecked = true;

            // City entry starts in picker mode.
            ApiCityEnabled = true;
            IsPlusCityChecked = true;
            IsMinusCityChecked = false;
            ShowAddCityEntry = false;

            IsShowPassword = false;
            // The command parameter is the current visibility. The handler inverts it, so true
            // hides the password and false shows it.
            ShowOrHidePassword = new Command<bool>((isShowPassword) => ShowOrHidePassword_Clicked(isShowPassword));
            IsShowConfirmPassword = false;
            ShowOrHideConfirmPassword = new Command<bool>((isShowConfirmPassword) => ShowOrHideConfirmPassword_Clicked(isShowConfirmPassword));

            // Accpeted Terms And Conditions
            OnActiveAndInActiveTermsAndConditionsCommand = new Command(() => OnActiveAndInActiveTermsAndConditions_Tapped());

            OnPlusAndMinusCityCommand = new Command(() => OnPlusAndMinusCity_Tapped());

            GenderMaleCommandClicked = new Command(() => OnGenderMaleCommand());
            GenderFemaleCommandClicked = new Command(() => OnGenderFemaleCommand());

            // The async lambdas await their handlers. Each handler catches and logs its own
            // exceptions.
            OnSubmitCommandClicked = new Command(async () => await OnEnrollmentSubmitCommand());

            OnCloseButtonClicked = new Command(async () => await CloseButtonClicked());

            EnrollmentPhoneTypeCommand = new Command(async () => await EnrollmentPhoneType_Tapped());
            EnrollmentAddressTypeCommand = new Command(async () => await EnrollmentAddressType_Tapped());
            OnTermsAndConditionsCommand = new Command(async () => await TermsAndConditions_Tapped());

            // Stays "" if the user never taps a gender. Submit then sends an empty gender.
            genderApi = "";
        }

        /// <summary>
        /// Shows a network message and stops when offline. All four requests are started before any
        /// is awaited so they run concurrently, then their results are taken in a fixed order. An
        /// exception from one await is logged, and any list not yet assigned keeps its previous
        /// contents.
        /// </summary>
        public async Task PrepareEnrollmentViewModel()
        {
            using (new Busy(this))
            {
                try
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // The HUD is shown while the requests run and removed when the using block
                    // ends, including on the early exits and when an exception is thrown.
                    using (new HUD()) { 

                        var CountryPhoneCodeTask = countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, BaseService.AUTH_TOKEN);
                        var NationalityTask = nationalityService.GetNationalitiesAsync(Fusillade.Priority.UserInitiated, BaseService.AUTH_TOKEN);
                        var CountryTask = countryService.GetCountriesAsync(Fusillade.Priority.UserInitiated, BaseService.AUTH_TOKEN);
                        var AmaduesTileTask = titleService.GetAmaduesTitleAsync(Fusillade.Priority.UserInitiated);

                        var CountryPhoneCodeResults = await CountryPhoneCodeTask;


                        // A null phone-code response resets the list to empty. A response with an
                        // empty list leaves the previous list in place.
                        if (CountryPhoneCodeResults != null)
                        {
                            if (CountryPhoneCodeResults?.lstCountriesPhoneCode != null && CountryPhoneCodeResults?.lstCountriesPhoneCode?.Count > 0)
                            {
                                // Sorted by Name for the picker. For example, entries named "Chad"
                                // and "Benin" come out as Benin, Chad.
                                CountryCodeList = new List<CountryPhoneCode>(CountryPhoneCodeResults.lstCountriesPhoneCode?.OrderBy(p => p.Name));
                            }
                        }
                        else
                        {
                            CountryCodeList = new List<CountryPhoneCode>();
                        }

                        var nationalityResults = await NationalityTask;
                        // Unlike the phone codes, a null or empty nationality, country or title
                        // response leaves the existing list unchanged.
                        if (nationalityResults != null)
                        {
                            if (nationalityResults.lstNationality?.Count > 0)
                            {
                                NationalityList = new List<Nationality>(nationalityResults.lstNationality);
                            }
                        }
                        var countryResults = await CountryTask;
                        if (countryResults != null)
                        {
                            if (countryResults != null && countryResults?.lstCountriesDetail?.Count > 0)
                            {
                                CountryList = new List<Country>(countryResults.lstCountriesDetail);
                            }
                        }

                        var amaduesTitleResults = await AmaduesTileTask;
                        if (amaduesTitleResults != null)
                        {
                            if (amaduesTitleResults != null && amaduesTitleResults?.TitleList?.Count > 0)
                            {
                                AmaduesTitleList = new List<TitleList>(amaduesTitleResults.TitleList);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{GetType().FullName}.{GetType().Name}");
                }
            }
        }
        /// <summary>
        /// This is async void, so callers cannot await it, and its exceptions are caught and logged
        /// inside. Both lists are cleared first, so a failed or empty response leaves them empty
        /// rather than showing the previous country's entries.
        /// </summary>
        public async void StateSearch(string countryCode)
        {
            using (new Busy(this))
            {
                try
                {
                    using (new HUD())
                    {
                        StateList = new List<StateBO>();
                        CityList = new List<CityBO>();
                        // The response can hold both states and cities. Each list is filled only
                        // when its part of the response is non-empty.
                        var stateAndCitiesRes = await stateService.GetStatesAsync(Fusillade.Priority.UserInitiated, countryCode);
                        if (stateAndCitiesRes != null)
                        {
                            if (stateAndCitiesRes?.stateBO?.Count > 0)
                            {
                                StateList = new List<StateBO>(stateAndCitiesRes?.stateBO);
                            }
                            if (stateAndCitiesRes?.cityBO?.Count > 0)
                            {
                                CityList = new List<CityBO>(stateAndCitiesRes?.cityBO);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{GetType().FullName}.{GetType().Name}");
                }
            }

        }
        /// <summary>
        /// Clears the city list and the chosen city before querying, so a stale city cannot survive
        /// a change of state. Also async void, with its errors logged inside.
        /// </summary>
        public async void CitiesSearch(string stateCode)
        {
            using (new Busy(this))
            {
                try
                {
                    using (new HUD())
                    {
                        CityList = new List<CityBO>();
                        EnrollmentCity = null;
                        // The request uses the selected country object's code, not the
                        // EnrollmentCountry display text.
                        string Country = CountryObj?.Value;
                        // Both display strings must be non-empty. Otherwise the city list simply
                        // stays empty.
                        if (!Extensions.IsEmpty(EnrollmentCountry) && !Extensions.IsEmpty(EnrollmentState))
                        {
                            var resRes = await citiesService.GetCitiesAsync(Fusillade.Priority.UserInitiated, Country, stateCode);
                            if (resRes != null)
                            {
                                if (resRes != null && resRes?.cityBO?.Count > 0)
                                {
                                    CityList = new List<CityBO>(resRes?.cityBO);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{GetType().FullName}.{GetType().Name}");
                }
            }

        }

        /// <summary>
        /// Each gender command sets the shown label and the API code together, and clears the
        /// gender error.
        /// </summary>
        private void OnGenderMaleCommand()
        {
            Gender = Resources.Resources.Male;
            genderApi = "M";
            GenderHasError = false;
        }

        private void OnGenderFemaleCommand()
        {
            Gender = Resources.Resources.Female;
            genderApi = "F";
            GenderHasError = false;
        }
        #endregion
        /// <summary>
        /// The IsBusy guard ignores repeated taps while this or another busy operation runs. The
        /// checks run in a fixed order: connectivity, attribute validation (which scrolls to the
        /// first invalid field), terms, email match, then password match. Only after all of them
        /// pass is the request built.
        /// </summary>
        private async Task OnEnrollmentSubmitCommand()
        {
            if (IsBusy)
                return;

            using (new Busy(this))
            {
                try
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // Validate must run before HasErrors is read. ScrollToControlProperty is then
                    // given the first invalid property.
                    Validate();

                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }

                    if (IsTermsAndConditionsUnChecked)
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.Resources.PleaseAgreeTheTermsAndConditions);
                        return;
                    }


                    if (!ContactEmail.Equals(ConfirmContactEmail))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.Resources.ConfirmEmailMisMatch);
                        return;
                    }

                    if(!EnrollmentPassword.Equals(ConfirmPassword))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.Resources.ConfirmPasswordMismatch);
                        return;
                    }

                   

                    // In free-text mode, CityObj is replaced with a new object holding the typed
                    // city. The request's City then comes from the typed text rather than a picker
                    // item.
                    if (ShowAddCityEntry)
                    {
                        CityObj = new CityBO();
                        CityObj.CityCode = EnrollmentCity?.Trim();
                    }


                    using (new HUD())
                    {
                        // Each string field is trimmed, and each lookup field takes its selected
                        // object's code. A field left unselected gives null through the ?. chain
                        // instead of throwing.
                        SelroriaEnrollmentRequest selroriaEnrollmentRequest = new SelroriaEnrollmentRequest
                        {
                            title = TitleObj?.Combovalue,
                            selroria_name = FirstName?.Trim(),
                            selroria_mname = MiddleName?.Trim(),
                            selroria_surname = LastName?.Trim(),
                            gender = genderApi?.Trim(),
                            BirthDate = SelectedDate,
                            nationality = NationalityObj?.Value,
                            email = ContactEmail?.Trim(),
                            phone_type = PhoneType,
                            country_code = CountryCodeObj?.Value,
                            phone_number = EnrollmentPhoneNumber?.Trim(),
                            AdressType = AddressType,
                            Street_1 = StreetAddress?.Trim(),
                            PO_Box = PoBox?.Trim(),
                            Zip_code = ZipCode?.Trim(),
                            Country = CountryObj?.Value,
                            State = StateObj?.StateCode,
                            City = CityObj?.CityCode?.ToString(),
                            Password = EnrollmentPassword?.Trim()
                        };


                        // Copies the request for the DMP report. PhoneNumber joins code and number
                        // with no separator, so "44" and "7700" become "447700". DateOfBirth uses
                        // DateTime.ToString() in the current culture.
                        JoinSelroRiaDMPModel joinSelroRiaDMPModel = new JoinSelroRiaDMPModel
                        {
                            Titile = selroriaEnrollmentRequest?.title,
                            City = selroriaEnrollmentRequest?.City,
                            Country = selroriaEnrollmentRequest?.Country,
                            DateOfBirth = selroriaEnrollmentRequest?.BirthDate.ToString(),
                            EmailAddress = selroriaEnrollmentRequest?.email,
                            FristName = selroriaEnrollmentRequest?.selroria_name,
                            Gender = selroriaEnrollmentRequest?.gender,
                            LastName = selroriaEnrollmentRequest?.selroria_surname,
                            MiddleName = selroriaEnrollmentRequest?.selroria_mname,
                            Nationality = selroriaEnrollmentRequest?.nationality,
                            PhoneNumber = selroriaEnrollmentRequest?.country_code + selroriaEnrollmentRequest?.phone_number,
                            POBox = selroriaEnrollmentRequest?.PO_Box
                        };
                        var selroriaEnrollmentResponse = await _iSelroRiaService.EnrollmentAsync(Fusillade.Priority.UserInitiated, selroriaEnrollmentRequest, BaseService.AUTH_TOKEN);
                        var res = selroriaEnrollmentResponse;
                        var stringrequest = JsonConvert.SerializeObject(selroriaEnrollmentRequest);
                        // The outcomes are checked in order. A null response shows the generic
                        // message. A null ProcessStatus shows the error messages joined with
                        // commas, or the generic message if there are none. A status matching the
                        // Failure or NoContents enum name, ignoring case, is shown as is. A
                        // non-empty FlyerID is success, and anything else shows the generic
                        // message.
                        if (res != null)
                        {
                            if (res.ProcessStatus == null)
                            {
                                if (res.ErrorMessage != null && res.ErrorMessage.Count > 0)
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", res.ErrorMessage));
                                }
                                else
                                {
                                    AppUserFreindlyMessage.NullValueMessage();
                                }
                            }
                            else if (string.Equals(res?.ProcessStatus, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Failure), StringComparison.OrdinalIgnoreCase) || string.Equals(res?.ProcessStatus, System.Enum.GetName(typeof(OperationStatus), OperationStatus.NoContents), StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(res.ProcessStatus);
                            }
                            else if (!string.IsNullOrEmpty(res.FlyerID))

                            {
                               
                                    // The DMP report has its own try, so a failure there is logged
                                    // without stopping the success message and navigation.
                                    try
                                    {
                                        joinSelroRiaDMPModel.FrequsentFliyerNumber = res.FlyerID;
                                        if (oraclceDMP != null)
                                        {
                                            oraclceDMP.JoinSelroRia(joinSelroRiaDMPModel);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Utility.ErrorLog(e, $"{GetType().FullName}.{GetType().Name}Oracle");
                                    }


                                // The user sees the flyer ID before navigation. The modal is
                                // closed and the stack popped to root before the login page,
                                // carrying the new flyer ID, is pushed.
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Resources.Success, $"{Resources.Resources.SelroRiaEnrollmentSucessMessage} {res.FlyerID}", Resources.Resources.Ok.ToUpper());
                                string FlyerID = res?.FlyerID;

                                LoginPage loginPage = new LoginPage(FlyerID);

                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                                await PageService.GetPageServiceInstance.OnPopToRoot();
                                await PageService.GetPageServiceInstance.OnPushAsync(loginPage);
                            }
                            else
                            {
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();

                        }
                    }

                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{GetType().FullName}.{GetType().Name}");
                }
            }
        }

        /// <summary>
        /// Opens the terms page as a modal on top of the form.
        /// </summary>
        private async Task TermsAndConditions_Tapped()
        {
           SelroRiaTermsAndConditions selroRiaTermsAndConditions = new SelroRiaTermsAndConditions();
           selroRiaTermsAndConditions.BarBackgroundColor = Color.White;
           await PageService.GetPageServiceInstance.OnPushModalAsync(selroRiaTermsAndConditions);
        }

        private void ShowOrHidePassword_Clicked(bool isShowPassword)
        {
            IsShowPassword = !isShowPassword;
        }

        private void ShowOrHideConfirmPassword_Clicked(bool isShowConfirmPassword)
        {
            IsShowConfirmPassword = !isShowConfirmPassword;
        }

        /// <summary>
        /// Flipping both flags keeps them opposite. For example, an unchecked state (false/true)
        /// becomes checked (true/false), and submit's terms check then passes.
        /// </summary>
        private void OnActiveAndInActiveTermsAndConditions_Tapped()
        {
            IsTermsAndConditionsChecked = (!IsTermsAndConditionsChecked);
            IsTermsAndConditionsUnChecked = (!IsTermsAndConditionsUnChecked);
        }

        /// <summary>
        /// Flips all four city-mode flags and clears the city so a value from the other mode cannot
        /// carry over. For example, picker mode (Plus true, Minus false, ShowAdd false, ApiCity
        /// true) becomes the exact reverse.
        /// </summary>
        private void OnPlusAndMinusCity_Tapped()
        {
            IsPlusCityChecked = (!IsPlusCityChecked);
            IsMinusCityChecked = (!IsMinusCityChecked);
            ShowAddCityEntry = (!ShowAddCityEntry);
            ApiCityEnabled = (!ApiCityEnabled);
            EnrollmentCity = string.Empty;
        }

        private async Task CloseButtonClicked()
        {
            // The alert returns true only for the Yes button. No leaves the form open.
            var YesorNo = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Resources.AreYouSure, Resources.Resources.YouWillBeRedirectedToHomePage, Resources.Resources.Yes, Resources.Resources.No);
            if (YesorNo)
            {
                await PageService.GetPageServiceInstance.OnPopModalAsync();
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }

        /// <summary>
        /// Does nothing until Day, Month and Year are all non-empty. A rejected date clears
        /// BirthDate so the Required error appears, while an accepted one sets both BirthDate and
        /// SelectedDate. When the Ethiopian-calendar setting is on, the date is converted to
        /// Gregorian first.
        /// </summary>
        private async Task ValidateCustomDate()
        {
            string date = string.Empty;
            bool isValid = (!string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(Month) && !string.IsNullOrEmpty(Day));

            if (isValid)
            {
                // IsValidDate shows its own alert before returning false, so nothing more is
                // reported here.
                isValid =await IsValidDate(Day, Month, Year, Resources.Resources.DateOfBirth);
            }
            if (isValid)
            {
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    try
                    {
                        // Values outside the Int16 range throw here. The empty catch below
                        // swallows the error and leaves BirthDate and SelectedDate unchanged.
                        Int16 yyyy = Convert.ToInt16(Year);
                        int dd = Convert.ToInt16(Day);
                        
                        // The month number comes from MonthLists by name. If the name is not
                        // found, item is null, the next line throws, and the same catch swallows
                        // it.
                        var item = MonthLists.Where(i => i.MonthName == Month).FirstOrDefault();

                        DateTime gregorianDate = new EthiopianDate(yyyy, item.Value,dd).ToGregorianDate();

                        SelectedDate = gregorianDate;
                        // This path stores "yyyy-MM-dd" formatted with the resource culture,
                        // unlike the "dd-MM-yyyy" used by GetDate.
                        BirthDate = gregorianDate.ToString("yyyy-MM-dd", Resources.Resources.Culture);

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    date = GetDate(Day, Month, Year);
                    // A null result from GetDate means parsing failed. BirthDate then keeps its
                    // previous value instead of being cleared.
                    if (!string.IsNullOrEmpty(date))
                    {
                        BirthDate = date;
                    }
                }
            }
            else
            {
                BirthDate = string.Empty;
            }
        }

        /// <summary>
        /// Builds a Gregorian date by looking up the month number in MonthListsEN, padding day and
        /// month to two digits, and parsing "dd/MM/yyyy". For example, with "March" mapped to 3,
        /// ("7", "March", "1990") becomes "07/03/1990" and the method returns "07-03-1990".
        /// </summary>
        private string GetDate(string dd, string mmm, string yyyy)
        {
            DateTime birthDate = new DateTime();
            try
            {

                // An unknown month name gives null here, which produces text like "07//1990".
                // ParseExact rejects it and the method returns null.
                var mm = MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value.ToString();
                if (!string.IsNullOrEmpty(dd) && dd.Length == 1)
                {
                    dd = "0" + dd;
                }
                if (!string.IsNullOrEmpty(mm) && mm.Length == 1)
                {
                    mm = "0" + mm;
                }
                birthDate = DateTime.ParseExact(string.Format("{0}/{1}/{2}", dd, mm, yyyy), "dd/MM/yyyy", Resources.Resources.Culture);
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, "GetDate()");
                return null;
            }
            // SelectedDate is only set after a successful parse. On failure it is left untouched.
            SelectedDate = birthDate;
            return birthDate.ToString("dd-MM-yyyy",CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Day and year are converted before any check, so a non-numeric value throws from
        /// Convert.ToInt16 instead of returning false. On a false result the method has already
        /// shown an alert naming the field.
        /// </summary>
        private async Task<bool> IsValidDate(string dd, string mmm, string yyyy, string fieldName)
        {
            Int16 yyyy_ = Convert.ToInt16(yyyy);
            int dd_ = Convert.ToInt16(dd);


            // The Ethiopian check applies only when the field is DateOfBirth. A date counts as
            // valid if building the EthiopianDate and converting it does not throw. This branch
            // reads the Month property, not the mmm parameter.
            if (Settings.Current.ShowDateTimeInEthiopianCalendar && fieldName == Resources.Resources.DateOfBirth)
            {
                try
                {
                    var monthitemet = MonthLists.Where(i => i.MonthName == Month).FirstOrDefault();

                    DateTime gregorianDateet = new EthiopianDate(yyyy_, monthitemet.Value, dd_).ToGregorianDate();
                    return true;
                }
                catch (Exception)
                {
                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Resources.ErrorHasOccured, Resources.Resources.InvalidDateSelected + "/" + Resources.Resources.DateOfBirth, Resources.Resources.Ok.ToUpper());

                    return false;
                }
                
            }

            int mm = 0;
            // An unknown month name gives 0, which falls into the invalid-month branch below.
            mm =MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value ?? 0;
            

            if (mm < 1 || mm > 12)
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Resources.ErrorHasOccured, Resources.Resources.InvalidMonth + "/" + fieldName, Resources.Resources.Ok.ToUpper());
                return false;
            }
            else if (dd_ <= 0 || dd_ > DateTime.DaysInMonth(yyyy_, mm))
            {
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Resources.ErrorHasOccured, Resources.Resources.InvalidDay + "/" + fieldName, Resources.Resources.Ok.ToUpper());
                return false;
            }

            return true;

        }

        /// <summary>
        /// The action sheet offers the Home and Business labels. A cancel or null result keeps the
        /// previous label. The address code is then recomputed from whatever label is current, so
        /// Business becomes "B" and Home becomes "H".
        /// </summary>
        private async Task EnrollmentAddressType_Tapped()
        {
            if (IsBusy)
                return;
            using (new Busy(this))
            {
                List<string> EnrollmentAddressTypeList = new List<string> { Resources.Resources.HomeNumber, Resources.Resources.BusinessNumber };

                var removeUnutilizedAddressPhoneTask = PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.Resources.Address, Resources.Resources.Cancel,null,EnrollmentAddressTypeList.ToArray());

                var action = await removeUnutilizedAddressPhoneTask;


                if (action != null && !action.Equals(Resources.Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                {
                    this.EnrollmentAddressType = action;
                }

                // This mapping runs even after a cancel, which leaves AddressType matching the
                // unchanged label.
                if (EnrollmentAddressType.Equals(Resources.Resources.BusinessNumber.ToString()))
                {
                    AddressType = "B";
                }
                else if (EnrollmentAddressType.Equals(Resources.Resources.HomeNumber.ToString()))
                {
                    AddressType = "H";
                }

            }
        }

        /// <summary>
        /// Works the same way as the address handler, with three labels. Mobile maps to "Mobile",
        /// Home to "Home" and Business to "Business", and cancelling keeps the current label and
        /// its code.
        /// </summary>
        private async Task EnrollmentPhoneType_Tapped()
        {
            if (IsBusy)
                return;
            using (new Busy(this))
            {
                List<string> EnrollmentPhoneTypeList = new List<string> { Resources.Resources.MobileNumber, Resources.Resources.HomeNumber, Resources.Resources.BusinessNumber };

                var removeUnutilizedPhoneTypeTask = PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.Resources.PhoneNumber, Resources.Resources.Cancel, null,EnrollmentPhoneTypeList.ToArray());

                var action = await removeUnutilizedPhoneTypeTask;
                
                if (action != null && !action.Equals(Resources.Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                {
                    this.EnrollmentPhoneType = action;
                }

                if (EnrollmentPhoneType.Equals(Resources.Resources.MobileNumber.ToString()))
                {
                    PhoneType = "Mobile";
                }
                else if (EnrollmentPhoneType.Equals(Resources.Resources.HomeNumber.ToString()))
                {
                    PhoneType = "Home";
                }
                else if (EnrollmentPhoneType.Equals(Resources.Resources.BusinessNumber.ToString()))
                {
                    PhoneType = "Business";
                }
            }
        }
    }
}
