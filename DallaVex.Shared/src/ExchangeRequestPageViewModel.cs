/*
 * Backs a flight exchange request form: it holds the entered ticket, booking, sector, date and
 * contact values, validates them through data-annotation attributes and manual checks, and posts
 * them as a TelnoNexExchangeRequest through the exchange request service. Bound commands route
 * taps to private handlers that toggle trip type, toggle terms agreement and open action sheets
 * for payment, flight time and booking class. Date setters also update a paired display text,
 * colour and visibility flag so the view can swap placeholder text for a formatted date. The
 * constructor starts a background load of country phone codes without awaiting it. Submitting runs
 * attribute validation, manual validation, the terms check and the booking reference length check
 * in that order, then shows the server result and pops the page.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DallaVex.Shared.Models;
using System.Globalization;
using System.Windows.Input;
using System.Net.Http;
using DallaVex.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class ExchangeRequestPageViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Backing fields for the bindable properties; each public setter below writes its field
        /// and then raises a change notification so bound controls refresh.
        /// </summary>
        private string ticketNumber;
        private string bookingReferenceNo;
        private bool isActiveTermAndConditions;
        private bool isInActiveTermAndConditions;
        private bool isUserAgreedTermsAndConditions;
        private Color roundTripLabelTextColor;
        private Color requestDescriptionColor;
        private Color roundButtonBackgrounColor;
        private DateTime originalTravelDate;
        private DateTime newTravelDate;
        private DateTime? returnTravelDate;
        private bool _IsRoundTripSelected;
        private bool _IsOneWaySelected;
        private TripType triptype;
        private string fligthNumber;
        private string flightSelector;
        private string returnFlightSector;
        private string fligthTime;
        private string bookingClass;
        private string paymentOption;
        private string requestDescription;
        private string email;
        private string phonenumber;
        private int flightTimeTextSize;
        private int paymentOptionFontSize;
        private string countryCode;


        /// <summary>
        /// Visibility flags raised by the date setters once a date has been chosen, so the view can
        /// switch from the placeholder label to the formatted date.
        /// </summary>
        private bool originalTravelTextVisblity;
        private bool newTravelTextVisblity;
        private bool returnTravelTextVisblity;

        /// <summary>
        /// Error flag and text for the booking reference, set only by the length check in
        /// SubmitRequestButtonClicked and reset to false and null in the constructor.
        /// </summary>
        private bool _bookingReferenceNoError;
        private string _bookingReferenceNoErrorText;
        
        /// <summary>
        /// Error pairs filled by ValidateInput; each flag is set to true together with its message
        /// and back to false together with a null message.
        /// </summary>
        bool requestDescriptionStarHasError;
        string requestDescriptionStarErrorMessage;

        private bool retrunTravelrHasError;
        private string retrunTravelErrorMessage;

        private bool newTravelHasError;
        private string newTravelErrorMessage;

        private bool originalTravelHasError;
        private string originalTravelErrorMessage;

        /// <summary>
        /// Service objects are built in the constructor with the API implementations and a null
        /// argument; they are not injected from outside.
        /// </summary>
        IExchangeRequestServices exchangeRequestServices;
        private ICountryPhoneCodeService countryPhoneCodeService;

        #endregion
        #region --Properties

        bool isDummyBookingRef {  get; set; }

        [Display(Name = "BookingReferencePNR", ResourceType = typeof(Resources))]
        [PNREmptyOrSixDigitOnly]
        public string BookingReferenceNo
        {
            // The value is read back in upper case, so a reference typed in lower case is
            // validated and sent in upper case; a null field stays null through the ?. operator.
            get { return bookingReferenceNo?.ToUpper(); }
            set
            {
                isDummyBookingRef = false;
                if (string.IsNullOrEmpty(value))
                {
                    isDummyBookingRef = true;
                    BookingReferenceNo = "DUMMMY";
                }


                bookingReferenceNo = value;
                // Attribute validation runs only for a non-empty value, so clearing the field
                // raises no PNR error here; references of one to five characters are rejected
                // again at submit time.
                if (bookingReferenceNo != null && !bookingReferenceNo.IsEmpty() && bookingReferenceNo.Length > 0)
                {
                    ValidateProperty(value);
                }
                SetPropertyChanged();
            }
        }

        public bool BookingReferenceNoError
        {
            get { return _bookingReferenceNoError; }
            set
            {
                _bookingReferenceNoError = value;
                SetPropertyChanged();
            }
        }

        public string BookingReferenceNoErrorText
        {
            get { return _bookingReferenceNoErrorText; }
            set
            {
                _bookingReferenceNoErrorText = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Attribute rules: required, and between 13 and 125 characters long, plus the
        /// MultipleTicketNumber rule; for example a 12-character entry fails the length check while
        /// 13 passes it.
        /// </summary>
        [Display(Name = "TicketNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TicketNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(125, ErrorMessageResourceName = "TicketNumberIs13CharactersLong", ErrorMessageResourceType = typeof(Resources), MinimumLength = 13)]
        [MultipleTicketNumber]
        public string TicketNumber
        {
            get
            {
                return ticketNumber;
            }
            set
            {
                // Validation is run with the incoming value before it is stored by
                // SetPropertyChanged.
                ValidateProperty(value);
                SetPropertyChanged(ref ticketNumber, value);
            }
        }

        /// <summary>
        /// IsOneWaySelected and IsRoundTripSelected are kept opposite by OneWayButtonClicked and
        /// RoundTripButtonClicked, which also set Triptype to match.
        /// </summary>
        public bool IsOneWaySelected
        {
            get
            {
                return (_IsOneWaySelected);
            }
            set
            {
                _IsOneWaySelected = value;
                SetPropertyChanged();
            }

        }

        public bool IsRoundTripSelected
        {
            get { return (_IsRoundTripSelected); }
            set
            {
                _IsRoundTripSelected = value;
                SetPropertyChanged();
            }

        }

        [Display(Name = "FlightSelector", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FlightSectorIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string FligthSeletctor
        {
            get
            {
                return flightSelector;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref flightSelector, value);
            }
        }

        /// <summary>
        /// Required only while IsRoundTripSelected is true, so a one-way request may leave the
        /// return sector empty.
        /// </summary>
        [Display(Name = "ReturnFlightSector", ResourceType = typeof(Resources))]
        [RequiredIf("IsRoundTripSelected", Operator.EqualTo, true, "ReturnFlightSectorIsRequired")]
        public string ReturnFlightSector
        {
            get
            {
                return returnFlightSector;
            }
            set
            {
                // Unlike most setters here, the value is stored and announced before validation
                // runs.
                returnFlightSector = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }




        /// <summary>
        /// Starts as the placeholder resource text; ValidateInput treats text still equal to that
        /// resource as "no date picked".
        /// </summary>
        string originalTravelText = Resources.OrginalTravelDate;
        public string OriginalTravelText
        {
            get
            {
                return originalTravelText;
            }
            set
            {
                originalTravelText = value;
                SetPropertyChanged();
            }
        }

        [Display(Name = "OrginalTravelDate", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "OriginalTravelDateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public DateTime OriginalTravelDate
        {
            get
            {
                return originalTravelDate;
            }
            set
            {
                originalTravelDate = value;
                SetPropertyChanged();
                // Invariant culture keeps English day and month names whatever the device
                // language, giving text such as a three-letter weekday, two-digit day,
                // three-letter month and four-digit year.
                OriginalTravelText = originalTravelDate.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                // The formatted date no longer equals the placeholder resource, so after any
                // assignment the text turns black and the date label becomes visible.
                OriginalTravelTextColor = OriginalTravelText != Resources.OrginalTravelDate ? Color.Black : (Color)Application.Current.Resources["disabledTextColor"];
                OriginalTravelTextVisblity = OriginalTravelText != Resources.OrginalTravelDate;

            }
        }

        /// <summary>
        /// Colour fields read disabledTextColor from the application resource dictionary at
        /// construction, so that key must exist before this view model is created.
        /// </summary>
        Color originalTravelTextColor = (Color)Application.Current.Resources["disabledTextColor"];
        public Color OriginalTravelTextColor
        {
            get
            {
                return originalTravelTextColor;
            }
            set
            {
                originalTravelTextColor = value;
                SetPropertyChanged();
            }
        }

        public bool OriginalTravelTextVisblity
        {
            get
            {
                return originalTravelTextVisblity;
            }
            set
            {
                originalTravelTextVisblity = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Placeholder text for the new travel date; replaced by the formatted date in the
        /// NewTravelDate setter and checked against the resource in ValidateInput.
        /// </summary>
        string newTravelText = Resources.NewTravelDate;
        public string NewTravelText
        {
            get
            {
                return newTravelText;
            }
            set
            {
                newTravelText = value;
                SetPropertyChanged();
            }
        }
        public DateTime NewTravelDate
        {
            get
            {
                return newTravelDate;
            }
            set
            {
                newTravelDate = value;
                SetPropertyChanged();
                // Same invariant format as the original date, so the text stops matching the
                // NewTravelDate placeholder as soon as a date is set.
                NewTravelText = newTravelDate.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                NewTravelTextColor = OriginalTravelText != Resources.NewTravelDate ? Color.Black : (Color)Application.Current.Resources["disabledTextColor"];
                NewTravelTextVisblity = OriginalTravelText != Resources.NewTravelDate;

            }
        }

        Color newTravelTextColor = (Color)Application.Current.Resources["disabledTextColor"];
        public Color NewTravelTextColor
        {
            get
            {
                return newTravelTextColor;
            }
            set
            {
                newTravelTextColor = value;
                SetPropertyChanged();
            }
        }

        public bool NewTravelTextVisblity
        {
            get
            {
                return newTravelTextVisblity;
            }
            set
            {
                newTravelTextVisblity = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// The active and inactive flags drive two alternative checkbox images;
        /// OnActiveAndInActiveTermsAndConditions_Tapped always sets them opposite to each other and
        /// sets IsUserAgreedTermsAndConditions to match the active one.
        /// </summary>
        public bool IsActiveTermAndConditions
        {
            get
            {
                return isActiveTermAndConditions;
            }
            set
            {
                isActiveTermAndConditions = value;
                SetPropertyChanged();
            }
        }

        public bool IsInActiveTermAndConditions
        {
            get
            {
                return isInActiveTermAndConditions;
            }
            set
            {
                isInActiveTermAndConditions = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Checked in SubmitRequestButtonClicked after validation; while false the request is not
        /// sent and a toast asks the user to agree.
        /// </summary>
        public bool IsUserAgreedTermsAndConditions
        {
            get
            {
                return isUserAgreedTermsAndConditions;
            }
            set
            {
                isUserAgreedTermsAndConditions = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Sent to the server as the enum member name through Enum.GetName, so renaming a TripType
        /// member changes the submitted value.
        /// </summary>
        public TripType Triptype
        {
            get
            {
                return triptype;
            }
            set
            {
                triptype = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// The one-way button starts in the highlight colour, matching a one-way default before
        /// either trip button is tapped.
        /// </summary>
        private Color oneWayLabelColor = Color.FromHex("60AC5D");
        public Color OneWayButtonBackgroundColor
        {
            get
            {
                return oneWayLabelColor;
            }
            set
            {
                oneWayLabelColor = value;
                SetPropertyChanged();
            }
        }

        public Color RoundTripBackgroundColor
        {
            get
            {
                return roundButtonBackgrounColor;
            }
            set
            {
                roundButtonBackgrounColor = value;
                SetPropertyChanged();
            }
        }

        public Color RoundTripTextColor
        {
            get
            {
                return roundTripLabelTextColor;
            }
            set
            {
                roundTripLabelTextColor = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Same starting highlight as the background colour; OneWayButtonClicked and
        /// RoundTripButtonClicked swap this colour between the highlight and disabledTextColor.
        /// </summary>
        private Color oneWayLabelTextColor = Color.FromHex("60AC5D");
        public Color OneWayButtonTextColor
        {
            get
            {
                return oneWayLabelTextColor;
            }
            set
            {
                oneWayLabelTextColor = value;
                SetPropertyChanged();
            }
        }

        public Color RequestDescriptionColor
        {
            get
            {
                return requestDescriptionColor;
            }
            set
            {
                requestDescriptionColor = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Optional, but if a value is given it must be three to six characters long.
        /// </summary>
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [StringLength(6, ErrorMessageResourceName = "FlightNumberShouldBe", ErrorMessageResourceType = typeof(Resources), MinimumLength = 3)]
        public string FligthNumber
        {
            get
            {
                return fligthNumber;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref fligthNumber, value);
            }
        }

        [Display(Name = "SelectFlightTime", ResourceType = typeof(Resources))]
        public string FligthTime
        {
            get
            {
                return fligthTime;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref fligthTime, value);
            }
        }

        /// <summary>
        /// Filled from the BookingClassOptionClicked action sheet and sent as ClassOfTravel.
        /// </summary>
        public string BookingClass
        {
            get
            {
                return bookingClass;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref bookingClass, value);
            }
        }

        [Display(Name = "Email", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Email]
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref email, value);
            }
        }

        /// <summary>
        /// Required and checked by the PhoneNumber attribute; at submit time it is sent with
        /// CountryCode placed directly in front of it.
        /// </summary>
        [Display(Name = "PhoneNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]

        [PhoneNumber]
        public string PhoneNumber
        {
            get
            {
                return phonenumber;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref phonenumber, value);
            }
        }

        /// <summary>
        /// Sent as the prefix of the submitted phone number with no separator added.
        /// </summary>
        [Display(Name = "CountryCode", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "CountryCodeIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// CountryCodeList starts empty in the constructor and is replaced by a new list once
        /// Initialization receives country codes.
        /// </summary>
        public CountryPhoneCode CountryCodeObj { get; set; }

        public List<CountryPhoneCode> CountryCodeList { get; set; }

        [Display(Name = "RequestDescription", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "RequestDescriptionIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string RequestDescription
        {
            get
            {
                return requestDescription;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref requestDescription, value);
            }

        }

        /// <summary>
        /// Filled from PaymentOptionClicked; the action sheet offers only the credit card and bank
        /// transfer resource texts.
        /// </summary>
        public string PaymentOption
        {
            get
            {
                return paymentOption;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref paymentOption, value);
            }
        }

        /// <summary>
        /// Starts at 14 from the constructor and becomes 16 once a flight time is chosen, enlarging
        /// the text when it shows a real choice instead of the prompt.
        /// </summary>
        public int FlightTimeTextSize
        {
            get
            {
                return flightTimeTextSize;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref flightTimeTextSize, value);
            }
        }

        public int PaymentOptionFontSize
        {
            get
            {
                return paymentOptionFontSize;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref paymentOptionFontSize, value);
            }
        }

       
        
        /// <summary>
        /// Picker-style fields start in the disabled colour as a prompt and are set to a dark
        /// colour once a choice is made in the matching action sheet.
        /// </summary>
        Color bookingClassTextColor = (Color)Application.Current.Resources["disabledTextColor"];

        public Color BookingClassTextColor { get { return bookingClassTextColor; } set { bookingClassTextColor = value; SetPropertyChanged();} }
        
        Color fligthTimeTextColor = (Color)Application.Current.Resources["disabledTextColor"];

        public Color FligthTimeTextColor { get { return fligthTimeTextColor; } set { fligthTimeTextColor = value; SetPropertyChanged(); } }
        
        Color paymentOptionTextColor = (Color)Application.Current.Resources["disabledTextColor"];
        
        public Color PaymentOptionTextColor { get { return paymentOptionTextColor; } set { paymentOptionTextColor = value; SetPropertyChanged(); } }
        
        public bool RequestDescriptionStarHasError
        {
            get => requestDescriptionStarHasError;
            set
            {
                requestDescriptionStarHasError = value;
                SetPropertyChanged();
            }
        }

        public string RequestDescriptionStarErrorMessage
        {
            get => requestDescriptionStarErrorMessage;
            set
            {
                requestDescriptionStarErrorMessage = value;
                SetPropertyChanged();
            }
        }

        public bool RetrunTravelrHasError
        {
            get => retrunTravelrHasError;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref retrunTravelrHasError, value);
            }
        }

        public string RetrunTravelErrorMessage
        {
            get => retrunTravelErrorMessage;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref retrunTravelErrorMessage, value);
            }
        }

        /// <summary>
        /// Placeholder text for the return date; the ReturnTravelDate setter overwrites it, and
        /// ValidateInput compares it with the resource.
        /// </summary>
        string retrunTravelText = Resources.ReturnTravelDate;
        public string RetrunTravelText
        {
            get { return retrunTravelText; }
            set
            {
                retrunTravelText = value;
                SetPropertyChanged();
            }
        }

        public DateTime? ReturnTravelDate
        {
            get
            {
                return returnTravelDate;
            }
            set
            {
                returnTravelDate = value;
                SetPropertyChanged();
                // A null date gives null text through the ?. operator, and ValidateInput still
                // reports the missing date because it checks ReturnTravelDate for null first.
                RetrunTravelText = returnTravelDate?.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                ReturnTravelTextColor = OriginalTravelText != Resources.ReturnTravelDate ? Color.Black : (Color)Application.Current.Resources["disabledTextColor"];
                ReturnTravelTextVisblity = OriginalTravelText != Resources.ReturnTravelDate;
            }

        }

        Color returnTravelTextColor = (Color)Application.Current.Resources["disabledTextColor"];
        public Color ReturnTravelTextColor
        {
            get
            {
                return returnTravelTextColor;
            }
            set
            {
                returnTravelTextColor = value;
                SetPropertyChanged();
            }
        }

        public bool ReturnTravelTextVisblity
        {
            get
            {
                return returnTravelTextVisblity;
            }
            set
            {
                returnTravelTextVisblity = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Commands are assigned once in the constructor and have private setters, so the view
        /// binds to fixed instances.
        /// </summary>
        public ICommand SubmitRequestButtonCommand { get; private set; }

        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { get; private set; }

        public ICommand TermAndConditionCommand { get; private set; }

        public ICommand RoundTripCommand { get; private set; }

        public ICommand OneWayTripCommand { get; private set; }

        public ICommand PaymentOptionCommand { get; private set; }

        public ICommand FlightTimeOptionCommand { get; private set; }

        public bool NewTravelHasError
        {
            get => newTravelHasError;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref newTravelHasError, value);
            }
        }

        public string NewTravelErrorMessage
        {
            get => newTravelErrorMessage;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref newTravelErrorMessage, value);
            }
        }

        public bool OriginalTravelHasError
        {
            get => originalTravelHasError;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref originalTravelHasError, value);
            }
        }

        public string OriginalTravelErrorMessage
        {
            get => originalTravelErrorMessage;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref originalTravelErrorMessage, value);
            }
        }

        public DateTime MinimumDepartureDate { get; private set; }
        #endregion

        #region #Constructors
        /// <summary>
        /// Builds the services, wires every command to its handler, sets the initial form state
        /// (terms not agreed, inactive box shown, option texts at size 14) and finally starts the
        /// country code load.
        /// </summary>
        public ExchangeRequestPageViewModel()
        {
            #region --Initializing exchangeRequestServices
            exchangeRequestServices = new ExchangeRequestService(new ApiExchangeRequestService(null));
            #endregion

            // The booking reference error starts cleared, so no PNR message shows until the first
            // submit.
            BookingReferenceNoError = false;
            BookingReferenceNoErrorText = null;



            // The command parameter from the view is passed through as the status string, which
            // decides whether agreement is switched on or off.
            OnActiveAndInActiveTermsAndConditionsCommand = new Command<string>(status =>
            {
                OnActiveAndInActiveTermsAndConditions_Tapped(status);
            });

            TermAndConditionCommand = new Command<string>(async termAndCondition =>
            {
                await TermAndConditionCommand_Tapped();
            });

            OneWayTripCommand = new Command(() =>
            {
                OneWayButtonClicked();
            });

            RoundTripCommand = new Command(() =>
            {
                RoundTripButtonClicked();
            });

            PaymentOptionCommand = new Command(() =>
            {
                PaymentOptionClicked();
            });

            FlightTimeOptionCommand = new Command(() =>
            {
                FlightTimeOptionClicked();
            });

            // The handler returns a Task that this lambda does not await; exceptions are handled
            // inside SubmitRequestButtonClicked.
            SubmitRequestButtonCommand = new Command(() =>
            {
                SubmitRequestButtonClicked();
            });

            exchangeRequestServices = new ExchangeRequestService(new ApiExchangeRequestService(null));

            IsUserAgreedTermsAndConditions = false;
            FlightTimeTextSize = 14;
            PaymentOptionFontSize = 14;
            IsInActiveTermAndConditions = true;
            IsActiveTermAndConditions = false;

            #region --CountryPhoneCode--
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(null));
            CountryCodeList = new List<CountryPhoneCode>();
            #endregion

            // Runs last so the empty CountryCodeList and the service set just above exist before
            // the load begins.
            Initialization();
        }
        #endregion

        #region --Initialization--
        /// <summary>
        /// async void, started from the constructor without being awaited, so the constructor
        /// returns before the codes arrive and CountryCodeList stays empty until then.
        /// </summary>
        public async void Initialization()
        {
            try
            {
                // Requests the codes with user-initiated priority from the Fusillade library and a
                // fixed authorization header value.
                CountryPhoneCodesResponse result = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated,
                                                                                 "Bearer OAUTH-TOKEN");

                // A null response leaves the existing list untouched; only a non-null one replaces
                // it with a copy of lstCountriesPhoneCode.
                if (result != null)
                {
                    CountryCodeList = new List<CountryPhoneCode>(result.lstCountriesPhoneCode);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows a warning toast and is written to the error log instead of
                // escaping, which matters because an async void method has no caller to catch it.
                Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Warning);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }
        #endregion

        #region --Comman Methods--

        private void OnActiveAndInActiveTermsAndConditions_Tapped(string status)
        {
            // Only the exact, case-sensitive string "Active" (the box shown checked) turns the
            // agreement off. The two visibility flags are always set opposite to each other.
            if (status == "Active")
            {
                IsActiveTermAndConditions = false;
                IsInActiveTermAndConditions = true;
                IsUserAgreedTermsAndConditions = false;
            }
            else
            {
                IsInActiveTermAndConditions = false;
                IsActiveTermAndConditions = true;
                IsUserAgreedTermsAndConditions = true;

            }
        }

        /// <summary>
        /// Either branch leaves the same state: trip type one-way, one-way selected and
        /// highlighted, round trip cleared and greyed; tapping the already selected button
        /// therefore changes nothing visible.
        /// </summary>
        private void OneWayButtonClicked()
        {
            if (!IsOneWaySelected)
            {
                Triptype = TripType.OneWay;
                IsOneWaySelected = true;
                OneWayButtonTextColor = Color.FromHex("60AC5D");
                RoundTripTextColor = (Color)Application.Current.Resources["disabledTextColor"];
                IsRoundTripSelected = false;
            }
            else
            {
                Triptype = TripType.OneWay;
                IsOneWaySelected = true;

                OneWayButtonTextColor = Color.FromHex("60AC5D");
                RoundTripTextColor = (Color)Application.Current.Resources["disabledTextColor"];
                IsRoundTripSelected = false;
            }
        }

        /// <summary>
        /// Mirror of OneWayButtonClicked: both branches set round trip as selected and highlighted
        /// and one-way as cleared and greyed, so repeated taps are harmless.
        /// </summary>
        private void RoundTripButtonClicked()
        {
            if (!IsRoundTripSelected)
            {
                Triptype = TripType.RoundTrip;
                IsOneWaySelected = false;


                OneWayButtonTextColor = (Color)Application.Current.Resources["disabledTextColor"];
                RoundTripTextColor = Color.FromHex("60AC5D");
                IsRoundTripSelected = true;
            }
            else
            {
                Triptype = TripType.RoundTrip;
                IsOneWaySelected = false;


                OneWayButtonTextColor = (Color)Application.Current.Resources["disabledTextColor"];
                RoundTripTextColor = Color.FromHex("60AC5D");
                IsRoundTripSelected = true;
            }
        }
        /// <summary>
        /// Shows an action sheet with the two payment texts and a Cancel button; only a real choice
        /// is stored.
        /// </summary>
        public async Task PaymentOptionClicked()
        {
            List<string> options = new List<string>() { Resources.CreditCard, Resources.BankTransfer };

            var optionSelected = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.PaymentOption, Resources.Cancel, null, options.ToArray());

            // A dismissed sheet gives null and the Cancel button gives its own text (matched
            // ignoring case), and in both cases the previous choice, size and colour stay as they
            // were.
            if (optionSelected != null && !optionSelected.Equals(Resources.Cancel, StringComparison.OrdinalIgnoreCase))
            {
                PaymentOption = optionSelected;
                // Size 16 and black text mark the field as filled in; they are never reset to 14
                // and grey by this view model.
                PaymentOptionFontSize = 16;

                PaymentOptionTextColor = Color.Black;
            }
        }
        /// <summary>
        /// Offers the four time-of-day resource texts; the chosen text itself becomes FligthTime
        /// and is sent as the request's FlightTime.
        /// </summary>
        public async Task FlightTimeOptionClicked()
        {
            List<string> options = new List<string>() { Resources.Morning, Resources.Day, Resources.Evening, Resources.Night };

            var optionSelected = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.FligthTime, Resources.Cancel, null, options.ToArray());
            // Same rule as the payment sheet: a null answer or the Cancel text leaves the current
            // flight time untouched.
            if (optionSelected != null && !optionSelected.Equals(Resources.Cancel, StringComparison.OrdinalIgnoreCase))
            {
                FligthTime = optionSelected;
                FlightTimeTextSize = 16;

                FligthTimeTextColor = Color.Black;
            }
        }

        /// <summary>
        /// Offers the both, economy and business classes; unlike the payment and time pickers it
        /// changes only the text colour, not the font size.
        /// </summary>
        public async Task BookingClassOptionClicked()
        {
            try
            {
                List<string> options = new List<string>() { Resources.BookingClassBoth, Resources.Economy, Resources.Business };

                var optionSelected = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.BookingClass, Resources.Cancel, null, options.ToArray());
                if (optionSelected != null && !optionSelected.Equals(Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                {
                    BookingClass = optionSelected;
                    BookingClassTextColor = Color.FromHex("#030202");
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, with the type's full name and short name as the
                // location label, and no message is shown to the user.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Pushes the privacy policy web page onto the navigation stack through the shared page
        /// service and completes when the push finishes.
        /// </summary>
        public async Task TermAndConditionCommand_Tapped()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new PrivacyPolicyWebView());
        }
        #endregion

        #region --Submit Exchange Request--

        /// <summary>
        /// Runs the whole submit flow under a HUD that is disposed when the using block ends,
        /// including on every early return and on any exception.
        /// </summary>
        public async Task SubmitRequestButtonClicked()
        {
            try
            {
                using (new HUD())
                {
                    // Skips the submit while IsBusy is set.
                    if (IsBusy) return;

                    // Attribute validation and ValidateInput both run before any check can return
                    // early, so one tap refreshes the error state of every field at once.
                    Validate();

                    var inputValidationFailed = ValidateInput();

                    if (HasErrors)
                        return;
                    if (inputValidationFailed)
                        return;
                    // The terms check comes after validation so field errors are already shown
                    // even when the user has not agreed.
                    if (!IsUserAgreedTermsAndConditions)
                    {
                        Extensions.ToToast(Resources.PleaseAgreeTheFareRuleAndTermAndCondition, ToastNotificationType.Warning);
                        return;
                    }

                    #region -- validate Booking Ref--
                    // An empty or null reference is allowed and skips this block; one to five
                    // characters fail, for example "AB12" (length 4) sets the error text and
                    // scrolls to the field, while six or more pass on.
                    if (BookingReferenceNo?.Length > 0)
                    {
                        if (BookingReferenceNo?.Length < 6)
                        {
                            BookingReferenceNoError = true;
                            BookingReferenceNoErrorText = Resources.InvalidPNRPNRShouldBeSixDigitLetters;
                            ScrollToControlProperty(nameof(BookingReferenceNo));
                            return;
                        }
                    }
                    #endregion

                    TelnoNexExchangeRequest exchangeRequest = new TelnoNexExchangeRequest();
                    exchangeRequest.ClassOfTravel = BookingClass;
                    exchangeRequest.EmailAddress = Email;
                    // An empty reference is sent as "-" so the PNR field is never blank on the
                    // server.
                    exchangeRequest.PNR = !string.IsNullOrEmpty(BookingReferenceNo) ? BookingReferenceNo : "-";
                    // Values are joined with no separator, for example CountryCode "91" and
                    // PhoneNumber "12345" are sent as "9112345".
                    exchangeRequest.PhoneNumber = CountryCode + PhoneNumber;
                    exchangeRequest.FlightSector = FligthSeletctor;
                    exchangeRequest.ReturnFlightSector = ReturnFlightSector;
                    // Gives the member name as text, for example "RoundTrip" after the round trip
                    // button has been tapped.
                    exchangeRequest.ExchangeTripType = Enum.GetName(typeof(TripType), Triptype);
                    exchangeRequest.FlightNumber = FligthNumber;
                    exchangeRequest.FlightTime = FligthTime?.ToString();
                    exchangeRequest.OriginalTravelDate = OriginalTravelDate.ToString("yyy-MM-ddTHH:mm:ss"); //"2020-06-03T15:21:33"
                    exchangeRequest.PaymentOption = PaymentOption;
                    // The request timestamp uses UTC, while the travel dates are formatted from
                    // the picked values without time zone conversion.
                    exchangeRequest.RequestDate = DateTime.UtcNow.ToString("yyy-MM-ddTHH:mm:ss");
                    // A missing return date is sent as null instead of a formatted string.
                    exchangeRequest.ReturnTravelDate = ReturnTravelDate.HasValue ? ReturnTravelDate?.ToString("yyy-MM-ddTHH:mm:ss") : null;
                    exchangeRequest.TicketNumber = TicketNumber;
                    exchangeRequest.TravelDate = OriginalTravelDate.ToString("yyy-MM-ddTHH:mm:ss");
                    exchangeRequest.Description = RequestDescription;
                    // Status and source channel are fixed values on every request made from this
                    // page.
                    exchangeRequest.Status = "NEW";
                    exchangeRequest.SourceChannnel = "Mobile";

                    // Sent with user-initiated priority and the same fixed authorization header
                    // value used for the country code request.
                    var resultValue = await exchangeRequestServices.GetExchangeRequestAsync(
                                                                  Priority.UserInitiated,
                                                                  exchangeRequest,
                                                                  "Bearer OAUTH-TOKEN");

                    if (resultValue != null && resultValue.Message == "SUCCESS" || resultValue.Status == "OK")
                    {
                        // The case ID is put in by a plain text replacement of "{0}" in the
                        // resource string with RequestReferenceCode, not by string.Format.
                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Success, Resources.YourExchangeRequestSubmittedWithCaseID.Replace("{0}",resultValue.RequestReferenceCode), Resources.Ok);
                                                                                   
                        // The page is popped after the user closes the dialog, because both calls
                        // are awaited in order.
                        await PageService.GetPageServiceInstance.OnPopAsync();

                    }
                    else
                    {
                        // Any response that does not match the success check is reported as an
                        // existing request for the entered ticket number, and the page is popped
                        // here as well.
                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Success, Resources.ExchangeRequestAlreadyExistsWithTicketNumber.Replace("{0}", exchangeRequest.TicketNumber), Resources.Ok);
                        
                        await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from building or sending the request show a warning toast and are logged;
                // the page stays open so the user can try again.
                Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Warning);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }


        }

        #region --Input Validation
        /// <summary>
        /// Sets every manual error pair, not just the first one that fails, and returns true when
        /// any of them is set, which tells the caller to stop the submit.
        /// </summary>
        private bool ValidateInput()
        {

            // Only null counts as missing here; an empty string passes this check and is left to
            // the Required attribute on RequestDescription.
            if (RequestDescription == null)
            {
                RequestDescriptionStarErrorMessage = Resources.RequestDescriptionIsRequired;
                RequestDescriptionStarHasError = true;
            }
            else
            {
                RequestDescriptionStarErrorMessage = null;
                RequestDescriptionStarHasError = false;
            }

            // Checked only for round trips; for example, with round trip selected and no return
            // date picked, ReturnTravelDate is null, so ReturnDateIsRequired is shown.
            if (IsRoundTripSelected && (ReturnTravelDate == null || RetrunTravelText == Resources.ReturnTravelDate))
            {
                RetrunTravelErrorMessage = Resources.ReturnDateIsRequired;
                RetrunTravelrHasError = true;
            }
            else
            {
                RetrunTravelErrorMessage = null;
                RetrunTravelrHasError = false;
            }

            // DateTime is a value type, so the comparison with null is always false and whether
            // the text still equals the NewTravelDate placeholder alone decides the result.
            if (NewTravelDate == null || NewTravelText == Resources.NewTravelDate)
            {
                NewTravelErrorMessage = Resources.NewTravelDateIsRequired;
                NewTravelHasError = true;
            }
            else
            {
                NewTravelErrorMessage = null;
                NewTravelHasError = false;
            }

            // Same rule as for the new date: the result depends on whether OriginalTravelText is
            // still the placeholder resource.
            if (OriginalTravelDate == null || OriginalTravelText == Resources.OrginalTravelDate)
            {
                OriginalTravelErrorMessage = Resources.OriginalTravelDateIsRequired;
                OriginalTravelHasError = true;
            }
            else
            {
                OriginalTravelErrorMessage = null;
                OriginalTravelHasError = false;
            }


            // The description flag is read from its backing field and the other three from their
            // properties; all four are combined with OR.
            return requestDescriptionStarHasError || NewTravelHasError || RetrunTravelrHasError || OriginalTravelHasError;

        }
        #endregion


        #endregion

    }
}
