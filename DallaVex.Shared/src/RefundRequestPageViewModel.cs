/*
 * Backs a refund request form whose bound properties validate against their data-annotation
 * attributes as they are set, with extra flags that drive the travel date label and the two-state
 * terms checkbox. The constructor wires the commands and starts a country phone code load that it
 * does not wait for. Submitting runs the attribute checks, the travel date check, the terms
 * agreement check and a PNR length check in that order. It then builds a RefundRequest from the
 * bound values, posts it, shows the outcome and pops the page.
 */
using DallaVex.Shared.Models;
using DallaVex.Shared.Services;
using EthiopianCalendar;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: InternalsVisibleTo("DallaVex.Shared.UnitTests", AllInternalsVisible = true)]
namespace DallaVex.Shared
{
    public class RefundRequestPageViewModel : BaseViewModel
    {
        private string fullName;

        [Required(ErrorMessageResourceName = "FullNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "FullName", ResourceType = typeof(Resources))]
        [LetterOnly]
        [StringLength(90, MinimumLength = 2,
            ErrorMessageResourceName = "FullNameShouldHaveMinimum2AndMaximum90Character",
            ErrorMessageResourceType = typeof(Resources))]
        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {

                // The incoming value is checked against the attributes above before it is stored,
                // so the error state reflects the new text.
                ValidateProperty(value, nameof(FullName));
                SetPropertyChanged(ref fullName, value);

            }
        }

        /// <summary>
        /// IsActiveTermAndConditions and IsInActiveTermAndConditions are always set as opposites,
        /// by the constructor and by OnActiveAndInActiveTermsAndConditions_Tapped, so exactly one
        /// of the pair is true at a time.
        /// </summary>
        private bool isActiveTermAndConditions;
        public bool IsActiveTermAndConditions
        {
            get => isActiveTermAndConditions;
            set
            {
                isActiveTermAndConditions = value;
                SetPropertyChanged(nameof(IsActiveTermAndConditions));
            }
        }
        private bool isInActiveTermAndConditions;
        public bool IsInActiveTermAndConditions
        {
            get => isInActiveTermAndConditions;
            set
            {
                isInActiveTermAndConditions = value;
                SetPropertyChanged(nameof(IsInActiveTermAndConditions));
            }
        }

        /// <summary>
        /// This is the flag SubmitRequestButtonClicked checks; only the toggle handler and the
        /// constructor set it.
        /// </summary>
        private bool isUserAgreedTermsAndConditions;
        public bool IsUserAgreedTermsAndConditions
        {
            get => isUserAgreedTermsAndConditions;
            set
            {
                isUserAgreedTermsAndConditions = value;
                SetPropertyChanged(nameof(IsUserAgreedTermsAndConditions));
            }
        }

        private bool termsAndConditions;
        public bool TermsAndConditions
        {
            get => termsAndConditions;
            set
            {
                termsAndConditions = value;
                SetPropertyChanged(nameof(TermsAndConditions));
            }
        }

        /// <summary>
        /// Starts as the placeholder resource text, and ValidateInput treats that exact text as "no
        /// date chosen", so both must use the same resource.
        /// </summary>
        private string originalTravelText = Resources.OrginalTravelDate;

        public string OriginalTravelText
        {
            get => originalTravelText;
            set
            {
                originalTravelText = value;
                SetPropertyChanged(nameof(OriginalTravelText));
            }

        }


        /// <summary>
        /// Read from the application resources when the view model is built, so Application.Current
        /// must already hold a Color under "disabledTextColor" or the lookup fails.
        /// </summary>
        private Color originalTravelTextColor = (Color)Application.Current.Resources["disabledTextColor"];

        public Color OriginalTravelTextColor
        {
            get => originalTravelTextColor;
            set
            {
                originalTravelTextColor = value;
                SetPropertyChanged(nameof(OriginalTravelTextColor));
            }

        }
        private bool originalTravelTextVisblity;

        public bool OriginalTravelTextVisblity
        {
            get => originalTravelTextVisblity;
            set
            {
                originalTravelTextVisblity = value;
                SetPropertyChanged(nameof(OriginalTravelTextVisblity));
            }

        }

        private bool isDummyBookingRef { get; set; }
        [Display(Name = "BookingReferencePNR", ResourceType = typeof(Resources))]
        [PNREmptyOrSixDigitOnly]
        public string BookingReferenceNo
        {
            // Returns the stored reference upper-cased, so "ab12cd" reads back as "AB12CD"; null
            // passes through unchanged.
            get
            {
                if (bookingReferenceNo != null)
                { return bookingReferenceNo.ToUpper(); }
                else
                {
                    return bookingReferenceNo;
                }
            }

            set
            {
                isDummyBookingRef = false;
                // An empty or null reference is allowed: a placeholder is assigned through this
                // same setter first, then the field is set back to the incoming value, and the
                // validation below is skipped for it.
                if (string.IsNullOrEmpty(value))
                {
                    isDummyBookingRef = true;
                    BookingReferenceNo = "DUMMMY";
                }
                bookingReferenceNo = value;

                // Only a non-empty reference reaches the PNREmptyOrSixDigitOnly check.
                if (bookingReferenceNo != null && !bookingReferenceNo.IsEmpty() && bookingReferenceNo.Length > 0)
                {
                    ValidateProperty(value, nameof(BookingReferenceNo));
                }
                SetPropertyChanged(nameof(BookingReferenceNo));
            }
        }
        private bool _bookingReferenceNoError;
        public bool BookingReferenceNoError
        {
            get => _bookingReferenceNoError;
            set
            {
                _bookingReferenceNoError = value;
               
                SetPropertyChanged(nameof(BookingReferenceNoError));
            }
        }
        private string _bookingReferenceNoErrorText;
        public string BookingReferenceNoErrorText
        {
            get => _bookingReferenceNoErrorText;
            set
            {
                _bookingReferenceNoErrorText = value;
                SetPropertyChanged(nameof(BookingReferenceNoErrorText));
            }
        }
        private string ticketNumber;
        /// <summary>
        /// The length rule accepts 13 to 125 characters, so a 13-character value passes it and a
        /// 12-character value fails it.
        /// </summary>
        [Required(ErrorMessageResourceName = "TicketNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "TicketNumber", ResourceType = typeof(Resources))]
        [StringLength(125, MinimumLength = 13,
            ErrorMessageResourceName = "TicketNumberIs13CharactersLong",
            ErrorMessageResourceType = typeof(Resources))]
        [MultipleTicketNumber]
        public string TicketNumber
        {
            get
            {
                return ticketNumber;
            }
            set
            {

                ValidateProperty(value, nameof(TicketNumber));
                SetPropertyChanged(ref ticketNumber, value);
            }

        }
        private string email;
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "Email", ResourceType = typeof(Resources))]
        [Email]
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                ValidateProperty(value, nameof(Email));
                SetPropertyChanged(ref email, value);
            }
        }
        private string remarkDetail;
        public string RemarkDetail
        {
            get
            {
                return remarkDetail;
            }
            set
            {
                ValidateProperty(value, nameof(RemarkDetail));
                SetPropertyChanged(ref remarkDetail, value);
            }
        }
        private IRefundRequestServices refundRequestServices;
        private ICountryPhoneCodeService countryPhoneCodeService;
        /// <summary>
        /// Starts with the terms not agreed and with an empty country list, so bindings see a list
        /// rather than null before the load finishes.
        /// </summary>
        public RefundRequestPageViewModel()
        {
            refundRequestServices = new RefundRequestService(new ApiRefundRequestService());
            IsUserAgreedTermsAndConditions = false;
            IsActiveTermAndConditions = false;
            IsInActiveTermAndConditions = true;

            SubmitRefundButtonCommand = new Command(async () => await SubmitRequestButtonClicked());
            OnTermsAndConditionsCommand = new Command(async () => await TermsAndConditions_Tapped());
            OnActiveAndInActiveTermsAndConditionsCommand = new Command<string>((status) => OnActiveAndInActiveTermsAndConditions_Tapped(status));
            TermAndConditionCommand = new Command(async () => await TermAndConditionCommand_Tapped());
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
            CountryCodeList = new List<CountryPhoneCode>();
            // Initialization is async void and is not awaited, so the constructor returns while
            // the country codes are still loading.
            Initialization();

        }
        /// <summary>
        /// Replaces CountryCodeList only when the service returns a result. On any exception the
        /// user gets a warning toast, the error is logged and the empty list stays in place.
        /// </summary>
        public async void Initialization()
        {
            try
            {
                var _CountryCodes = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer " + "OAUTH-TOKEN");
                if (_CountryCodes != null)
                {
                    CountryCodeList = new List<CountryPhoneCode>(_CountryCodes.lstCountriesPhoneCode);
                }
            }
            catch (Exception ex)
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }
        public async Task TermAndConditionCommand_Tapped()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new PrivacyPolicyWebView());

        }
        /// <summary>
        /// The argument names the current state: "Active" means already agreed, so the tap clears
        /// agreement. Any other string, including null, sets agreement and shows the active image.
        /// </summary>
        private void OnActiveAndInActiveTermsAndConditions_Tapped(string status)
        {
            if (status == "Active")
            {
                IsActiveTermAndConditions = false;
                IsInActiveTermAndConditions = true;
                IsUserAgreedTermsAndConditions = false;
            }
            else
            {
                IsActiveTermAndConditions = true;
                IsInActiveTermAndConditions = false;
                IsUserAgreedTermsAndConditions = true;
            }

        }
        private async Task TermsAndConditions_Tapped()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new PrivacyPolicyWebView());

        }
        /// <summary>
        /// Each check that fails returns early without calling the service. Every call that reaches
        /// the service ends by popping the page.
        /// </summary>
        public async Task SubmitRequestButtonClicked()
        {
            try
            {
                // Ignores the tap while IsBusy is true.
                if (IsBusy)
                {
                    return;
                }

                 // Both checks run before either result is tested, so the attribute errors and the
                 // travel date error are shown together.
                 Validate();
                var HasError = ValidateInput();
                if (HasErrors)
                {
                    return;
                }
                if (HasError)
                {
                    return;
                }
                if (!IsUserAgreedTermsAndConditions)
                {
                    Resources.PleaseAgreeTheFareRuleAndTermAndCondition.ToToast(ToastNotificationType.Warning);
                    return;
                }
                // A PNR of 1 to 5 characters is rejected here: "AB12" (length 4) sets the error
                // flag and text and scrolls to the field. A null or empty PNR skips the check, and
                // 6 or more characters go on to submission.
                if (BookingReferenceNo?.Length >0)
                {
                    if (BookingReferenceNo?.Length < 6 )
                    {
                        BookingReferenceNoError = true;
                        BookingReferenceNoErrorText = Resources.InvalidPNRPNRShouldBeSixDigitLetters;
                        ScrollToControlProperty(nameof(BookingReferenceNo));
                        return;

                    }
                }

                
                // The HUD is disposed when this block exits, including on the early returns and on
                // an exception.
                using (var hud = new HUD())
                {
                    // The phone number joins code and number with no separator, so "+1" and
                    // "5550100" give "+15550100". An empty PNR is sent as "-". The "yyy" format
                    // prints a four-digit year in full, and the request time is taken in UTC.
                    var item = new Models.RefundRequest
                    {
                        FullName = FullName,
                        Email = Email,
                        PhoneNumber = CountryCode + phonenumber,
                        PNR = !string.IsNullOrEmpty(BookingReferenceNo) ? BookingReferenceNo : "-",
                        OriginalTravelDate = OriginalTravelDate.ToString("yyy-MM-ddTHH:mm:ss"),
                        TicketNumber = TicketNumber,
                        Remark = RemarkDetail,
                        RequestDateTime = DateTime.UtcNow.ToString("yyy-MM-ddTHH:mm:ss"),
                        SourceChannnel = "Mobile"
                    };
                    var lstRefund = await refundRequestServices.GetRefundRequestAsync(Fusillade.Priority.UserInitiated, item, "Bearer " + "OAUTH-TOKEN");

                    if (lstRefund != null)
                    {

                            // Either a "SUCCESS" message or an "OK" status counts as accepted, and
                            // the case ID replaces "{0}" in the localized text.
                            if (lstRefund.Message == "SUCCESS" || lstRefund.Status == "OK")
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Success, Resources.YourRefundRequestSubmittedWithCaseID.Replace("{0}", lstRefund.ReferenceNumber), Resources.Ok);

                            await PageService.GetPageServiceInstance.OnPopAsync();
                            return;
                            }
                            else
                            {
                                // Any other response, like the null response below, shows the
                                // message built from the ticket number, then closes the page.
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Success, Resources.RefundRequestAlreadyExistsWithTicketNumber.Replace( "{0}", item.TicketNumber) , Resources.Ok);
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                return;
                            }
                    }
                    else
                    {
                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Success, Resources.RefundRequestAlreadyExistsWithTicketNumber.Replace("{0}", item.TicketNumber), Resources.Ok);
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        return;
                    }
                }
                

            }
            catch (Exception ex)
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }

        /// <summary>
        /// Returns true when no date has been chosen, judged by OriginalTravelText still equalling
        /// the placeholder. It also sets or clears the message and flag the form shows for the
        /// date.
        /// </summary>
        private bool ValidateInput()
        {
            if (OriginalTravelText == Resources.OrginalTravelDate)
            {
                OriginalTravelErrorMessage = Resources.OriginalTravelDateIsRequired;
                OriginalTravelHasError = true;
            }
            else
            {
                OriginalTravelErrorMessage = null;
                OriginalTravelHasError = false;
            }
            return OriginalTravelHasError;
        }
        private string countryCode;
        [Required(ErrorMessageResourceName = "CountryCodeIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "CountryCode", ResourceType = typeof(Resources))]
        public string CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                // The change is raised before validation here, the reverse of the other validated
                // setters.
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value, nameof(CountryCode));
            }

        }

        public CountryPhoneCode CountryCodeObj { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }

        private string phonenumber;
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "PhoneNumber", ResourceType = typeof(Resources))]
        [PhoneNumber]
        public string PhoneNumber
        {
            get
            {
                return phonenumber;
            }
            set
            {
                ValidateProperty(value, nameof(PhoneNumber));
                SetPropertyChanged(ref phonenumber, value);
            }

        }
        private DateTime originalTravelDate;
        [Required(ErrorMessageResourceName = "OriginalTravelDateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "OrginalTravelDate", ResourceType = typeof(Resources))]
        public DateTime OriginalTravelDate
        {
            get
            {
                return originalTravelDate;
            }
            // Each assignment rewrites the label in the invariant "ddd, dd MMM yyyy" form, a short
            // weekday, two-digit day, short month and four-digit year. The text then no longer
            // matches the placeholder, so the color turns black, the label becomes visible and
            // ValidateInput passes.
            set
            {
                originalTravelDate = value;
                SetPropertyChanged(nameof(OriginalTravelDate));
                OriginalTravelText = originalTravelDate.ToString("ddd, dd MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                OriginalTravelTextColor = OriginalTravelText == Resources.OrginalTravelDate ? (Color)Application.Current.Resources["disabledTextColor"] : Color.Black;
                OriginalTravelTextVisblity = OriginalTravelText != Resources.OrginalTravelDate;
            }

        }
        private bool originalTravelHasError;
        public bool OriginalTravelHasError
        {
            get => originalTravelHasError;
            set
            {
                ValidateProperty(value, nameof(OriginalTravelHasError));
                SetPropertyChanged(ref originalTravelHasError, value);
            }

        }
        private string originalTravelErrorMessage;
        public string OriginalTravelErrorMessage
        {
            get => originalTravelErrorMessage;
            set
            {
                ValidateProperty(value, nameof(OriginalTravelErrorMessage));
                SetPropertyChanged(ref originalTravelErrorMessage, value);
            }
        }

        public bool IsOriginalTravelDateAssigned { get; set; }
        private string bookingReferenceNo;

        public ICommand OnSubmitButtonClickedCommand { get; private set; }
        public ICommand TermAndConditionCommand { get; private set; }
        public ICommand SubmitRefundButtonCommand { get; private set; }
        public ICommand OnTermsAndConditionsCommand { get; private set; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { get; private set; }
    }
}
