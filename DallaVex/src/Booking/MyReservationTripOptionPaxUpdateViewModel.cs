/*
 * Edits the travel document, contact, meal and frequent flyer details of passengers on an existing
 * reservation, then sends them back in one update request. PreparePassengerDetail loads the lookup
 * lists, the service request catalogue and the travel start date. InitializeSelectedPaxDetailAsync
 * then loads one selected passenger at a time into the bound properties. Each command handler
 * writes the form back into the matching passenger inside InitializeSeatsMTOResponse. It then
 * either moves to the next selected passenger or, for the last one, posts the whole passenger
 * list. Birth and expiry dates are entered as day, month and year parts and rebuilt into
 * yyyy-MM-dd strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Microblink.Forms.Core;
using Microblink.Forms.Core.Overlays;
using Microblink.Forms.Core.Recognizers;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// InitializeSeatsMTOResponse and PassengerList are public and are read here, never created
    /// here. While either is null, loading a passenger does nothing. The handlers edit the
    /// passengers inside InitializeSeatsMTOResponse in place, so edits made for several passengers
    /// stay in that object until the final request carries all of them at once.
    /// </summary>
    public class MyReservationTripOptionPaxUpdateViewModel : BaseViewModel
    {
        #region Model Bind Property
        /// <summary>
        /// Holds the passengerIndex of the passenger shown in the form, and starts at 0.
        /// InitializeSelectedPaxDetailAsync only picks a passenger whose index is greater than this
        /// value, so repeated calls move forward through PassengerList and never return to an
        /// earlier passenger. All handlers use this index to find the entry in pnr.passengers to
        /// edit.
        /// </summary>
        private int SelectedPax;
        private string _phoneNumber;
        private string _countryCode;
        private string _passportNumber;
        private string _email;
        private string _dateOfBirth;
        private string _documentType;
        private string _issuingCountry;
        private string _expiryDate;
        private string _nationality;
        private string _countryOfBirth;
        private string _selectedPassengerName;
        private string _submitButtonText;
        /// <summary>
        /// These three fields hold the birth date as separate text parts. The month part is a month
        /// name, not a number: an Ethiopian month name from MonthLists when the Ethiopian calendar
        /// setting is on, otherwise a localized Gregorian name from MonthListsEN.
        /// </summary>
        private string year;
        private string day;
        private string month;
        /// <summary>
        /// These three fields hold the expiry date parts. Unlike the birth date, the expiry month
        /// is always looked up in MonthListsEN, so the expiry date is read as a Gregorian date even
        /// when the Ethiopian calendar setting is on.
        /// </summary>
        private string expiryYear;
        private string expiryDay;
        private string expiryMonth;
        /// <summary>
        /// InitializeSelectedPaxDetailAsync sets this to true once the loaded passenger is the last
        /// one marked for update. From then on, every handler posts the update request instead of
        /// moving to another passenger. No code here sets it back to false.
        /// </summary>
        private bool submitPaxDetail;
        /// <summary>
        /// ValidateCustomDate recomputes this flag. It is true when any of the six date parts is
        /// missing, names an unknown month, or gives an impossible day. Only
        /// UpdatePaxCommand_Clicked reads it, together with HasErrors.
        /// </summary>
        private bool hasErrorCustomDate;
        /// <summary>
        /// Holds the parsed birth date. A year of 1 is DateTime's default value, and
        /// InitializeSelectedPaxDetailAsync uses it to tell that no birth date has been parsed.
        /// </summary>
        public DateTime BirthDateTime
        {
            get => birthDateTime;
            set => SetPropertyChanged(ref birthDateTime, value);
        }

        /// <summary>
        /// Source for the six-month validity check in UpdatePaxCommand_Clicked. It is set from
        /// ExpiryDate when a passenger is loaded and parsed again just before the check.
        /// DateTime.MinValue skips the check.
        /// </summary>
        public DateTime ExpiryDateTime
        {
            get => expiryDateTime;
            set => SetPropertyChanged(ref expiryDateTime, value);
        }

        private bool isPlatformAndroid;
        private bool isPlatformiOS;
        private string frequentFlyerProgram;
        private string frequentFlyerNumber;
        /// <summary>
        /// Set by PreparePassengerDetail from the departure of the first segment it finds. It stays
        /// at DateTime.MinValue when nothing can be parsed, and in that case
        /// UpdatePaxCommand_Clicked skips the passport validity check.
        /// </summary>
        private DateTime TravelCommencmentDate;
        private DateTime birthDateTime;
        private DateTime expiryDateTime;
        private string mealRequest;
        private string specialServiceRequest;
        /// <summary>
        /// Catalogue of meal and special service requests, cached by PreparePassengerDetail.
        /// InitializeSelectedPaxDetailAsync filters it again for each passenger's type, so it is
        /// fetched once and reused for every passenger.
        /// </summary>
        private ServiceRequestResponse serviceRequestResponse;
        private readonly IServiceRequestService serviceRequestService;

        /// <summary>
        /// Created in the constructor. It stays null if the scanner factory is not registered or
        /// creation throws. PassportScanner_Clicked then fails at Scan, inside its catch block, and
        /// the failure is only logged.
        /// </summary>
        private IMicroblinkScanner blinkID;
        public IMrtdRecognizer mrtdRecognizer;
        public ISuccessFrameGrabberRecognizer mrtdSuccessFrameGrabberRecognizer;

        /// <summary>
        /// Display name of the chosen meal. The handlers never write this string to the booking:
        /// they write MealRequestObj.Code. The picker must therefore keep MealRequestObj in step
        /// with this text.
        /// </summary>
        [Display(Name = "MealRequest_Star", ResourceType = typeof(Resources))]
        public string MealRequest
        {
            get => mealRequest;
            set
            {
                mealRequest = value;
                SetPropertyChanged(nameof(MealRequest));
                ValidateProperty(value, nameof(MealRequest));
            }
        }

        public Meal MealRequestObj { get; set; }

        public List<Meal> MealRequestList { get; set; }

        public string SpecialServiceRequest
        {
            get => specialServiceRequest;
            set
            {
                specialServiceRequest = value;
                SetPropertyChanged(nameof(SpecialServiceRequest));
            }
        }

        public SpecialService SpecialServiceRequestObj { get; set; }

        public List<SpecialService> SpecialServiceRequestList { get; set; }
        public List<MonthList> MonthLists { get; set; }
        public List<MonthList> MonthListsEN { get; set; }

        private bool isPassengerAdult;
        private bool isPassengerChild;
        private bool isPassengerInfant;
        private bool isFromTicketConfirmationPage;
        private ObservableCollection<SelectedPNRPassenger> _passengerList;

        public bool IsFromTicketConfirmationPage
        {
            get => isFromTicketConfirmationPage;
            set => SetPropertyChanged(ref isFromTicketConfirmationPage, value);
        }

        public bool IsPassengerAdult
        {
            get => isPassengerAdult;
            set => SetPropertyChanged(ref isPassengerAdult, value);
        }

        public bool IsPassengerChild
        {
            get => isPassengerChild;
            set => SetPropertyChanged(ref isPassengerChild, value);
        }

        public bool IsPassengerInfant
        {
            get => isPassengerInfant;
            set => SetPropertyChanged(ref isPassengerInfant, value);
        }

        public bool IsPlatformAndroid
        {
            get => isPlatformAndroid;
            set => SetPropertyChanged(ref isPlatformAndroid, value);
        }

        public bool IsPlatformiOS
        {
            get => isPlatformiOS;
            set => SetPropertyChanged(ref isPlatformiOS, value);
        }

        /// <summary>
        /// When FrequentFlyerProgramObj is null, the handlers write this raw text as the airline of
        /// the frequent flyer entry. Otherwise they use the picked program's Value.
        /// </summary>
        [Display(Name = "FrequentFlyerProgram", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FrequentFlyerProgramIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        public string FrequentFlyerProgram
        {
            get => frequentFlyerProgram;
            set
            {
                frequentFlyerProgram = value;
                SetPropertyChanged(nameof(FrequentFlyerProgram));
                ValidateProperty(value, nameof(FrequentFlyerProgram));
            }
        }

        /// <summary>
        /// The number must be 5 to 11 characters long. For example, "1234" fails the length rule,
        /// and "12345678901" is the longest value that passes.
        /// </summary>
        [Display(Name = "FrequentFlyerNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FrequentFlyerNoIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        [StringLength(11, MinimumLength = 5, ErrorMessageResourceName = "StringLengthMustBeBetween5and11",
            ErrorMessageResourceType = typeof(Resources))]
        public string FrequentFlyerNumber
        {
            get => frequentFlyerNumber;
            set
            {
                // A blank or whitespace-only entry becomes null before it is stored and validated.
                // Input such as "   " therefore fails Required instead of StringLength, and
                // AddFrequentFlyerProgramCommand_Clicked treats it as missing.
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    value = null;
                }

                frequentFlyerNumber = value;
                ValidateProperty(value, nameof(FrequentFlyerNumber));
                SetPropertyChanged(nameof(FrequentFlyerNumber));
            }
        }

        public FrequentFlyerProgram FrequentFlyerProgramObj { get; set; }

        public List<FrequentFlyerProgram> FrequentFlyerProgramList { get; set; }


        /// <summary>
        /// Each entry's PassengerIndex links it to pnr.passengers[].passengerIndex.
        /// IsUserSelectForUpdate marks the passengers that InitializeSelectedPaxDetailAsync will
        /// step through, in list order.
        /// </summary>
        public ObservableCollection<SelectedPNRPassenger> PassengerList
        {
            get => _passengerList;
            set
            {
                _passengerList = value;
                SetPropertyChanged(nameof(PassengerList));
            }
        }

        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }

        [Display(Name = "Email", ResourceType = typeof(Resources))]
        [EmailAddress]
        [Required(ErrorMessageResourceName = "EmailIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Email
        {
            // The getter trims the value, so the email written to the booking has no surrounding
            // spaces. The setter, however, validates the value exactly as it was passed in.
            get => _email?.Trim();
            set
            {
                SetPropertyChanged(ref _email, value);
                ValidateProperty(value, nameof(Email));
            }
        }


        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string ExpiryDay
        {
            get => expiryDay;
            // Each non-empty assignment re-runs ValidateCustomDate, which rebuilds both the birth
            // and expiry dates from all six parts. An empty assignment skips it, so
            // hasErrorCustomDate keeps its last result until another part is set.
            set
            {
                SetPropertyChanged(ref expiryDay, value);
                if (!string.IsNullOrEmpty(expiryDay))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string ExpiryMonth
        {
            get => expiryMonth;
            set
            {
                SetPropertyChanged(ref expiryMonth, value);
                if (!string.IsNullOrEmpty(expiryMonth))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string ExpiryYear
        {
            get => expiryYear;
            set
            {
                SetPropertyChanged(ref expiryYear, value);
                if (!string.IsNullOrEmpty(expiryYear))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string Day
        {
            get => day;
            set
            {
                // While a passenger loads, Day, Month and Year are assigned one after another. The
                // earlier calls to ValidateCustomDate therefore see a partly filled date and raise
                // the flag, and only the last assignment gives the final result.
                SetPropertyChanged(ref day, value);
                if (!string.IsNullOrEmpty(day))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string Month
        {
            get => month;
            set
            {
                SetPropertyChanged(ref month, value);
                if (!string.IsNullOrEmpty(month))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string Year
        {
            get => year;
            set
            {
                SetPropertyChanged(ref year, value);
                if (!string.IsNullOrEmpty(year))
                {
                    ValidateCustomDate();
                }
            }
        }


        [StringLength(32, ErrorMessageResourceName = "StringLengthMustBe32",
            ErrorMessageResourceType = typeof(Resources))]
        [RegularExpression("^[0-9]*$", ErrorMessageResourceName = "PhoneNumbersMustBeNumericOnly",
            ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "PhoneNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string PhoneNumber
        {
            // The getter trims, but the regex checks the value as passed to the setter. For
            // example, "0911" passes, while "+251" and "09 11" fail the digits-only rule.
            get => _phoneNumber?.Trim();
            set
            {
                SetPropertyChanged(ref _phoneNumber, value);
                ValidateProperty(value, nameof(PhoneNumber));
            }
        }

        /// <summary>
        /// When a passenger loads, this holds the code from the booking. UpdateUIElementDataAsync
        /// replaces it with the matching list entry's Label. The code that is written back comes
        /// from CountryCodeObj.Value.
        /// </summary>
        [Display(Name = "CountryCode", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "CountryCodeIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string CountryCode
        {
            get => _countryCode;
            set
            {
                SetPropertyChanged(ref _countryCode, value);
                ValidateProperty(value, nameof(CountryCode));
            }
        }

        public List<CountryPhoneCode> CountryCodeList { get; set; }

        public List<DocumentType> DocumentTypeList { get; set; }

        public List<Nationality> NationalityList { get; set; }

        public List<Country> IssuingCountryList { get; set; }

        public CountryPhoneCode CountryCodeObj { get; set; }

        public Nationality NationalityObj { get; set; }

        public DocumentType DocumentTypeObj { get; set; }

        public Country IssuingCountryObj { get; set; }


        public string SubmitButtonText
        {
            get => _submitButtonText?.Trim();
            set
            {
                SetPropertyChanged(ref _submitButtonText, value);
                ValidateProperty(value, nameof(SubmitButtonText));
            }
        }

        public string SelectedPassengerName
        {
            get => _selectedPassengerName?.Trim();
            set
            {
                SetPropertyChanged(ref _selectedPassengerName, value);
                ValidateProperty(value, nameof(SelectedPassengerName));
            }
        }

        public string CountryOfBirth
        {
            get => _countryOfBirth?.Trim();
            set
            {
                SetPropertyChanged(ref _countryOfBirth, value);
                ValidateProperty(value, nameof(CountryOfBirth));
            }
        }

        [Display(Name = "BirthDate", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BirthDateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string DateOfBirth
        {
            // Holds a yyyy-MM-dd string. ValidateCustomDate clears it first and only sets it when
            // the day, month and year parts form a valid date, so invalid parts leave it null and
            // Required reports it.
            get => _dateOfBirth?.Trim();
            set
            {
                SetPropertyChanged(ref _dateOfBirth, value);
                ValidateProperty(value, nameof(DateOfBirth));
            }
        }

        [RegularExpression("^[a-zA-Z0-9]+$", ErrorMessageResourceName = "DocumentNumberMustBLettersAndNumericOnly",
            ErrorMessageResourceType = typeof(Resources))]
        [StringLength(14, ErrorMessageResourceName = "StringLengthMustBe14",
            ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "DocumentNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DocumentNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string DocumentNumber
        {
            // The value is stored upper-cased, but validation checks it as typed. The regex
            // accepts both cases, so "ab12" passes and is stored as "AB12". Values longer than 14
            // characters, or with spaces or punctuation, fail.
            get => _passportNumber?.Trim();
            set
            {
                SetPropertyChanged(ref _passportNumber, value?.ToUpper());
                ValidateProperty(value, nameof(DocumentNumber));
            }
        }

        [Display(Name = "DocumentType", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DocumentTypeIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string DocumentType
        {
            get => _documentType?.Trim();
            set
            {
                SetPropertyChanged(ref _documentType, value);
                ValidateProperty(value, nameof(DocumentType));
            }
        }

        [Display(Name = "IssuingCountry", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "IssuingCountryIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string IssuingCountry
        {
            get => _issuingCountry?.Trim();
            set
            {
                SetPropertyChanged(ref _issuingCountry, value);
                ValidateProperty(value, nameof(IssuingCountry));
            }
        }

        [Display(Name = "ExpiryDate", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "ExpiryDateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string ExpiryDate
        {
            // Rebuilt by ValidateCustomDate from ExpiryDay, ExpiryMonth and ExpiryYear in
            // yyyy-MM-dd form. UpdatePaxCommand_Clicked parses it into ExpiryDateTime and also
            // copies it unchanged into documentInfo.expirationDate.
            get => _expiryDate?.Trim();
            set
            {
                SetPropertyChanged(ref _expiryDate, value);
                ValidateProperty(value, nameof(ExpiryDate));
            }
        }

        [Display(Name = "Nationality", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "NationalityIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Nationality
        {
            get => _nationality?.Trim();
            set
            {
                SetPropertyChanged(ref _nationality, value);
                ValidateProperty(value, nameof(Nationality));
            }
        }

        public ICommand UpdatePaxCommandClicked { private set; get; }
        public ICommand UpdateMealCommandClicked { private set; get; }
        public ICommand AddFrequentFlyerProgramCommandClicked { private set; get; }
        public ICommand PassportScannerCommand { private set; get; }

        /// <summary>
        /// PreparePassengerDetail fills these picker sources with Add and nothing here clears them,
        /// so each further call appends another full copy of each list.
        /// </summary>
        public List<PopupDataPickerModel> PopupCountryCodePicker = new List<PopupDataPickerModel>();
        public List<PopupDataPickerModel> PopupDocumentTypePicker = new List<PopupDataPickerModel>();
        public List<PopupDataPickerModel> PopupNationalityPicker = new List<PopupDataPickerModel>();
        public List<PopupDataPickerModel> PopupIssuingCountryPicker = new List<PopupDataPickerModel>();
        private MyReservationService myReservationService;
        private CountryPhoneCodeService countryPhoneCodeService;
        private INationalityService nationalityService;
        private ICountryService countryService;
        private readonly IFrequentFlyerProgramService frequentFlyerProgramService;
        #endregion


        /// <summary>
        /// Wires each command to its handler and builds the service objects. The lookup lists start
        /// out empty rather than null, so label lookups and filtering work before
        /// PreparePassengerDetail has loaded the real data.
        /// </summary>
        public MyReservationTripOptionPaxUpdateViewModel()
        {
            AddFrequentFlyerProgramCommandClicked = new Command(() =>
            {
                AddFrequentFlyerProgramCommand_Clicked();
            });
            UpdatePaxCommandClicked = new Command(() =>
            {
                UpdatePaxCommand_Clicked();
            });

            UpdateMealCommandClicked = new Command(() =>
            {
                UpdateMealCommand_Clicked();
            });

            PassportScannerCommand = new Command(() =>
            {
                PassportScanner_Clicked();
            });
            frequentFlyerProgramService = new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService());

            var apiCountryPhoneCodeService = new ApiCountryPhoneCodeService();
            countryPhoneCodeService = new CountryPhoneCodeService(apiCountryPhoneCodeService);
            myReservationService = new MyReservationService(new ApiMyReservationService(null));
            var apiNationalityService = new ApiNationalityService();
            nationalityService = new NationalityService(apiNationalityService);

            var apiCountryService = new ApiCountryService();
            countryService = new CountryService(apiCountryService);
            NationalityList = new List<Nationality>();
            IssuingCountryList = new List<Country>();
            DocumentTypeList = new List<DocumentType>();
            FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
            MealRequestList = new List<Meal>();
            SpecialServiceRequestList = new List<SpecialService>();
            serviceRequestService = new ServiceRequestService(new ApiServiceRequestService(Keys.MicroServiceUrl));

            try
            {
                // Only iOS gets the iOS license key. Every other runtime platform uses the Android
                // key.
                var key = Device.RuntimePlatform == Device.iOS
                    ? Keys.BlinkID_iOS_licenseKey
                    : Keys.BlinkID_Android_licenseKey;

                // The null-conditional means a missing factory registration leaves blinkID null
                // without throwing. An exception during creation is caught and logged, with the
                // same result.
                blinkID = DependencyService.Get<IMicroblinkScannerFactory>()?.CreateMicroblinkScanner(key);
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Configures a machine-readable travel document scan and starts it. Nothing in this method
        /// reads the recognition result. Any exception, including one from a null blinkID, is
        /// logged and otherwise ignored.
        /// </summary>
        private void PassportScanner_Clicked()
        {
            try
            {
                // The HUD is disposed when the method returns, which happens right after Scan has
                // been called.
                using var hud = new HUD();
                try
                {
                    // The analytics call has its own try block, so a tracking failure does not
                    // stop the scan from starting.
                    Analytics.TrackEvent("Passport_Scanner_Started_MyTrip",
                        new Dictionary<string, string>
                        {
                            {"AppVersion", $"{DependencyService.Get<IAppVersionProvider>()?.AppVersion}  ({DependencyService.Get<IAppVersionProvider>()?.AppBuild})"}
                        });
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, GetType().FullName);
                }

                mrtdRecognizer = DependencyService.Get<IMrtdRecognizer>();
                // The recognizer returns no full document image, allows special characters, and
                // rejects results that fail verification.
                mrtdRecognizer.ReturnFullDocumentImage = false;
                mrtdRecognizer.AllowSpecialCharacters = true;
                mrtdRecognizer.AllowUnverifiedResults = false;

                // The frame grabber wraps the document recognizer, and the collection holds only
                // that wrapper with a single result allowed. Only the wrapped recognizer takes
                // part in the scan.
                mrtdSuccessFrameGrabberRecognizer = DependencyService.Get<ISuccessFrameGrabberRecognizerFactory>()
                    .CreateSuccessFrameGrabberRecognizer(mrtdRecognizer);

                var recognizerCollection = DependencyService.Get<IRecognizerCollectionFactory>()
                    .CreateRecognizerCollection(new[] { mrtdSuccessFrameGrabberRecognizer });

                recognizerCollection.AllowMultipleResults = false;

                var mrzScanningOverlay = DependencyService.Get<IDocumentVerificationOverlaySettingsFactory>()
                    .CreateDocumentVerificationOverlaySettings(recognizerCollection);

                mrzScanningOverlay.ScanningDoneSplashMessage = "Passport scanning done.";
                mrzScanningOverlay.FirstSideInstructions = Resources.PlacePassportInfrontOfCamera;
                mrzScanningOverlay.FirstSideSplashMessage = Resources.PassportScanner;

                blinkID.Scan(mrzScanningOverlay);
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Saves the meal choice for the passenger in SelectedPax. Like the other handlers, it
        /// either posts all passengers or moves on to the next selected one. It stops early with a
        /// message when offline and does nothing while IsBusy is true.
        /// </summary>
        public async void UpdateMealCommand_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            if (IsBusy)
            {
                return;
            }

            using var busy = new Busy(this);
            // Unlike UpdatePaxCommand_Clicked, this handler does not check HasErrors after
            // Validate, so the meal update goes ahead whatever state the other fields are in.
            Validate();
            if (InitializeSeatsMTOResponse?.pnr?.passengers != null && InitializeSeatsMTOResponse.pnr.passengers.Count > 0)
            {
                // Only the first passenger's passengerInfo is checked here. When it is null, no
                // passenger is edited, but the code still goes on to post or to move to the next
                // passenger.
                if (InitializeSeatsMTOResponse.pnr.passengers[0]?.passengerInfo != null)
                {
                    // Every passenger whose index equals SelectedPax gets any missing preferences
                    // objects created. The meal code from MealRequestObj is then written; a null
                    // MealRequestObj or Code clears the meal preference.
                    foreach (var p in InitializeSeatsMTOResponse?.pnr?.passengers.Where(p => p.passengerIndex == SelectedPax).ToList())
                    {
                        if (p!=null)
                        {
                            if (p.preferences == null)
                            {
                                p.preferences = new PreferencesInitializeSeats();
                            }

                            if (p.preferences.specialPreferences == null)
                            {
                                p.preferences.specialPreferences = new SpecialPreferencesInitializeSeats();
                            }

                            p.preferences.specialPreferences.mealPreference = MealRequestObj?.Code;
                            if (p.preferences.specialPreferences?.specialRequests == null)
                            {
                                // Makes sure specialRequests is an empty list rather than null in
                                // the request that is sent.
                                p.preferences.specialPreferences.specialRequests = new List<object>();
                            }
                        }
                    }
                }

                // The request carries the whole passenger list, so edits kept in memory for
                // earlier passengers are sent along with this one.
                if (submitPaxDetail)
                {
                    using var hud1 = new HUD();
                    try
                    {
                        var request = new PassengerDetailUpdateRequest();
                        // The request takes the booking reference from pnr.reloc and the cookies
                        // and contact from the loaded response. businessLoyalty is sent as null.
                        request.PNR = InitializeSeatsMTOResponse.pnr.reloc;
                        request.cookieSabreDataRequest = new CookieSabreDataRequest();
                        request.cookieSabreDataRequest.SabreCookies =
                            InitializeSeatsMTOResponse?.cookieSabreDataRequest?.SabreCookies;
                        var passengersDetail = new PassengersDetailUpdateRequest();
                        passengersDetail.contact = InitializeSeatsMTOResponse?.pnr?.contact;
                        passengersDetail.passengers = InitializeSeatsMTOResponse?.pnr?.passengers;
                        passengersDetail.businessLoyalty = null;
                        request.PassengersDetail = passengersDetail;

                        var updatePaxResponse =
                            await myReservationService.PassnegerDetailUpdateMTO(Priority.UserInitiated,
                                request, "Bearer OAUTH-TOKEN");


                        if (updatePaxResponse != null &&
                            updatePaxResponse.StatusAPI == "SUCCESS")
                        {
                            // Two pops return the user two pages back before the success toast is
                            // shown.
                            await PageService.GetPageServiceInstance.OnPopAsync();
                            await PageService.GetPageServiceInstance.OnPopAsync();

                            Extensions.ToToast(Resources.UpdateMealPreferenceSuccessfullyUpdated,
                                toastNotificationType: ToastNotificationType.Success);
                        }
                        else if (updatePaxResponse != null && updatePaxResponse.ErrorList?.Count > 0)
                        {
                            var errMessage = updatePaxResponse.ErrorList[0];
                            if (errMessage != null)
                            {
                                Extensions.ToToast(errMessage, toastNotificationType: ToastNotificationType.Error);
                            }
                        }
                        else if (updatePaxResponse?.MessageAPI != null)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage($"{updatePaxResponse?.MessageAPI} {(updatePaxResponse.ErrorList?.Count > 0 ? String.Join(",", updatePaxResponse.ErrorList) : "")}");
                        }
                        else
                        {
                            Extensions.ToToast(Resources.ErrorWhileUpdatingPassengerDetails, toastNotificationType: ToastNotificationType.Error);
                        }
                    }
                    catch (Exception e)
                    {
                        // The log entry includes the whole response object along with the
                        // exception.
                        Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name,
                            InitializeSeatsMTOResponse);
                    }
                }
                else
                {
                    // When this was not the last selected passenger, the edits stay in memory and
                    // the form loads the next one.
                    await InitializeSelectedPaxDetailAsync();
                }

            }
            else
            {
                Extensions.ToToast(Resources.IncompletePassengersDetailsPleaseTryAgain, toastNotificationType: ToastNotificationType.Info);
            }
        }

        /// <summary>
        /// Adds or replaces the frequent flyer entry of the passenger in SelectedPax, then posts or
        /// moves on like the other handlers. Any exception is logged together with the booking
        /// reference.
        /// </summary>
        public async void AddFrequentFlyerProgramCommand_Clicked()
        {
            try
            {
                // Both required values are checked before connectivity. The FrequentFlyerNumber
                // setter has already turned blank input into null, so whitespace counts as
                // missing.
                if (FrequentFlyerProgram == null)
                {
                    Extensions.ToToast(Resources.FrequentFlyerProgramIsRequired, toastNotificationType: ToastNotificationType.Error);
                    return;
                }

                if (FrequentFlyerNumber == null)
                {
                    Extensions.ToToast(Resources.FrequentFlyerNumberIsRequired, toastNotificationType: ToastNotificationType.Error);
                    return;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                if (IsBusy)
                {
                    return;
                }

                using var busy = new Busy(this);
                Validate();
                if (InitializeSeatsMTOResponse?.pnr?.passengers != null && InitializeSeatsMTOResponse.pnr.passengers.Count > 0)
                {
                    if (InitializeSeatsMTOResponse.pnr.passengers[0]?.passengerInfo != null)
                    {

                        foreach (var p in InitializeSeatsMTOResponse?.pnr?.passengers.Where(p => p.passengerIndex == SelectedPax).ToList())
                        {
                            // When the passenger already has frequent flyer entries, every entry
                            // gets the same new airline and number. The continue then skips the
                            // code below that would create a new list.
                            if (p?.preferences?.frequentFlyer != null)
                            {
                                if (p?.preferences?.frequentFlyer.Count > 0)
                                {
                                    foreach (var ff in p?.preferences?.frequentFlyer)
                                    {
                                        if (FrequentFlyerProgramObj == null)
                                        {
                                            ff.airline = FrequentFlyerProgram;
                                            ff.number = FrequentFlyerNumber;
                                        }
                                        else
                                        {
                                            // A program picked from the list wins over the typed
                                            // text. Its Value is written as the airline.
                                            ff.airline = FrequentFlyerProgramObj.Value;
                                            ff.number = FrequentFlyerNumber;
                                        }
                                    }
                                    continue;
                                }
                            }

                            if (p != null)
                            {
                                if (p.preferences == null)
                                {
                                    p.preferences = new PreferencesInitializeSeats();
                                }    
                                
                                if (p.preferences?.frequentFlyer == null)
                                {
                                    p.preferences.frequentFlyer = new List<FrequentFlyerInitializeSeats>();
                                }
                                p.preferences.frequentFlyer = new List<FrequentFlyerInitializeSeats>();
                                // The list is replaced with a single new entry, so a passenger
                                // without existing entries ends up with exactly one.
                                p.preferences.frequentFlyer.Add(new FrequentFlyerInitializeSeats
                                {
                                    airline = FrequentFlyerProgramObj == null ? FrequentFlyerProgram : FrequentFlyerProgramObj.Value,
                                    number = FrequentFlyerNumber
                                });
                            }
                        }
                    }

                    if (submitPaxDetail)
                    {
                        using var hud1 = new HUD();
                        try
                        {
                            var request = new PassengerDetailUpdateRequest();
                            request.PNR = InitializeSeatsMTOResponse.pnr.reloc;
                            request.cookieSabreDataRequest = new CookieSabreDataRequest();
                            request.cookieSabreDataRequest.SabreCookies =
                                InitializeSeatsMTOResponse?.cookieSabreDataRequest?.SabreCookies;
                            var passengersDetail = new PassengersDetailUpdateRequest();
                            passengersDetail.contact = InitializeSeatsMTOResponse?.pnr?.contact;
                            passengersDetail.passengers = InitializeSeatsMTOResponse?.pnr?.passengers;
                            passengersDetail.businessLoyalty = null;


                            request.PassengersDetail = passengersDetail;
                            var updatePaxResponse = await myReservationService.PassnegerDetailUpdateMTO(
                                Priority.UserInitiated, request,
                                "Bearer OAUTH-TOKEN");

                            JsonConvert.SerializeObject(updatePaxResponse);
                            JsonConvert.SerializeObject(request);
                            if (updatePaxResponse != null &&
                                updatePaxResponse.StatusAPI == "SUCCESS")
                            {
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                Extensions.ToToast(Resources.FrequentFlyerSuccessfullyAdded,
                                    toastNotificationType: ToastNotificationType.Success);
                            }
                            else if (updatePaxResponse != null && updatePaxResponse.ErrorList?.Count > 0)
                            {
                                var errMessage = updatePaxResponse.ErrorList[0];
                                if (errMessage != null)
                                {
                                    Extensions.ToToast(errMessage.ToString(), toastNotificationType: ToastNotificationType.Error);
                                }
                            }
                            else if (updatePaxResponse?.MessageAPI != null)
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{updatePaxResponse?.MessageAPI} {(updatePaxResponse.ErrorList?.Count > 0 ? String.Join(",", updatePaxResponse.ErrorList) : "")}");
                            }
                            else
                            {
                                Extensions.ToToast(Resources.ErrorWhileUpdatingPassengerDetails, toastNotificationType: ToastNotificationType.Error);
                            }
                        }
                        catch (Exception e)
                        {
                            Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name,
                                InitializeSeatsMTOResponse);
                        }
                    }
                    else
                    {
                        await InitializeSelectedPaxDetailAsync();
                    }
                }
                else
                {
                    Extensions.ToToast(Resources.IncompletePassengersDetailsPleaseTryAgain, toastNotificationType: ToastNotificationType.Info);
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + InitializeSeatsMTOResponse?.pnr?.reloc);
            }
        }

        /// <summary>
        /// Validates the full form, checks passport validity against the travel date, and writes
        /// contact and document data into the booking. It then posts or moves to the next
        /// passenger. Exceptions outside the request are logged with the booking reference.
        /// </summary>
        public async void UpdatePaxCommand_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            try
            {
                if (IsBusy)
                {
                    return;
                }

                using var busy = new Busy(this);
                Validate();
                // FrequentFlyerNumber and FrequentFlyerProgram are passed to InValidateProp after
                // Validate and before the HasErrors check.
                InValidateProp(FrequentFlyerNumber, nameof(FrequentFlyerNumber));
                InValidateProp(FrequentFlyerProgram, nameof(FrequentFlyerProgram));

                // Form errors or a bad date part stop the save. The validation result is collected
                // and the page scrolls to the first invalid property.
                if (HasErrors || hasErrorCustomDate)
                {
                    GetModelValidationResult();
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                try
                {
                    if (ExpiryDate != null)
                    {
                        // ExpiryDate is built by GetDate as yyyy-MM-dd, which the invariant
                        // culture parses. If parsing fails, the failure is logged with both
                        // cultures, and ExpiryDateTime keeps its earlier value for the check
                        // below.
                        ExpiryDateTime = DateTime.Parse(ExpiryDate,
                            CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name +
                                            ",selected lang=" +
                                            Resources.Culture.ToString() +
                                            ",devce lang=" +
                                            CultureInfo.CurrentCulture +
                                            ",val=" + ExpiryDate);
                }


                if (TravelCommencmentDate != DateTime.MinValue)
                {
                    // The validity check runs only when both the travel date and the expiry date
                    // are known.
                    if (ExpiryDateTime != DateTime.MinValue)
                    {
                        // Six-month passport validity check, counted in whole months from the
                        // travel start to expiry. The last calendar month counts only when the
                        // expiry day is not before the travel day.
                        // Example: travel on day 20 and expiry on day 5 drops one month from the
                        // calendar month difference.
                        // With expiry on day 25 instead, the calendar month difference counts as is.
                        // Result is in months: 12 per year of difference plus the month difference
                        // minus one when the expiry day is before the travel day. A value of 6 or
                        // more passes, and below 6 adds an
                        // error to ExpiryDate, which the HasErrors check after this block then
                        // reports.
                        var futureToCheck = (12 * (ExpiryDateTime.Year - TravelCommencmentDate.Year) +
                                             ExpiryDateTime.Month -
                                             TravelCommencmentDate.Month - (ExpiryDateTime.Day < TravelCommencmentDate.Day ? 1 : 0));
                        // Worked case: travel in month 3 on day 20, expiry in month 9 of the same
                        // year on day 19, gives 0 + 9 - 3 - 1 = 5 and an error. Expiry on day 20
                        // of month 9 gives 6 and passes.
                        if (futureToCheck < 6)
                        {
                            AddErrorMessageResults(nameof(ExpiryDate), Resources.PasswordShouldHaveAtLeastSixMonthsOfValidity);
                        }
                    }
                }

                // This second HasErrors check catches the validity error added just above.
                if (HasErrors)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                if (InitializeSeatsMTOResponse?.pnr?.passengers != null && InitializeSeatsMTOResponse.pnr.passengers.Count > 0)
                {
                    if (InitializeSeatsMTOResponse.pnr.passengers[0]?.passengerInfo != null)
                    {
                        // Email and phone are always written to the first passenger, whichever
                        // passenger is selected. When the emails list is empty the address is
                        // appended; when the list is null, the null-conditional skips the write.
                        if (InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.emails?.Count > 0)
                        {
                            InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.emails[0] = Email;
                        }
                        else
                        {
                            InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.emails?.Add(Email);
                        }

                        if (InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones?.Count > 0)
                        {
                            // When the phones list already has an entry, only the number of the
                            // first phone is overwritten.
                            InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones[0].number =
                                PhoneNumber;
                        }
                        else
                        {
                            var newPhone = new PhoneInitializeSeats
                            {
                                number = PhoneNumber
                            };
                            InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones?.Add(newPhone);
                        }

                        if (CountryCodeObj != null)
                        {
                            // The country code goes only onto the first phone, and uses
                            // CountryCodeObj.Value, the code, not the label shown in CountryCode.
                            if (InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones?.Count > 0 &&
                                InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones[0] != null)
                            {
                                InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.phones[0].countryCode =
                                    CountryCodeObj.Value;
                            }
                        }


                        if (InitializeSeatsMTOResponse?.pnr?.passengers != null)
                            foreach (var p in InitializeSeatsMTOResponse?.pnr?.passengers
                                .Where(p => p.passengerIndex == SelectedPax).ToList())
                            {

                                // Any missing documentInfo, passengerInfo or preferences objects
                                // are created first, so the assignments below cannot hit a null
                                // reference.
                                if (p != null)
                                {
                                    if (p.documentInfo == null)
                                    {
                                        p.documentInfo = new DocumentInfoInitializeSeats();
                                    }

                                    if (p.passengerInfo == null)
                                    {
                                        p.passengerInfo = new PassengerInfoInitializeSeats();
                                    }

                                    if (p.preferences == null)
                                    {
                                        p.preferences = new PreferencesInitializeSeats();
                                    }

                                    if (p.preferences.specialPreferences == null)
                                    {
                                        p.preferences.specialPreferences =
                                            new SpecialPreferencesInitializeSeats();
                                    }

                                    // The meal is written here too, so saving the form also saves
                                    // the meal choice.
                                    p.preferences.specialPreferences.mealPreference = MealRequestObj?.Code;

                                    if (p.preferences.specialPreferences?.specialRequests == null)
                                    {
                                        p.preferences.specialPreferences.specialRequests = new List<object>();
                                    }

                                    p.documentInfo.documentNumber = DocumentNumber;

                                    // The same birth date string goes into both documentInfo and
                                    // passengerInfo.
                                    p.documentInfo.dateOfBirth = DateOfBirth;
                                    p.passengerInfo.dateOfBirth = DateOfBirth;
                                    p.documentInfo.expirationDate = ExpiryDate;

                                    // The type, issuing country and nationality are written only
                                    // when a list entry was picked or matched. When one is not,
                                    // the value already on documentInfo stays. The bound strings
                                    // hold labels after UpdateUIElementDataAsync, so they are not
                                    // written.
                                    if (DocumentTypeObj != null)
                                    {
                                        p.documentInfo.documentType = DocumentTypeObj.Value?.ToString();
                                    }

                                    if (IssuingCountryObj != null)
                                    {
                                        p.documentInfo.issuingCountry = IssuingCountryObj.Value;
                                    }

                                    if (NationalityObj != null)
                                    {
                                        p.documentInfo.nationality = NationalityObj.Value;
                                    }

                                    // The country of birth is written as the raw text, with no
                                    // lookup in a list.
                                    p.documentInfo.countryOfBirth = CountryOfBirth;
                                }
                            }
                    }

                    // This branch is reached only after all validation has passed. As in the other
                    // handlers, it posts the whole passenger list with the edits kept from earlier
                    // passengers.
                    if (submitPaxDetail)
                    {
                        using var hud1 = new HUD();
                        try
                        {
                            var request = new PassengerDetailUpdateRequest();
                            request.PNR = InitializeSeatsMTOResponse.pnr.reloc;
                            request.cookieSabreDataRequest = new CookieSabreDataRequest();
                            request.cookieSabreDataRequest.SabreCookies =
                                InitializeSeatsMTOResponse?.cookieSabreDataRequest?.SabreCookies;
                            var passengersDetail = new PassengersDetailUpdateRequest();
                            passengersDetail.contact = InitializeSeatsMTOResponse?.pnr?.contact;
                            passengersDetail.passengers = InitializeSeatsMTOResponse?.pnr?.passengers;
                            passengersDetail.businessLoyalty = null;

                            request.PassengersDetail = passengersDetail;

                            var updatePaxResponse =
                                await myReservationService.PassnegerDetailUpdateMTO(
                                    Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");

                            JsonConvert.SerializeObject(updatePaxResponse);
                            JsonConvert.SerializeObject(request);
                            if (updatePaxResponse != null &&
                                updatePaxResponse.StatusAPI == "SUCCESS")
                            {
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                Extensions.ToToast(
                                    Resources.PassengerDetailsSucessfullyUpdated,
                                    toastNotificationType: ToastNotificationType.Success);
                            }
                            else if (updatePaxResponse != null && updatePaxResponse.ErrorList?.Count > 0)
                            {
                                var errMessage = updatePaxResponse.ErrorList[0];
                                if (errMessage != null)
                                {
                                    Extensions.ToToast(errMessage.ToString(), toastNotificationType: ToastNotificationType.Error);
                                }
                            }
                            else if (updatePaxResponse?.MessageAPI != null)
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{updatePaxResponse?.MessageAPI} {(updatePaxResponse.ErrorList?.Count > 0 ? String.Join(",", updatePaxResponse.ErrorList) : "")}");
                            }
                            else
                            {
                                Extensions.ToToast(Resources.ErrorWhileUpdatingPassengerDetails, toastNotificationType: ToastNotificationType.Error);
                            }
                        }
                        catch (Exception e)
                        {
                            Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name +
                                                InitializeSeatsMTOResponse?.pnr?.reloc,
                                InitializeSeatsMTOResponse);
                        }
                    }
                    else
                    {
                        // When this was not the last selected passenger, the form loads the next
                        // one, and the current edits wait in memory for the final request.
                        await InitializeSelectedPaxDetailAsync();
                    }
                }
                else
                {
                    Extensions.ToToast(Resources.IncompletePassengersDetailsPleaseTryAgain, toastNotificationType: ToastNotificationType.Info);
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name + InitializeSeatsMTOResponse?.pnr?.reloc);
            }
        }

        #region InitialData
        /// <summary>
        /// Loads the next selected passenger after SelectedPax into the form, and only that one
        /// because of the break at the end. It uses the lists and service requests cached by
        /// PreparePassengerDetail. Any exception is logged, and the remaining loading steps are
        /// skipped.
        /// </summary>
        public async Task InitializeSelectedPaxDetailAsync()
        {
            try
            {
                if (PassengerList != null && InitializeSeatsMTOResponse?.pnr?.passengers != null && InitializeSeatsMTOResponse.pnr.passengers.Count > 0)
                {
                    foreach (var selectedPax in PassengerList)
                    {
                        // A passenger qualifies when it is marked for update and its index is
                        // greater than the current SelectedPax. For example, with marked indexes 1
                        // and 3 and SelectedPax 0, the first call loads 1 and the next loads 3.
                        if (selectedPax != null && selectedPax.PassengerIndex > SelectedPax && selectedPax.IsUserSelectForUpdate)
                        {
                            SelectedPassengerName = selectedPax.FullName;
                            SelectedPax = selectedPax.PassengerIndex;
                            // When no marked passenger comes after this one, it is the last. From
                            // then on submitPaxDetail makes the handlers post, and the button
                            // reads Save.
                            var termsAndConditions = PassengerList.Where(s => s.IsUserSelectForUpdate && s.PassengerIndex > selectedPax.PassengerIndex).FirstOrDefault();
                            if (termsAndConditions == null)
                            {
                                submitPaxDetail = true;
                                SubmitButtonText = Resources.Save?.ToUpper();
                            }

                            var paxListItem = InitializeSeatsMTOResponse.pnr.passengers.Where(item => item.passengerIndex == SelectedPax).FirstOrDefault();
                            if (InitializeSeatsMTOResponse.pnr.contact?.phones != null && InitializeSeatsMTOResponse.pnr.contact.phones.Count > 0)
                            {
                                // The phone shown comes from pnr.contact, but the handlers write
                                // it back to the first passenger's passengerInfo.
                                PhoneNumber = InitializeSeatsMTOResponse.pnr.contact.phones[0].number;
                                CountryCode = InitializeSeatsMTOResponse.pnr.contact.phones[0].countryCode;
                            }

                            // The email shown is the last one on the first passenger, or else the
                            // first contact email. When neither exists, Email keeps the value from
                            // the previous passenger.
                            if (InitializeSeatsMTOResponse.pnr.passengers[0]?.passengerInfo?.emails?.Count > 0)
                            {
                                var lastIndex = InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.emails
                                    .Count() - 1;
                                Email = InitializeSeatsMTOResponse.pnr.passengers[0].passengerInfo.emails[lastIndex]
                                    .ToString();
                            }
                            else if (InitializeSeatsMTOResponse.pnr.contact?.emails?.Count > 0)
                            {
                                Email = InitializeSeatsMTOResponse.pnr.contact.emails[0];
                            }

                            if (paxListItem?.preferences?.frequentFlyer != null && paxListItem.preferences.frequentFlyer.Count > 0)
                            {
                                // With several entries, the loop leaves the last entry's airline
                                // and number in the form.
                                foreach (var ff in paxListItem.preferences.frequentFlyer)
                                {
                                    FrequentFlyerProgram = ff.airline;
                                    FrequentFlyerNumber = ff.number;
                                }
                            }
                            else
                            {
                                FrequentFlyerProgram = null;
                                FrequentFlyerNumber = null;
                            }

                            DateOfBirth = string.Empty;
                            DateOfBirth = paxListItem?.passengerInfo?.dateOfBirth;
                            if (DateOfBirth != null)
                            {
                                // The birth date is expected as yyyy-MM-dd. If parsing fails,
                                // BirthDateTime keeps its earlier value.
                                if (DateTime.TryParseExact(DateOfBirth, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out var resultNonEth))
                                {
                                    BirthDateTime = resultNonEth;
                                }

                                if (BirthDateTime.Year != 1)
                                {
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        // The Gregorian birth date is converted to Ethiopian
                                        // parts. The month name is found in MonthLists by month
                                        // number 1 to 13, and the day is not zero-padded in this
                                        // branch.
                                        EthiopianCalendar.EthiopianDate ethiopianDate = new EthiopianCalendar.EthiopianDate(BirthDateTime);
                                        var monthName = MonthLists.Where(i => i.Value == ethiopianDate.Month).FirstOrDefault();
                                        Day = ethiopianDate.Day.ToString();
                                        Month = monthName.MonthName;
                                        Year = ethiopianDate.Year.ToString();
                                    }
                                    else
                                    {
                                        Day = BirthDateTime.Day.ToString();
                                        // The invariant English month name serves as the resource
                                        // key for the localized name. That localized name is what
                                        // MonthListsEN.MonthName holds, so GetDate can look it up
                                        // again. The day is padded, so "7" becomes "07".
                                        Month = BirthDateTime.ToString("MMMM", CultureInfo.InvariantCulture);
                                        Month = Resources.ResourceManager.GetString(Month, Resources.Culture);
                                        Year = BirthDateTime.Year.ToString();
                                        if (Day.Length == 1)
                                        {
                                            Day = "0" + Day;
                                        }
                                    }
                                }
                                else
                                {
                                    Day = string.Empty;
                                    Month = string.Empty;
                                    Year = string.Empty;
                                }
                            }
                            else
                            {
                                Day = string.Empty;
                                Month = string.Empty;
                                Year = string.Empty;
                            }

                            SpecialServiceRequestList = new List<SpecialService>();
                            MealRequestList = new List<Meal>();
                            if (serviceRequestResponse != null && serviceRequestResponse?.ServiceRequestList != null &&
                                serviceRequestResponse?.ServiceRequestList?.Count > 0)
                            {
                                // The passenger type code selects which services are offered. When
                                // the type is none of ADT, CHD or INF, the unfiltered list is
                                // used.
                                IsPassengerAdult = paxListItem?.passengerInfo?.type == "ADT";
                                IsPassengerChild = paxListItem?.passengerInfo?.type == "CHD";
                                IsPassengerInfant = paxListItem?.passengerInfo?.type == "INF";
                                var serviceRequestList =
                                    serviceRequestResponse.ServiceRequestList;

                                if (IsPassengerAdult)
                                {
                                    // The match is a substring test on the upper-cased allowed
                                    // types. For example, "adt,chd" offers the service to both
                                    // adults and children, and a null value offers it to no one.
                                    serviceRequestList = serviceRequestResponse.ServiceRequestList.Where(s => s.AllowedPassangerTypes!=null? s.AllowedPassangerTypes.ToUpper().Contains("ADT"):false).ToList();
                                }
                                else if (IsPassengerChild)
                                {
                                    serviceRequestList = serviceRequestResponse.ServiceRequestList.Where(s => s.AllowedPassangerTypes != null ? s.AllowedPassangerTypes.ToUpper().Contains("CHD") : false).ToList();
                                }
                                else if (IsPassengerInfant)
                                {
                                    serviceRequestList = serviceRequestResponse.ServiceRequestList.Where(s => s.AllowedPassangerTypes != null ? s.AllowedPassangerTypes.ToUpper().Contains("INF") : false).ToList();
                                }

                                if (serviceRequestList != null) foreach (var s in serviceRequestList)
                                {
                                    if (s != null)
                                    {
                                        // Meal entries go to the meal picker. Every other request
                                        // type goes to the special service picker.
                                        if (s.RequestType == RequestType.Meal)
                                        {
                                            MealRequestList.Add(new Meal { Code = s.Code, Name = s.Name, Label = s.Name, NameEN = s.NameEN });
                                        }
                                        else
                                        {
                                            SpecialServiceRequestList.Add(new SpecialService { Code = s.Code, Name = s.Name, Label = s.Name, NameEN = s.NameEN });
                                        }
                                    }
                                }

                                var selectedPAXMeal = paxListItem.preferences?.specialPreferences?.mealPreference;
                                // The booked meal is matched by code, ignoring case.
                                // MealRequestObj is always replaced. When nothing matches, its
                                // fields are null, so saving without picking a meal writes a null
                                // meal preference.
                                var selectedMeal = MealRequestList.Where(item => item.Code?.ToUpper() == selectedPAXMeal?.ToUpper()).FirstOrDefault();
                                MealRequest = selectedMeal?.Name;
                                MealRequestObj = new Meal { Label = selectedMeal?.Label, Code = selectedMeal?.Code, Name = selectedMeal?.Name, NameEN = selectedMeal?.NameEN };

                            }
                            else
                            {
                                MealRequestList = new List<Meal>();
                                SpecialServiceRequestList = new List<SpecialService>();
                            }

                            if (paxListItem?.documentInfo != null)
                            {
                                Nationality = paxListItem.documentInfo.nationality;
                                IssuingCountry = paxListItem.documentInfo.issuingCountry;
                                DocumentType = paxListItem.documentInfo.documentType;
                                DocumentNumber = paxListItem.documentInfo.documentNumber;
                                CountryOfBirth = paxListItem.documentInfo.countryOfBirth;
                                ExpiryDate = paxListItem.documentInfo.expirationDate;

                                if (ExpiryDate != null)
                                {
                                    // ParseExact accepts only yyyy-MM-dd. Any other format throws
                                    // to the outer catch, which skips the rest of the loading,
                                    // including UpdateUIElementDataAsync.
                                    ExpiryDateTime = DateTime.ParseExact(ExpiryDate,
                                        "yyyy-MM-dd", new CultureInfo("en-US"));
                                    // The expiry parts are filled the same way as the Gregorian
                                    // birth date parts: a localized month name and a zero-padded
                                    // day, so "5" becomes "05".
                                    ExpiryDay = ExpiryDateTime.Day.ToString();
                                    ExpiryMonth = ExpiryDateTime.ToString("MMMM", CultureInfo.InvariantCulture);
                                    ExpiryMonth = Resources.ResourceManager.GetString(ExpiryMonth, Resources.Culture);
                                    ExpiryYear = ExpiryDateTime.Year.ToString();

                                    if (ExpiryDay.Length == 1)
                                    {
                                        ExpiryDay = "0" + ExpiryDay;
                                    }
                                }
                            }
                            else
                            {
                                // A passenger without document info gets every document field
                                // cleared, so values from the previous passenger do not carry
                                // over.
                                DocumentType = null;
                                ExpiryDate = null;
                                Nationality = null;
                                IssuingCountry = null;
                                DocumentNumber = null;
                                CountryOfBirth = null;
                                ExpiryDay = null;
                                ExpiryMonth = null;
                                ExpiryYear = null;
                            }

                            // Converts the loaded codes to labels. The break then ends the loop,
                            // so each call loads exactly one passenger.
                            await UpdateUIElementDataAsync();
                            break;
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name + InitializeSeatsMTOResponse?.pnr?.reloc);
            }
        }

        /// <summary>
        /// Builds the month lists and swaps the stored codes for display labels, setting the
        /// matching Obj properties that the handlers write back. It has no awaits and runs
        /// synchronously.
        /// </summary>
        public async Task UpdateUIElementDataAsync()
        {
            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
            {
                MonthLists = new List<MonthList>();
                // There are thirteen Ethiopian months with Value 1 to 13. MonthEN and MonthName
                // hold the same localized string, and the birth date code looks months up by
                // MonthName and Value.
                MonthLists.Add(new MonthList { MonthEN = Resources.SeptemberET, MonthName = Resources.SeptemberET, Value = 1 });
                MonthLists.Add(new MonthList { MonthEN = Resources.OctoberET, MonthName = Resources.OctoberET, Value = 2 });
                MonthLists.Add(new MonthList { MonthEN = Resources.NovemberET, MonthName = Resources.NovemberET, Value = 3 });
                MonthLists.Add(new MonthList { MonthEN = Resources.DecemberET, MonthName = Resources.DecemberET, Value = 4 });
                MonthLists.Add(new MonthList { MonthEN = Resources.JanuaryET, MonthName = Resources.JanuaryET, Value = 5 });
                MonthLists.Add(new MonthList { MonthEN = Resources.FebruaryET, MonthName = Resources.FebruaryET, Value = 6 });
                MonthLists.Add(new MonthList { MonthEN = Resources.MarchET, MonthName = Resources.MarchET, Value = 7 });
                MonthLists.Add(new MonthList { MonthEN = Resources.AprilET, MonthName = Resources.AprilET, Value = 8 });
                MonthLists.Add(new MonthList { MonthEN = Resources.MayET, MonthName = Resources.MayET, Value = 9 });
                MonthLists.Add(new MonthList { MonthEN = Resources.JuneET, MonthName = Resources.JuneET, Value = 10 });
                MonthLists.Add(new MonthList { MonthEN = Resources.JulyET, MonthName = Resources.JulyET, Value = 11 });
                MonthLists.Add(new MonthList { MonthEN = Resources.AugestET, MonthName = Resources.AugestET, Value = 12 });
                MonthLists.Add(new MonthList { MonthEN = Resources.PuagumeET, MonthName = Resources.PuagumeET, Value = 13 });

            }

            // Value is the position in the Months enum, starting at 1. GetDate and IsValidDate use
            // it as the month number, so the enum order fixes which number each name gets.
            var iii = 1;
            MonthListsEN = new List<MonthList>();
            foreach (var month in Enum.GetValues(typeof(Months)))
            {
                MonthListsEN.Add(new MonthList { Value = iii, MonthEN = month.ToString(), MonthName = Resources.ResourceManager.GetString(month.ToString(), Resources.Culture) });
                iii++;
            }

            if (CountryCodeList != null && CountryCode != null)
            {
                // The lookup matches the stored code against Value, ignoring case, then shows the
                // entry's Label. When nothing matches, the code stays and the Obj property is
                // null.
                CountryCodeObj = CountryCodeList.Where(item => item.Value.ToLower().Equals(CountryCode.ToLower()))
                    .FirstOrDefault();
                if (CountryCodeObj != null)
                    CountryCode = CountryCodeObj.Label;
            }

            if (NationalityList != null && Nationality != null)
            {
                NationalityObj = NationalityList.Where(item => item.Value.ToLower().Equals(Nationality.ToLower()))
                    .FirstOrDefault();
                if (NationalityObj != null)
                    Nationality = NationalityObj.Label;
            }

            if (IssuingCountryList != null && IssuingCountry != null)
            {
                IssuingCountryObj = IssuingCountryList
                    .Where(item => item.Value.ToLower().Equals(IssuingCountry.ToLower()))
                    .FirstOrDefault();
                if (IssuingCountryObj != null)
                    IssuingCountry = IssuingCountryObj.Label;
            }

            if (DocumentTypeList != null && DocumentType != null)
            {
                DocumentTypeObj = DocumentTypeList
                    .Where(item => item.Value.ToString().ToLower().Equals(DocumentType.ToLower()))
                    .FirstOrDefault();
                if (DocumentTypeObj != null)
                    DocumentType = DocumentTypeObj.Label;
            }

            if (CountryCodeList != null && CountryCode != null)
            {
                // A code starting with "0" has its zeros turned into "+" before a second lookup
                // against Value. When the first pass already swapped the code for a label, this
                // pass compares that label with Value.
                if (CountryCode.Length > 0 && CountryCode.Substring(0, 1).Equals("0"))
                {
                    CountryCode = CountryCode.Replace("0", "+");
                }

                CountryCodeObj = CountryCodeList.Where(item => item.Value.ToLower().Equals(CountryCode.ToLower()))
                    .FirstOrDefault();
                if (CountryCodeObj != null)
                    CountryCode = CountryCodeObj.Label;
            }
        }

        /// <summary>
        /// Loads everything the form needs before a passenger is shown: the travel start date,
        /// frequent flyer programs, phone codes, nationalities, service requests, countries and the
        /// fixed document types. The calls run one after another.
        /// </summary>
        public async Task PreparePassengerDetail()
        {
            if (InitializeSeatsMTOResponse?.pnr?.itinerary?.itineraryParts != null && InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts.Count > 0)
            {
                foreach (var itineraryPartInitializeSeats in InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts)
                {
                    if (itineraryPartInitializeSeats != null && itineraryPartInitializeSeats.segments != null)
                    {
                        foreach (var segmentInitializeSeats in itineraryPartInitializeSeats.segments)
                        {
                            if (segmentInitializeSeats != null)
                            {
                                var estimateDate = DateTime.MinValue;
                                // A departure that fails to parse leaves MinValue. The inner break
                                // still stops at the first non-null segment, and the outer loop
                                // goes on to the next itinerary part only while the date is still
                                // MinValue.
                                DateTime.TryParse(segmentInitializeSeats.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out estimateDate);
                                TravelCommencmentDate = estimateDate;
                                break;
                            }
                        }

                        if (TravelCommencmentDate != DateTime.MinValue)
                        {
                            break;
                        }
                    }
                }
            }

            var responseFrequentFlyer = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(
                Priority.UserInitiated,
                "Bearer OAUTH-TOKEN");
            // Without a response or without programs, the list is set to empty rather than null.
            if (responseFrequentFlyer != null && responseFrequentFlyer.lstLoyalityProgram?.Count > 0)
                FrequentFlyerProgramList =
                    new List<FrequentFlyerProgram>(responseFrequentFlyer.lstLoyalityProgram);
            else
                FrequentFlyerProgramList = new List<FrequentFlyerProgram>();

            var responseCountryPhoneCode =
                await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated,
                    "Bearer OAUTH-TOKEN");
            if (responseCountryPhoneCode != null)
            {
                // The picker entries copy Id, Name, Value and NameEN from each phone code.
                CountryCodeList = new List<CountryPhoneCode>(responseCountryPhoneCode.lstCountriesPhoneCode);
                foreach (var item in CountryCodeList)
                {
                    PopupCountryCodePicker.Add(new PopupDataPickerModel
                    { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN });
                }

            }
            else
            {
                CountryCodeList = new List<CountryPhoneCode>();
            }


            var responseNationalities =
                await nationalityService.GetNationalitiesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (responseNationalities != null)
            {
                NationalityList = new List<Nationality>(responseNationalities.lstNationality);
                foreach (var item in NationalityList)
                {
                    PopupNationalityPicker.Add(new PopupDataPickerModel
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Value = item.Value,
                        NameEN = item.NameEN,
                        ThreeDigitCountryCode = item.ThreeDigitCountryCode
                    });
                }
            }
            else
            {
                NationalityList = new List<Nationality>();
            }


            var responseServiceRequest =
                await serviceRequestService.GetServiceRequestAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

            // The response is cached as it is, even when null. InitializeSelectedPaxDetailAsync
            // then treats a null or empty list as offering no services.
            serviceRequestResponse = responseServiceRequest;


            var responseCountries =
                await countryService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (responseCountries != null)
            {
                IssuingCountryList = new List<Country>(responseCountries.lstCountriesDetail);
                foreach (var item in IssuingCountryList)
                {
                    PopupIssuingCountryPicker.Add(new PopupDataPickerModel
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Value = item.Value,
                        NameEN = item.NameEN,
                        ThreeDigitCountryCode = item.ThreeDigitCountryCode
                    });
                }
            }
            else
            {
                IssuingCountryList = new List<Country>();
            }

            // The document types are fixed, each with a one-letter code. UpdateUIElementDataAsync
            // matches the booking's documentType against these codes, and the handlers write the
            // picked code back.
            DocumentTypeList = new List<DocumentType>
            {
                new DocumentType { Label = Resources.Passport, Name = Resources.Passport, Value = "P" },
                new DocumentType
                { Label = Resources.AlienResidentCard, Name = Resources.AlienResidentCard, Value = "A" },
                new DocumentType { Label = Resources.ResidentCard, Name = Resources.ResidentCard, Value = "C" },
                new DocumentType
                { Label = Resources.FacilitationDocument, Name = Resources.FacilitationDocument, Value = "F" },
                new DocumentType { Label = Resources.ReEntryPermit, Name = Resources.ReEntryPermit, Value = "T" },
                new DocumentType
                { Label = Resources.BorderCrossingCard, Name = Resources.BorderCrossingCard, Value = "V" }
            };
            foreach (var item in DocumentTypeList)
            {
                PopupDocumentTypePicker.Add(new PopupDataPickerModel
                    { Id = item.Id, Name = item.Name, Value = item.Value });
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds DateOfBirth and ExpiryDate from their six parts and sets hasErrorCustomDate.
        /// Both strings are cleared first, so a date is present only when its parts are complete
        /// and valid. IsValidDate has no awaits, so this runs to the end within the calling setter.
        /// </summary>
        private async Task ValidateCustomDate()
        {
            string date = string.Empty;
            ExpiryDate = null;
            DateOfBirth = null;
            hasErrorCustomDate = false;

            if (string.IsNullOrEmpty(Year) || string.IsNullOrEmpty(Month) || string.IsNullOrEmpty(Day))
            {
                hasErrorCustomDate = true;
            }
            else if (await IsValidDate(Day, Month, Year, Resources.DateOfBirth))
            {

                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    try
                    {
                        // The Ethiopian parts are converted to a Gregorian date and stored as
                        // yyyy-MM-dd. A conversion failure only raises the flag.
                        short yearVal = Convert.ToInt16(Year);
                        int dayVal = Convert.ToInt16(Day);
                        var monthName = MonthLists.Where(i => i.MonthName == Month).FirstOrDefault();
                        EthiopianCalendar.EthiopianDate ethiopianDate = new EthiopianCalendar.EthiopianDate(yearVal, monthName.Value, dayVal);
                        DateTime gregorianDate = ethiopianDate.ToGregorianDate();
                        DateOfBirth = gregorianDate.ToString("yyyy-MM-dd", Resources.Culture);
                    }
                    catch (Exception exception)
                    {
                        hasErrorCustomDate = true;
                    }
                }
                else
                {
                    // In the Gregorian case, GetDate returns null for an unknown month or an
                    // impossible date, which raises the flag.
                    date = GetDate(Day, Month, Year);
                    if (!string.IsNullOrEmpty(date))
                    {
                        DateOfBirth = date;
                    }
                    else
                    {
                        hasErrorCustomDate = true;
                    }
                }
            }
            else
            {
                hasErrorCustomDate = true;
            }

            // The expiry date always goes through the Gregorian path, whatever the calendar
            // setting.
            if (string.IsNullOrEmpty(ExpiryYear) || string.IsNullOrEmpty(ExpiryMonth) || string.IsNullOrEmpty(ExpiryDay))
            {
                hasErrorCustomDate = true;
            }
            else if (await IsValidDate(ExpiryDay, ExpiryMonth, ExpiryYear, Resources.ExpiryDate))
            {
                date = GetDate(ExpiryDay, ExpiryMonth, ExpiryYear);
                if (!string.IsNullOrEmpty(date))
                {
                    ExpiryDate = date;
                }
                else
                {
                    hasErrorCustomDate = true;
                }
            }
            else
            {
                hasErrorCustomDate = true;
            }
        }

        /// <summary>
        /// Turns a day text, a localized month name and a year text into yyyy-MM-dd. For example,
        /// day "7" with a month whose Value is 3 becomes "07/03/yyyy" before parsing and then
        /// "yyyy-03-07". Any failure is logged and returns null.
        /// </summary>
        private string GetDate(string dd, string mmm, string yyyy)
        {
            DateTime date = new DateTime();
            try
            {
                // An unknown month name leaves mm null. The parse then fails and the method
                // returns null.
                string mm = MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value.ToString();

                if (!string.IsNullOrEmpty(dd) && dd.Length == 1)
                {
                    dd = "0" + dd;
                }

                if (!string.IsNullOrEmpty(mm) && mm.Length == 1)
                {
                    mm = "0" + mm;
                }

                // Parsing uses the invariant culture, so the "/" in the fixed numeric "dd/MM/yyyy"
                // pattern matches the built string whatever the app language is.
                date = DateTime.ParseExact(string.Format(@"{0}/{1}/{2}", dd, mm, yyyy), "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "GetDate()");
                return null;
            }

            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks the date parts without building a string. The Ethiopian check applies only to the
        /// birth date; every other call uses the Gregorian month list and month lengths.
        /// </summary>
        private async Task<bool> IsValidDate(string dd, string mmm, string yyyy, string fieldName)
        {
            int yearVal = Convert.ToInt16(yyyy);
            int dayVal = Convert.ToInt16(dd);
            if (Settings.Current.ShowDateTimeInEthiopianCalendar && fieldName == Resources.DateOfBirth)
            {
                try
                {
                    // Reads the Month property rather than mmm. The two are the same for the birth
                    // date call, which is the only call that reaches this branch.
                    var monthName = MonthLists.Where(i => i.MonthName == Month).FirstOrDefault();
                    EthiopianCalendar.EthiopianDate ethiopianDate = new EthiopianCalendar.EthiopianDate(yearVal, monthName.Value, dayVal);
                    DateTime gregorianDate = ethiopianDate.ToGregorianDate();
                    return true;
                }
                catch (Exception exception)
                {
                    return false;
                }
            }
            else
            {
                int monthVal = 0;
                var monthValue = MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value;
                if (monthValue != null)
                {
                    monthVal = (int)monthValue;
                }

                // A month name not in MonthListsEN leaves monthVal at 0 and fails here.
                if (!(monthVal >= 1 && monthVal <= 12))
                {
                    return false;
                }

                // The day must fall within the real month length. For example, day 29 in month 2
                // passes only when DaysInMonth returns 29 for that year.
                if (dayVal > 0 && dayVal <= DateTime.DaysInMonth(yearVal, monthVal))
                {
                    return true;
                }

                return false;
            }
        }

    }
}
