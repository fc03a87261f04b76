/*
 * Collects, prefills and validates the payer's contact and invoice details for a payment step,
 * then submits a purchase request and routes the user according to the response.
 * PrepareFlyGatePaymentDetailsViewModel loads the phone-code list and copies the contact data,
 * payment option name and request country from the shared flight details in
 * BookingGlobalVariables. It then calls IsVocher_Eligible and IsAutomatedCheckIn_Eligible to set
 * the eligibility flags and description texts. The continue command runs ContinueButton_Clicked,
 * which validates the annotated properties, builds the request and sends it through one of two
 * payment calls chosen by IsFromMyReservation. SelectedPaymentOption must be set before
 * preparation, and IsFromMyReservation before continuing, because these steps read them.
 * SaveToLocalStorage writes the returned PNR back into the shared flight details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking.Helpers;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using UrbanAirship.NETStandard;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Most settable properties follow one pattern: store the value, call the inherited
    /// ValidateProperty, then raise a change notification. This is why the data-annotation
    /// attributes below take effect on each edit as well as on the full Validate call made before
    /// submitting.
    /// </summary>
    public class FlyGatePaymentDetailsViewModel:BaseViewModel
    {
        #region Properties & Constructor
        /// <summary>
        /// Each instance builds its own service wrappers directly, and each API client is
        /// constructed with null.
        /// </summary>
        private ICountryService countryService = new CountryService(new ApiCountryService(null));
        /// <summary>
        /// Supplies the phone-code list to both PrepareFlyGatePaymentDetailsViewModel and
        /// PrepareCountryList.
        /// </summary>
        private ICountryPhoneCodeService countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(null));
        /// <summary>
        /// Carries the purchase request. ContinueButton_Clicked uses either its pay-later purchase
        /// call or its submit call.
        /// </summary>
        private IPaymentService paymentService = new PaymentService(new ApiPaymentService(null));

        private string email;
        private string phoneNumber;
        private string countryCode;
        private string paymentOptionName;
        private string tinNumber;
        private string companyName;
        private string description;
        /// <summary>
        /// Backs IsAutomatedCheckinRequiredEnabled, the user's opt-in, which is copied into the
        /// request as IsAutomatedCheckInRequired.
        /// </summary>
        private bool isAutomatedCheckinRequired;
        /// <summary>
        /// Backs IsVoucherRequiredEnabled. That property decides whether CompanyName and TinNumber
        /// are required and whether they are sent.
        /// </summary>
        private bool isVoucherRequired;
        /// <summary>
        /// In the code shown, this flag and the two below are only ever set to true, inside
        /// PrepareFlyGatePaymentDetailsViewModel. Running preparation again therefore cannot turn
        /// them off.
        /// </summary>
        private bool isAutomatedCheckInEligible;
        private bool isVoucherEligible;
        /// <summary>
        /// Becomes true as soon as either eligibility check passes.
        /// </summary>
        private bool isVoucherOrAutomatedCheckInEligible;
        private string automatedCheckInDescription;
        /// <summary>
        /// This public field and the IsFromMyReservation property share the same storage. Writing
        /// the field directly skips validation and change notification, and the property setter
        /// does not.
        /// </summary>
        public bool isFromMyReservation = false;

        /// <summary>
        /// Set only when the automated check-in check passes. Otherwise it stays null.
        /// </summary>
        public string AutomatedCheckInDescription
        {
            get { return automatedCheckInDescription; }
            set
            {
                automatedCheckInDescription = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(AutomatedCheckInDescription));
            }
        }

        /// <summary>
        /// Holds the eligibility text. Its final value depends on the order of the assignments in
        /// PrepareFlyGatePaymentDetailsViewModel.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Only read when the request is built. It does not affect validation of the other fields.
        /// </summary>
        public bool IsAutomatedCheckinRequiredEnabled
        {
            get { return isAutomatedCheckinRequired; }
            set
            {
                isAutomatedCheckinRequired = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsAutomatedCheckinRequiredEnabled));
            }
        }

        /// <summary>
        /// Change notification for this property is raised before the invoice fields are
        /// normalized. Each later assignment to CompanyName or TinNumber goes through their
        /// setters, so those fields are revalidated against the new switch state.
        /// </summary>
        public bool IsVoucherRequiredEnabled
        {
            get { return isVoucherRequired; }
            set
            {
                isVoucherRequired = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsVoucherRequiredEnabled));

                // Empty strings become null so that StringLength, which accepts null, does not
                // report a length error for a field the user never filled; the required rule still
                // applies.
                if (string.IsNullOrEmpty(CompanyName))
                {
                    CompanyName = null;
                }

                if (string.IsNullOrEmpty(TinNumber))
                {
                    TinNumber = null;
                }

                // Turning the invoice option off clears both invoice fields, so stale values are
                // not validated or sent.
                if (!value)
                {
                    // For example, switching the option off while CompanyName holds "Acme" runs
                    // the CompanyName setter with null. That setter revalidates the field and
                    // notifies its binding, so the page no longer shows the old text.
                    TinNumber = null;
                    CompanyName = null;
                }
            }
        }

        /// <summary>
        /// Decides three things: whether the request carries the reservation PNR or the session
        /// cookies, which payment call is used, and whether the booking event and the local save
        /// run at all.
        /// </summary>
        public bool IsFromMyReservation
        {
            get { return isFromMyReservation; }
            set
            {
                isFromMyReservation = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsFromMyReservation));
            }
        }

        /// <summary>
        /// Intended for the view to show the shared eligibility section whenever either the voucher
        /// or the check-in flag is set.
        /// </summary>
        public bool IsVoucherOrAutomatedCheckInEligible
        {
            get { return isVoucherOrAutomatedCheckInEligible; }
            set
            {
                isVoucherOrAutomatedCheckInEligible = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsVoucherOrAutomatedCheckInEligible));
            }
        }

        /// <summary>
        /// Set together with AutomatedCheckInDescription when IsAutomatedCheckIn_Eligible returns
        /// true.
        /// </summary>
        public bool IsAutomatedCheckInEligible
        {
            get { return isAutomatedCheckInEligible; }
            set
            {
                isAutomatedCheckInEligible = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsAutomatedCheckInEligible));
            }
        }

        /// <summary>
        /// Read after both checks to decide whether the combined description replaces the single
        /// ones.
        /// </summary>
        public bool IsVoucherEligible
        {
            get { return isVoucherEligible; }
            set
            {
                isVoucherEligible = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(IsVoucherEligible));
            }
        }

        /// <summary>
        /// The rule is tied to IsVoucherRequiredEnabled by name and uses the
        /// "CompanyNameIsRequired" resource key, so renaming that property breaks the link.
        /// </summary>
        [RequiredBirthDateIf(nameof(IsVoucherRequiredEnabled), "CompanyNameIsRequired")]
        [Display(Name = nameof(Resources.CompanyName), ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = "StringLengthMustBeBetween2And30", ErrorMessageResourceType = typeof(Resources))]
        public string CompanyName
        {
            // With a length range of 2 to 30, "Ab" passes, "A" fails with the resource message,
            // and null skips the length rule.
            get => companyName;
            set
            {
                companyName = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(CompanyName));
            }
        }

        /// <summary>
        /// The length rule needs exactly ten characters, so "123456789" fails and "1234567890"
        /// passes. Whether the field is required is governed separately by the
        /// IsVoucherRequiredEnabled link.
        /// </summary>
        [RequiredBirthDateIf(nameof(IsVoucherRequiredEnabled), "TinNumberIsRequired")]
        [Display(Name = nameof(Resources.TinNumber), ResourceType = typeof(Resources))]
        [StringLength(10, MinimumLength = 10, ErrorMessageResourceName = "StringLengthMustBe10", ErrorMessageResourceType = typeof(Resources))]
        public string TinNumber
        {
            get => tinNumber;
            set
            {
                // This getter does not trim, unlike the name, email and phone getters. Leading or
                // trailing spaces therefore count toward the ten characters and are sent as
                // entered.
                tinNumber = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(TinNumber));
            }
        }

        public bool IsViewModelInitialized { get; set; } = false;
        /// <summary>
        /// The chosen phone-code entry. The request takes its Value as the country code. A null
        /// entry after prefill means no list item matched, and preparation then clears CountryCode.
        /// </summary>
        public CountryPhoneCode CountryCodeObj { get; set; }

        public List<Country> CountryList { get; set; }
        /// <summary>
        /// Each load replaces the list with a new instance. This auto-property raises no change
        /// notification of its own.
        /// </summary>
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        /// <summary>
        /// Read during preparation for the payment option name and again when the request is built,
        /// for Amount, Currency and PaymentID.
        /// </summary>
        public PaymentProduct SelectedPaymentOption { get; set; }
        /// <summary>
        /// Holds an airport country code taken from the flight details and is sent unchanged in the
        /// request.
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// This public auto-property is the storage behind FirstName, and lastName plays the same
        /// role for LastName. Assigning these lowercase properties directly skips the Required
        /// check and the change notification.
        /// </summary>
        public string firstName { get; set; }
        public string lastName { get; set; }
        /// <summary>
        /// Bound to the continue button. Its only setter is private, so the constructor is the only
        /// place it is assigned.
        /// </summary>
        public ICommand OnContinueButtonClickedCommand { get; private set; }

        /// <summary>
        /// Prefilled from the name in the first afopDetails entry of SelectedPaymentOption. No
        /// validation attribute is attached, so ValidateProperty has no rule to apply here.
        /// </summary>
        public string PaymentOptionName
        {
            // The getter trims, so bindings and the request read the trimmed text while the field
            // keeps the raw input.
            get => paymentOptionName?.Trim();
            set
            {
                paymentOptionName = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(PaymentOptionName));
            }
        }

        [Display(Name = nameof(Resources.FirstName_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FirstNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string FirstName
        {
            // The setter passes the raw text to ValidateProperty, while readers get the trimmed
            // text. For example, "  text  " is stored as typed and read back as "text".
            get => firstName?.Trim();
            set
            {
                firstName = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(FirstName));
            }
        }

        [Display(Name = nameof(Resources.LastName_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.LastNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string LastName
        {
            // Same rule as FirstName: the stored value keeps its spaces and the getter strips
            // them.
            get => lastName?.Trim();
            set
            {
                lastName = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(LastName));
            }
        }

        [Email]
        [Display(Name = nameof(Resources.Email_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.EmailAddressIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string Email
        {
            // Leading and trailing spaces are dropped on read, so the Trim applied again when the
            // request is built finds nothing more to remove.
            get => email?.Trim();
            set
            {
                email = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(Email));
            }
        }

        [Display(Name = nameof(Resources.PhoneNumber_Star), ResourceType = typeof(Resources))]
        [DataType(DataType.PhoneNumber)]
        [PhoneNumber]
        [Required(ErrorMessageResourceName = nameof(Resources.PhoneNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string PhoneNumber
        {
            // The number is sent as read here. The country code travels separately in the request,
            // taken from CountryCodeObj.
            get => phoneNumber?.Trim();
            set
            {
                phoneNumber = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(PhoneNumber));
            }
        }

        [Display(Name = nameof(Resources.CountryCode_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.CountryCodeIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string CountryCode
        {
            // This getter is not trimmed. After prefill it may hold a "+" prefix, which the
            // lookups in preparation deliberately avoid comparing against.
            get => countryCode;
            set
            {
                // The value is stored and notified before validation, so validation sees the new
                // value.
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value);
            }
        }

        public FlyGatePaymentDetailsViewModel()
        {
            // Both lists start empty, so anything reading them before a load sees an empty list
            // rather than null.
            CountryCodeList = new List<CountryPhoneCode>();
            CountryList = new List<Country>();
            // Command does not await the async lambda, so ContinueButton_Clicked handles its own
            // exceptions and busy flag.
            OnContinueButtonClickedCommand = new Command(async () => { await ContinueButton_Clicked(); });
        }

        /// <summary>
        /// Prefills the form from the shared flight details and decides which optional offers
        /// apply. Each value goes through its property setter, so validation messages can appear
        /// for prefilled values. SelectedPaymentOption has to be assigned before this call for
        /// PaymentOptionName to be filled.
        /// </summary>
        public async Task PrepareFlyGatePaymentDetailsViewModel()
        {
            try
            {
                // The response is kept in countryCodeResponse because both phone-code lookups
                // further down search its list directly, not CountryCodeList.
                var countryCodeResponse = await countryPhoneCodeService?.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                if (countryCodeResponse != null)
                {
                    // The list is copied into a new List, so later changes to the response object
                    // do not reach CountryCodeList.
                    CountryCodeList = new List<CountryPhoneCode>(countryCodeResponse?.lstCountriesPhoneCode);
                }

                // The request country comes from the departure airport for one-way and return
                // trips, and from the first segment for multi-city. It stays unset if neither has
                // a country code.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                {
                    if (!string.IsNullOrEmpty(BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport?.CountryCode))
                    {
                        Country = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport?.CountryCode;
                    }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    // Only the first segment is read. If that segment or its airport is null, the
                    // null-conditional chain assigns null to Country.
                    Country = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?[0]?.DepartureAirport?.CountryCode;
                }

                if (SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 0)
                {
                    // With an empty afopDetails list, PaymentOptionName keeps whatever value it
                    // already had.
                    PaymentOptionName = SelectedPaymentOption?.paymentInfo?.afopDetails?[0]?.PaymentName;
                }

                // The booking contact details are applied first. The first passenger's own emails
                // and phones are applied afterwards and override them when present.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.Count > 0)
                {
                    // Contact details are applied only when at least one passenger exists. With no
                    // passengers, the email, phone and name fields stay as they were.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.emails?.Count > 0)
                    {
                        Email = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.emails?[0];
                    }

                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.phones?.Count > 0)
                    {
                        PhoneNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.phones?[0]?.number;
                        // The country code is assigned after the number. Both values come from the
                        // same first phone entry of the booking contact.
                        CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.phones[0]?.countryCode;

                        if (!string.IsNullOrEmpty(CountryCode))
                        {
                            // The lookup compares against the code as stored, before the "+" is
                            // added below, so list values must match that raw form. The "+" is
                            // only added for display.
                            CountryCodeObj = countryCodeResponse?.lstCountriesPhoneCode?.Where(c => c.Value == CountryCode)?.FirstOrDefault();

                            // A code of "251" becomes "+251"; a code that already contains "+" is
                            // left unchanged.
                            if (!CountryCode.Contains("+"))
                                CountryCode = $"+{CountryCode}";
                        }
                    }

                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.Count > 0)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerDetails != null)
                        {
                            // Names come only from the first passenger, and they are set only when
                            // that passenger's passengerDetails object exists.
                            FirstName = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerDetails?.firstName;
                            LastName = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerDetails?.lastName;

                            if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo != null)
                            {
                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.emails != null)
                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.emails?.Count > 0)
                                    {
                                        // FirstOrDefault returns the first email. The count check
                                        // above guarantees there is one.
                                        Email = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.emails?.FirstOrDefault();
                                    }
                                }

                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.phones != null)
                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.phones?.Count > 0)
                                    {
                                        // Same rule as above: CountryCodeObj is looked up with the
                                        // raw code, then the "+" is prefixed.
                                        CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.phones?.FirstOrDefault()?.countryCode;
                                        // The passenger's number replaces any number taken from
                                        // the booking contact above.
                                        PhoneNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?[0]?.passengerInfo?.phones?.FirstOrDefault()?.number;

                                        if (!string.IsNullOrEmpty(CountryCode))
                                        {
                                            // This second lookup replaces CountryCodeObj even when
                                            // it finds nothing. For example, if the contact code
                                            // "X" matched the list but the passenger code "Y" does
                                            // not, CountryCodeObj becomes null and CountryCode is
                                            // cleared at the end.
                                            CountryCodeObj = countryCodeResponse?.lstCountriesPhoneCode?.Where(c => c.Value == CountryCode)?.FirstOrDefault();

                                            if (!CountryCode.Contains("+"))
                                                CountryCode = $"+{CountryCode}";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The order matters for Description. The check-in text overwrites the voucher
                // text, and when both apply, the combined text below replaces both.
                if (IsVocher_Eligible())
                {
                    // The voucher check runs first. Its description can then be overwritten by the
                    // check-in text below.
                    IsVoucherEligible = true;
                    Description = Resources.VoucherIsApplicableOnlyForEthiopian;
                    IsVoucherOrAutomatedCheckInEligible = true;
                }

                // For a one-way trip between two domestic airports, both checks pass. Description
                // briefly holds the voucher text, then the check-in text, and then the combined
                // text chosen below.
                if (IsAutomatedCheckIn_Eligible())
                {
                    IsAutomatedCheckInEligible = true;
                    Description = Resources.AutomatedCheckinForDomesticFlights;
                    AutomatedCheckInDescription = Resources.YourBoardingPassWillBeSentToYourEmailUpOnSuccessfulCheckIn;
                    IsVoucherOrAutomatedCheckInEligible = true;
                }
                // The combined text needs both flags. A trip with only one domestic end passes
                // only the voucher check and keeps the voucher text.
                if (IsVoucherEligible && IsAutomatedCheckInEligible)
                {
                    Description = Resources.VoucherIsApplicableOnlyForEthiopianAndAutomatedCheckinForDomesticFlights;
                }

                // If no list entry matched the prefilled code, the field is cleared. The Required
                // rule then makes the user pick a code, because the request sends
                // CountryCodeObj.Value, not this text.
                if (CountryCodeObj == null)
                {
                    // Assigning an empty string goes through the setter, so the Required rule on
                    // CountryCode reports it straight away.
                    CountryCode = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before an exception keep their values, so the form can stay
                // partly prefilled. The error is logged together with the current flight details.
                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name), BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }
        }
        /// <summary>
        /// Returns true when any leg touches a domestic airport at either end. For multi-city, the
        /// first qualifying segment decides; segments missing an airport are skipped. Any exception
        /// is logged and yields false.
        /// </summary>
        public bool IsVocher_Eligible()
        {
            // Stays false unless a branch below finds a domestic airport, and it is returned
            // unchanged if an exception is caught.
            bool isVoucherEligible = false;
            try
            {
                // When SelectedFullFlightDetails is null, TripType reads as null, which is not
                // MultiCity. This branch then runs, and both comparisons with true fail, so the
                // result is false.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                {
                    // The comparisons use == true because the null-conditional chain yields a
                    // nullable bool. A missing airport therefore counts as not domestic instead of
                    // throwing.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport?.IsDomestic == true
                        || BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.IsDomestic == true)
                    {
                        isVoucherEligible = true;
                    }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    foreach (MultiCitySegment item in BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments)
                    {
                        if (item?.DepartureAirport == null || item?.ArrivalAirport == null)
                            continue;

                        // With segments international-to-international and then
                        // international-to-domestic, the second segment sets the result and the
                        // loop stops.
                        if (item.DepartureAirport.IsDomestic || item.ArrivalAirport.IsDomestic)
                        {
                            isVoucherEligible = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception edc)
            {
                // The error is logged with the flight details, and the method still returns
                // whatever the flag held before the failure.
                Utility.ErrorLog(edc, string.Concat(this.GetType().FullName, '.', this.GetType().Name), BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }

            return isVoucherEligible;
        }

        /// <summary>
        /// One-way and return trips qualify when both airports are domestic. Multi-city
        /// additionally requires a fully domestic segment that departs from "ADD", compared
        /// case-insensitively. Any exception is logged and yields false.
        /// </summary>
        public bool IsAutomatedCheckIn_Eligible()
        {
            // Unlike IsVocher_Eligible, this check needs both ends of a leg to be domestic. For
            // example, a domestic-to-international one-way trip is voucher-eligible but not
            // check-in eligible.
            bool isAutomatedCheckInEligible = false;
            try
            {
                // As in IsVocher_Eligible, null flight details fall into this branch and give
                // false.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport != null &&
                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport != null &&
                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport?.IsDomestic == true &&
                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.IsDomestic == true)
                    {
                        isAutomatedCheckInEligible = true;
                    }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    foreach (MultiCitySegment item in BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments)
                    {
                        // Segments missing either airport are skipped, so the IsDomestic reads
                        // below never run on null.
                        if (item?.DepartureAirport == null || item?.ArrivalAirport == null)
                            continue;

                        if (item != null)
                        {
                            if (item.DepartureAirport.IsDomestic && item.ArrivalAirport.IsDomestic)
                            {
                                // For example, a domestic-to-domestic segment whose departure code
                                // is "add" qualifies. A domestic-to-domestic segment with any
                                // other departure code is passed over, and the loop moves on to
                                // the next segment.
                                if (string.Equals(item.DepartureAirport?.AirportCode, "ADD", StringComparison.OrdinalIgnoreCase))
                                {
                                    isAutomatedCheckInEligible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other catch blocks in this class, this log call passes no flight
                // details.
                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name));
            }

            return isAutomatedCheckInEligible;
        }

        #endregion Properties & Constructor

        #region Methods
        /// <summary>
        /// This reloads only the phone code list; a null response leaves the current list as it is.
        /// </summary>
        public async Task PrepareCountryList()
        {
            try
            {
                // This is the same call as in preparation, but here the response is only used to
                // refresh CountryCodeList. The form fields and CountryCodeObj are not touched.
                var countryCodeResponse = await countryPhoneCodeService?.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                if (countryCodeResponse != null)
                {
                    CountryCodeList = new List<CountryPhoneCode>(countryCodeResponse?.lstCountriesPhoneCode);
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the previous list in place and is only logged.
                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name));
            }
        }

        /// <summary>
        /// Runs the whole purchase: busy guard, connectivity check, validation, request build,
        /// service call, then navigation by response. Every failure is either shown to the user or
        /// logged, and none is rethrown.
        /// </summary>
        private async Task ContinueButton_Clicked()
        {
            // This stops a second tap from starting another purchase while one is running.
            // Disposing Busy clears the flag on every exit path, including the early returns.
            if (IsBusy)
                return;

            // BaseViewModel.Busy is disposed when the using block ends, so the early returns for
            // no connection and for validation errors also release the busy state.
            using (var Busy = new BaseViewModel.Busy(this))
            {
                // The connectivity check runs before validation, so an offline user sees only the
                // network message even when fields are invalid.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                try
                {
                    // Validation runs before the HUD is shown; on errors the view scrolls to the
                    // first invalid field and nothing is sent.
                    Validate();
                    if (HasErrors)
                    {
                        // GetFirstInvalidPropertyName is passed to the view scroll call so the
                        // first invalid field is brought into view.
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }

                    // The HUD is created only after validation passes, and the finally block below
                    // disposes it on every later path.
                    HUD hud = new HUD();
                    try
                    {
                        // For one-way and return trips, the first selected leg's departure is
                        // used, with DateTime.MinValue replaced by the current UTC time. For
                        // multi-city, the first non-null leg is used as is. With no legs, MinValue
                        // is sent.
                        DateTime FlightDepartureDate = DateTime.MinValue;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null)
                        {
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.SelectedFlightList != null)
                            {
                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.Count > 0)

                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                                    {
                                        // For a return trip whose first selected leg has no
                                        // departure set (DateTime.MinValue), the current UTC time
                                        // is sent instead. A set departure is sent as it is.
                                        FlightDepartureDate = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?[0]?.departure != DateTime.MinValue
                                        ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure : DateTime.UtcNow;
                                    }
                                    else
                                    {
                                        foreach (BrandedResultsItineraryPart item in BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList)
                                        {
                                            if (item != null)
                                            {
                                                // The first non-null leg is taken even if its
                                                // departure is DateTime.MinValue. Unlike the branch
                                                // above, there is no substitution here.
                                                FlightDepartureDate = item.departure;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Any platform string other than "Android" is sent as AppPlatform.IOS.
                        string runtimePlatform = Device.RuntimePlatform;
                        string FriendlyTime = Resources.Culture?.ToString();

                        string ChannelId = string.Empty;

                        // Priority order: the live Airship channel id, then the id saved in
                        // settings, otherwise null. An empty saved id is also sent as null.
                        if (Airship.Instance?.ChannelId != null)
                        {
                            // The live push channel id takes priority over any id saved in
                            // settings.
                            ChannelId = Airship.Instance?.ChannelId;
                        }
                        else
                        {
                            try
                            {
                                // Both null and empty saved ids fall through to null, so the
                                // request never carries an empty channel id.
                                if (Settings.Current?.ChannelId != null && Settings.Current?.ChannelId != string.Empty)
                                {
                                    ChannelId = Settings.Current?.ChannelId;
                                }
                                else
                                {
                                    ChannelId = null;
                                }
                            }
                            catch(Exception ex)
                            {
                                // A failure while reading settings is logged and sends no device
                                // id, and the purchase itself continues.
                                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name));
                                ChannelId = null;
                            }
                        }

                        // Names and email are trimmed again here. The phone country code comes
                        // from the selected CountryCodeObj, not from the CountryCode text.
                        FloCashPurchaseRequest floCashOrderRequest = new FloCashPurchaseRequest()
                        {
                            FirstName = FirstName?.Trim(),
                            LastName = LastName?.Trim(),
                            PhoneNumber = new PhoneNumber()
                            {
                                CountryCode = CountryCodeObj?.Value,
                                Number = PhoneNumber,
                            },
                            Email = Email?.Trim(),
                            Country = Country,
                            Amount = SelectedPaymentOption?.paymentInfo?.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            Currency = SelectedPaymentOption?.paymentInfo?.amount?.currency,
                            IsVoucherRequired = IsVoucherRequiredEnabled,
                            CompanyName = IsVoucherRequiredEnabled ? CompanyName : null,
                            TinNumber = IsVoucherRequiredEnabled ? TinNumber : null,
                            IsAutomatedCheckInRequired = IsAutomatedCheckinRequiredEnabled,

                            PaymentID = SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 0 ? !string.IsNullOrEmpty(SelectedPaymentOption.paymentInfo.afopDetails?[0]?.fopSubCode) ? Convert.ToInt32(SelectedPaymentOption?.paymentInfo?.afopDetails?[0]?.fopSubCode) : 0 : 0,
                            Remark = Settings.Current?.AgentRemark,
                            Language = Resources.Culture?.ToString(),
                            DepartureDate = FlightDepartureDate.ToString(),
                            Platform = runtimePlatform == "Android" ? AppPlatform.Android : AppPlatform.IOS,
                            DeviceId = ChannelId,
                            IsUrbanAirShip = true,
                            IsNotificationOn = Settings.Current?.IsNotificationNotEnabled == 1 ? true : false,
                            IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn : false
                        };

                        // Paying for an existing reservation sends its PNR to the pay-later
                        // purchase call. A new booking instead sends the session cookies to the
                        // submit call.
                        if (IsFromMyReservation)
                        {
                            // Only the PNR is added here. The session cookies stay unset for
                            // existing reservations.
                            floCashOrderRequest.PNR = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PNR;
                        }
                        else
                        {
                            // The cookies come from shared global state and are sent as they are,
                            // so that state has to be populated before this point.
                            floCashOrderRequest.cookieSabreDataRequest = new CookieSabreDataRequest()
                            {
                                SabreCookies = SabreCookieGlobalVariables.SabreCookies,
                            };
                        }

                        // The request built above sends Amount 0 when the payment info has no
                        // amount. PaymentID comes from the first afopDetails fopSubCode through
                        // Convert.ToInt32, so "12" is sent as 12, and it is 0 when the sub code is
                        // missing or empty. IsNotificationOn is true only when the setting equals
                        // 1, and DepartureDate is the date formatted with the current culture.
                        FlyGateResponse flyGateOrderResponse = IsFromMyReservation
                            ? await paymentService?.FlyGatePurchaseBNPLAsync(Priority.UserInitiated, floCashOrderRequest, "Bearer OAUTH-TOKEN")
                            : await paymentService?.SubmitFlyGatePaymentDetailAsync(Priority.UserInitiated, floCashOrderRequest, "Bearer OAUTH-TOKEN");

                        if (flyGateOrderResponse != null)
                        {
                            // A response without StatusAPI is treated like a null response and
                            // only shows the generic null-value message.
                            if (flyGateOrderResponse?.StatusAPI != null)
                            {
                                // The booking event is tracked only for new, non-exchange bookings
                                // that returned a PNR. This happens before the status is checked,
                                // so it also runs for non-success statuses that carry a PNR.
                                if (flyGateOrderResponse?.pnr != null && !IsFromMyReservation && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                {
                                    // The event request is built by PrepareCustomEventRequest. A
                                    // null request is reported with a toast instead of being
                                    // tracked.
                                    CustomEventTracking customEventTracking = new CustomEventTracking();
                                    var request = new PrepareCustomEventRequest().CustomEvent();
                                    if (request != null)
                                        customEventTracking?.CustomEventTraking(request, Shared.Resources.BookFlight, UrbanshipCustomEventName.BookingFlow);
                                    else
                                        Resources.CustomEventRequestHasNoValue?.ToToast();
                                }

                                // StatusAPI is compared case-insensitively with the enum name, so
                                // "success" and "SUCCESS" both count as success.
                                if (!flyGateOrderResponse.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                {
                                    // A non-success status that still carries a PNR is treated as
                                    // a confirmed booking. It is shown to the user, saved
                                    // unticketed, and the reservations list is opened.
                                    if (!string.IsNullOrEmpty(flyGateOrderResponse?.pnr))
                                    {
                                        // The PNR is inserted into the confirmation text. The
                                        // alert is awaited, so saving and navigation wait until
                                        // the user closes it.
                                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                                            Resources.Reservation,
                                            $"{Resources.YourBookingIsConfirmed}: {flyGateOrderResponse?.pnr}. {Resources.PleaseContactEthiopianAirlinesToContinueThePaymentProcess} .",
                                            Resources.Ok.ToUpper());

                                        // In this path the save is awaited on a worker thread and
                                        // marked unticketed, before the reservations list opens.
                                        await Task.Run(() => SaveToLocalStorage(flyGateOrderResponse?.pnr, false));

                                        // Pops to root and then pushes the reservations list.
                                        await RedirectToMyReservation();
                                    }
                                    else if (flyGateOrderResponse?.MessageAPI != null && flyGateOrderResponse.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The exact message text "Session Expired" is compared
                                        // without regard to case. Any other message falls through
                                        // to the numbered error alert.
                                        await BookingUtility.BookingSessionExpired(IsFromMyReservation, false);
                                    }
                                    else
                                    {
                                        // With MessageAPI "Failed" and errors "a" and "b", the
                                        // text is "Failed", then "1. a" and "2. b", each on its
                                        // own line.
                                        var errorMessage = $"{flyGateOrderResponse?.MessageAPI}{Environment.NewLine}";
                                        // Numbering starts at 1 and increases once for each error
                                        // string appended below.
                                        int count = 1;

                                        if (flyGateOrderResponse.ErrorList?.Count > 0)
                                        {
                                            foreach (string item in flyGateOrderResponse?.ErrorList)
                                            {
                                                // Each error is followed by its own line break, so
                                                // the alert text ends with a trailing newline.
                                                errorMessage = $"{errorMessage}{count.ToString()}. {item}{Environment.NewLine}";
                                                count++;
                                            }
                                        }

                                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                                Resources.ErrorHasOccured,
                                errorMessage,
                                Resources.Ok.ToUpper());
                                    }
                                }
                                else
                                {
                                    // The save is started without awaiting it, so navigation
                                    // continues while it runs.
                                    Task.Run(() => SaveToLocalStorage(flyGateOrderResponse?.pnr, false));

                                    // Status 1 with Instruction opens the page with the
                                    // instruction content. Redirect opens it with the redirect
                                    // message. Any other outcome goes to the reservations list.
                                    if (flyGateOrderResponse?.status == 1 && flyGateOrderResponse?.paymentFlowType == PaymentFlowType.Instruction)
                                    {
                                        // The callback runs when the web page finishes. It pops to
                                        // root and then shows the reservations list, either as the
                                        // third tab of the first Shell item or as a pushed page.
                                        FlyGatePaymentWebViewPage flyGatePaymentWebViewPage = new FlyGatePaymentWebViewPage(null, flyGateOrderResponse?.instruction, true, flyGateOrderResponse?.pnr, flyGateOrderResponse?.customOrderCode, async () =>
                                        {
                                            // Errors from popping or switching tabs are caught
                                            // here, because nothing awaits this callback and an
                                            // escaping exception would not reach the outer catch.
                                            try
                                            {
                                                await PageService.GetPageServiceInstance?.OnPopToRoot();

                                                // The switch assumes a Shell main page whose current
                                                // item has at least three tabs. The count check here
                                                // only looks at the first Shell item.
                                                if (Shell.Current?.Items?.FirstOrDefault()?.Items?.Count > 0)
                                                {
                                                    // The delay lets the pop to root settle before the
                                                    // current tab is switched.
                                                    await Task.Delay(1000);
                                                    ((Application.Current?.MainPage as Shell).CurrentItem.CurrentItem) = (Application.Current?.MainPage as Shell)?.CurrentItem?.Items[2];
                                                }
                                                else
                                                {
                                                    // When there is no Shell item with tabs, the
                                                    // reservations list is pushed as a new page instead.
                                                    MyReservationListPage myReservationPage = new MyReservationListPage();
                                                    await PageService.GetPageServiceInstance?.OnPushAsync(myReservationPage);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name));
                                            }
                                        });
                                        // Pushing the page starts the payment web flow, and the
                                        // callback above runs when the page reports completion.
                                        await PageService.GetPageServiceInstance?.OnPushAsync(flyGatePaymentWebViewPage);
                                    }
                                    else if (flyGateOrderResponse?.status == 1 && flyGateOrderResponse?.paymentFlowType == PaymentFlowType.Redirect)
                                    {
                                        // A redirect response without a message cannot open the
                                        // web page, so the user goes straight to the reservations
                                        // list.
                                        if (flyGateOrderResponse?.redirectMSG != null)
                                        {
                                            // Same completion steps as the instruction callback:
                                            // pop to root, wait, then switch to the third tab or
                                            // push the list.
                                            FlyGatePaymentWebViewPage flyGatePaymentWebViewPage = new FlyGatePaymentWebViewPage(flyGateOrderResponse?.redirectMSG, null, false, flyGateOrderResponse?.pnr, flyGateOrderResponse?.customOrderCode, new Action(async () =>
                                            {
                                                await PageService.GetPageServiceInstance.OnPopToRoot();

                                                if (Shell.Current?.Items?.FirstOrDefault()?.Items?.Count > 0)
                                                {
                                                    await Task.Delay(1000);
                                                    ((Application.Current?.MainPage as Shell).CurrentItem.CurrentItem) = (Application.Current?.MainPage as Shell)?.CurrentItem?.Items[2];
                                                }
                                                else
                                                {
                                                    MyReservationListPage myReservationPage = new MyReservationListPage();
                                                    await PageService.GetPageServiceInstance?.OnPushAsync(myReservationPage);
                                                }
                                            }));
                                            await PageService.GetPageServiceInstance?.OnPushAsync(flyGatePaymentWebViewPage);
                                        }
                                        else
                                        {
                                            // The PNR save started above is still running in the
                                            // background when this navigation happens.
                                            await RedirectToMyReservation();
                                        }
                                    }
                                    else if (flyGateOrderResponse?.status == 3)
                                    {
                                        // Status 3 takes the same path as every other unmatched
                                        // outcome.
                                        await RedirectToMyReservation();
                                    }
                                    else
                                    {
                                        // Any other status or flow type ends on the reservations
                                        // list, whether or not a PNR was returned.
                                        await RedirectToMyReservation();
                                    }
                                }
                            }
                            else
                            {
                                // Shown when a response arrives without a status.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else
                        {
                            // Shown when the service call returns null.
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    finally
                    {
                        // Runs after every path inside the try, including exceptions that the
                        // outer catch then logs.
                        hud.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from validation, the request build, the service call or
                    // navigation end here and are logged with the flight details. The user sees no
                    // message from this catch.
                    Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name), BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
                }
            }
        }

        /// <summary>
        /// The PNR is written to the shared flight details before saving, so the saved reservation
        /// carries it. Existing reservations are not saved again.
        /// </summary>
        private void SaveToLocalStorage(string PNR, bool isTicketed)
        {
            // Payments for existing reservations skip this block, so the shared PNR is not
            // overwritten and no second local copy is stored.
            if (!IsFromMyReservation)
            {
                // The shared flight details are changed here, so any other reader of that object
                // sees the new PNR from this point on.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = PNR;
                MyReservation myReservation = new MyReservation();
                // The reservation is saved with BookingStatusCode.CONFIRMED, and the ticketed flag
                // comes from the caller. Both callers in this class pass false.
                myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
            }
        }

        /// <summary>
        /// Used by every path that ends on the reservations list without going through the web
        /// payment page.
        /// </summary>
        private async Task RedirectToMyReservation()
        {
            try
            {
                // The page is created before popping, and the same instance is then pushed onto
                // the root.
                MyReservationListPage myReservationPage = new MyReservationListPage();
                // Popping to root first makes the reservations list sit directly above the root
                // page instead of above the booking pages.
                await PageService.GetPageServiceInstance.OnPopToRoot();
                await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
            }
            catch (Exception ex)
            {
                // Navigation failures are only logged, so the user stays on the current page.
                Utility.ErrorLog(ex, string.Concat(this.GetType().FullName, '.', this.GetType().Name));
            }
        }
        #endregion

    }
}
