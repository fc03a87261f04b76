/*
 * Collects and validates the payer's contact details for a cash-style payment option, pre-filled
 * from the booking held in BookingGlobalVariables, then submits a purchase request and routes the
 * user by the response. PrepareFlowCashPaymentDetailsViewModel runs before display: it fills
 * country, phone codes, payment name and contact fields, and uses IsVocher_Eligible and
 * IsAutomatedCheckIn_Eligible to decide which options to show. Every bound setter validates its
 * value and raises change notification. The continue command validates the form, builds the
 * purchase request, and picks one of three service calls from the exchange and reservation flags.
 * It then shows alerts, web pages or the reservation list depending on StatusAPI and the order
 * status.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using UrbanAirship.NETStandard;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Relies on BaseViewModel for IsBusy, Validate, HasErrors, ValidateProperty,
    /// SetPropertyChanged and ScrollToControlProperty; every public property here reads or writes
    /// the shared SelectedFullFlightDetails rather than holding its own copy of the booking.
    /// </summary>
    public class FlowCashPaymentDetailViewModel : BaseViewModel
    {
        private string email;
        private string phoneNumber;
        private string countryCode;
        private string paymentOptionName;
        private string tinNumber;
        private string companyName;
        private string description;
        /// <summary>
        /// These flags all start false, so the voucher and automated check-in sections stay hidden
        /// until PrepareFlowCashPaymentDetailsViewModel finds the trip eligible; only the two
        /// "Required" flags are user choices that reach the request.
        /// </summary>
        private bool isAutomatedCheckinRequired = false;
        private bool isVoucherRequired = false;
        private bool isAutomatedCheckInEligible = false;
        private bool isVoucherEligible = false;
        private bool isVoucherOrAutomatedCheckInEligible = false;
        private string automatedCheckInDescription;
        /// <summary>
        /// Public field next to the IsFromMyReservation property; writing the field directly skips
        /// that property's validation and change notification, while every read in this class goes
        /// through the property.
        /// </summary>
        public bool isFromMyReservation = false;

        /// <summary>
        /// Created once in the constructor and reused by every preparation and submission call.
        /// </summary>
        private ICountryService countryService;
        private ICountryPhoneCodeService countryPhoneCodeService;
        private IPaymentService paymentService;

        /// <summary>
        /// Set only when the trip passes IsAutomatedCheckIn_Eligible; otherwise it stays null.
        /// </summary>
        public string AutomatedCheckInDescription
        {
            get
            {
                return automatedCheckInDescription;
            }
            set
            {
                automatedCheckInDescription = value;
                ValidateProperty(value, nameof(AutomatedCheckInDescription));
                SetPropertyChanged(nameof(AutomatedCheckInDescription));
            }
        }

        /// <summary>
        /// Shared by both options, so whichever eligibility block runs last in
        /// PrepareFlowCashPaymentDetailsViewModel decides the text; the combined text wins when
        /// both apply.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                ValidateProperty(value, nameof(Description));
                SetPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// The user's automated check-in choice, copied unchanged into IsAutomatedCheckInRequired
        /// of the purchase request.
        /// </summary>
        public bool IsAutomatedCheckinRequiredEnabled
        {
            get
            {
                return isAutomatedCheckinRequired;
            }
            set
            {
                isAutomatedCheckinRequired = value;
                ValidateProperty(value, nameof(IsAutomatedCheckinRequiredEnabled));
                SetPropertyChanged(nameof(IsAutomatedCheckinRequiredEnabled));
            }
        }

        /// <summary>
        /// Toggling the voucher also re-assigns CompanyName and TinNumber, so their setters re-run
        /// validation; their required-if attributes are given this property's name.
        /// </summary>
        public bool IsVoucherRequiredEnabled
        {
            get
            {
                return isVoucherRequired;
            }
            set
            {
                isVoucherRequired = value;
                ValidateProperty(value, nameof(IsVoucherRequiredEnabled));
                SetPropertyChanged(nameof(IsVoucherRequiredEnabled));

                // An empty string is normalised to null, so a field the user cleared ends up in
                // the same state as one never typed into.
                if (string.IsNullOrEmpty(CompanyName))
                {
                    CompanyName = null; 
                }

                if (string.IsNullOrEmpty(TinNumber))
                {
                    TinNumber = null; 
                }

                // Switching the voucher off discards both entries, so turning it back on starts
                // from empty fields rather than the previous values.
                if (value == false)
                {
                    TinNumber = null;
                    CompanyName = null;
                }
            }
        }

        /// <summary>
        /// Chooses the reservation purchase path on submit and stops SaveToLocalStorage and event
        /// tracking from running for an existing booking.
        /// </summary>
        public bool IsFromMyReservation
        {
            get
            {
                return isFromMyReservation;
            }
            set
            {
                isFromMyReservation = value;
                ValidateProperty(value, nameof(IsFromMyReservation));
                SetPropertyChanged(nameof(IsFromMyReservation));
            }
        }

        /// <summary>
        /// Set true when either option applies, letting the view show one shared section for both.
        /// </summary>
        public bool IsVoucherOrAutomatedCheckInEligible
        {
            get
            {
                return isVoucherOrAutomatedCheckInEligible;
            }
            set
            {
                isVoucherOrAutomatedCheckInEligible = value;
                ValidateProperty(value, nameof(IsVoucherOrAutomatedCheckInEligible));
                SetPropertyChanged(nameof(IsVoucherOrAutomatedCheckInEligible));
            }
        }

        public bool IsAutomatedCheckInEligible
        {
            get
            {
                return isAutomatedCheckInEligible;
            }
            set
            {
                isAutomatedCheckInEligible = value;
                ValidateProperty(value, nameof(IsAutomatedCheckInEligible));
                SetPropertyChanged(nameof(IsAutomatedCheckInEligible));
            }
        }

        public bool IsVoucherEligible
        {
            get
            {
                return isVoucherEligible;
            }
            set
            {
                isVoucherEligible = value;
                ValidateProperty(value, nameof(IsVoucherEligible));
                SetPropertyChanged(nameof(IsVoucherEligible));
            }
        }

        /// <summary>
        /// Accepts 2 to 30 characters when present: "AB" passes, "A" fails the length rule; a null
        /// value is not checked by StringLength, so emptiness is left to the required-if attribute.
        /// </summary>
        [Display(Name = nameof(Resources.CompanyName), ResourceType = typeof(Resources))]
        [RequiredBirthDateIf(nameof(IsVoucherRequiredEnabled), nameof(Resources.CompanyNameIsRequired))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = nameof(Resources.StringLengthMustBeBetween2And30), ErrorMessageResourceType = typeof(Resources))]
        public string CompanyName
        {
            get
            {
                return companyName;
            }
            set
            {
                companyName = value;
                ValidateProperty(value, nameof(CompanyName));
                SetPropertyChanged(nameof(CompanyName));
            }
        }

        /// <summary>
        /// Must be exactly 10 characters when present: a 9-character entry fails with the
        /// StringLengthMustBe10 message; null skips the length rule.
        /// </summary>
        [Display(Name = nameof(Resources.TinNumber), ResourceType = typeof(Resources))]
        [RequiredBirthDateIf(nameof(IsVoucherRequiredEnabled), nameof(Resources.TinNumberIsRequired))]
        [StringLength(10, MinimumLength = 10, ErrorMessageResourceName = nameof(Resources.StringLengthMustBe10), ErrorMessageResourceType = typeof(Resources))]
        public string TinNumber
        {
            get
            {
                return tinNumber;
            }
            set
            {
                tinNumber = value;
                ValidateProperty(value, nameof(TinNumber));
                SetPropertyChanged(nameof(TinNumber));
            }
        }

        public bool IsViewModelInitialized { get; set; }

        /// <summary>
        /// The phone-code entry matched to the passenger's stored country code; its Value, not the
        /// display CountryCode, is what the request sends, and a null here makes preparation clear
        /// CountryCode.
        /// </summary>
        public CountryPhoneCode CountryCodeObj { get; set; }

        public List<Country> CountryList { get; set; }

        /// <summary>
        /// Starts empty and is replaced with a fresh list whenever the phone-code service returns
        /// data; a null service result leaves the previous list in place.
        /// </summary>
        public List<CountryPhoneCode> CountryCodeList { get; set; }

        /// <summary>
        /// Must be set by the caller before preparation; it supplies the displayed payment name,
        /// the amount, the currency and the numeric PaymentID.
        /// </summary>
        public PaymentProduct SelectedPaymentOption { get; set; }

        /// <summary>
        /// Departure country code of the trip, filled during preparation and sent unchanged as the
        /// request's Country.
        /// </summary>
        public string Country { get; set; }
        
        /// <summary>
        /// Public auto-property that FirstName reads through; assigning it directly bypasses
        /// FirstName's Required validation and change notification.
        /// </summary>
        public string firstName { get; set; }

        /// <summary>
        /// Backing store for LastName in the same way, with the same bypass when written directly.
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// Trimmed on read, so a name like " Cash " displays as "Cash"; null stays null.
        /// </summary>
        public string PaymentOptionName
        {
            get
            {
                return paymentOptionName?.Trim();
            }
            set
            {
                paymentOptionName = value;
                ValidateProperty(value, nameof(PaymentOptionName));
                SetPropertyChanged(nameof(PaymentOptionName));
            }
        }

        /// <summary>
        /// The getter trims, but ValidateProperty receives the untrimmed value the setter was
        /// given.
        /// </summary>
        [Display(Name = nameof(Resources.FirstName_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FirstNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string FirstName
        {
            get
            {
                return firstName?.Trim();
            }
            set
            {
                firstName = value;
                ValidateProperty(value, nameof(FirstName));
                SetPropertyChanged(nameof(FirstName));
            }
        }

        /// <summary>
        /// Same read-trim and validate-on-set pattern as FirstName.
        /// </summary>
        [Display(Name = nameof(Resources.LastName_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.LastNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string LastName
        {
            get
            {
                return lastName?.Trim();
            }
            set
            {
                lastName = value;
                ValidateProperty(value, nameof(LastName));
                SetPropertyChanged(nameof(LastName));
            }
        }

        /// <summary>
        /// Validation checks the value as typed, while the getter and the request both use the
        /// trimmed form.
        /// </summary>
        [Email]
        [Display(Name = nameof(Resources.Email_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.EmailAddressIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string Email
        {
            get
            {
                return email?.Trim();
            }
            set
            {
                email = value;
                ValidateProperty(value, nameof(Email));
                SetPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// Both the phone-number attribute and Required validate the raw value; the trimmed value
        /// is what the request carries.
        /// </summary>
        [Display(Name = nameof(Resources.PhoneNumber_Star), ResourceType = typeof(Resources))]
        [DataType(DataType.PhoneNumber)]
        [PhoneNumber]
        [Required(ErrorMessageResourceName = nameof(Resources.PhoneNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string PhoneNumber
        {
            get
            {
                return phoneNumber?.Trim();
            }
            set
            {
                phoneNumber = value;
                ValidateProperty(value, nameof(PhoneNumber));
                SetPropertyChanged(nameof(PhoneNumber));
            }
        }

        /// <summary>
        /// Holds the display form with a leading "+" after preparation; the lookup that sets
        /// CountryCodeObj uses the code as stored, before the prefix is added.
        /// </summary>
        [Display(Name = nameof(Resources.CountryCode_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.CountryCodeIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                // Unlike the other setters, notification happens before validation here.
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value, nameof(CountryCode));
            }
        }

        public Action<FlowCashPaymentDetailViewModel> OnBillingAddressSubmitted { get; set; }

        /// <summary>
        /// Bound by the view; both are assigned once in the constructor and cannot be replaced from
        /// outside.
        /// </summary>
        public ICommand OnCloseButtonClickedCommand { get; private set; }

        public ICommand OnContinueButtonClickedCommand { get; private set; }

        /// <summary>
        /// Starts both lists empty so bindings see non-null collections before any service call
        /// completes.
        /// </summary>
        public FlowCashPaymentDetailViewModel()
        {
            countryService = new CountryService(new ApiCountryService(null));
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(null));
            paymentService = new PaymentService(new ApiPaymentService(null));
            CountryCodeList = new List<CountryPhoneCode>();
            CountryList = new List<Country>();

            // Command takes a void delegate, so these async lambdas run without being awaited by
            // the caller; both target methods return early while IsBusy is set.
            OnCloseButtonClickedCommand = new Command(async () => { await CloseButtonClicked(); });
            OnContinueButtonClickedCommand = new Command(async () => { await ContinueButton_Clicked(); });
        }

        /// <summary>
        /// Must run after SelectedPaymentOption is set, because the payment name comes from it.
        /// Everything runs inside one try block, so an exception leaves the fields filled before it
        /// in place and is only logged.
        /// </summary>
        public async Task PrepareFlowCashPaymentDetailsViewModel()
        {
            try
            {
                #region Auto populate the selected payment method, flight, and passenger info
                #region Auto Populate Country Of Orgin //CountryCodeOfOrgin
                // A non-multi-city trip takes the country from its own departure airport; a
                // multi-city trip takes it from the first segment's departure airport. If neither
                // applies, Country keeps its earlier value.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                {
                    if (!string.IsNullOrEmpty(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport?.CountryCode))
                    {
                        Country = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport?.CountryCode;
                    }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments?.Count > 0)
                {
                    Country = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments[0]?.DepartureAirport?.CountryCode;
                }
                #endregion

                // Loaded before the contact fields because the CountryCodeObj lookups below search
                // this result; when the service returns null, both lookups produce null and
                // CountryCode is cleared at the end.
                var countryPhoneCodeList = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (countryPhoneCodeList != null)
                {
                    CountryCodeList = new List<CountryPhoneCode>(countryPhoneCodeList.lstCountriesPhoneCode);
                }

                #region Auto Populate Payment ID
                // Only the first alternate payment detail is used for the displayed name.
                if (SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 0)
                {
                    PaymentOptionName = SelectedPaymentOption?.paymentInfo?.afopDetails[0].PaymentName;
                }
                #endregion

                #region Auto Populate Passenger info
                // The whole contact-info block runs only when at least one passenger exists; with
                // none, email, phone and names stay unfilled and the Required rules catch them on
                // continue.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?.Count > 0)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?.Count > 0)
                    {
                        // Booking-level contact details go in first, so the first passenger's own
                        // details below can overwrite them.
                        Email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo.emails[0];
                    }

                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.phones?.Count > 0)
                    {
                        // Example: a stored code "44" is matched against entries whose Value is
                        // "44" and then shown as "+44".
                        PhoneNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo.phones[0].number;
                        CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo.phones[0].countryCode;

                        if (!string.IsNullOrEmpty(CountryCode))
                        {
                            CountryCodeObj = countryPhoneCodeList?.lstCountriesPhoneCode?.Where(c => c.Value == CountryCode).FirstOrDefault();

                            // The Contains check stops a second prefix being added when the stored
                            // code already carries one.
                            if (!CountryCode.Contains("+"))
                            {
                                CountryCode = string.Format("+{0}", CountryCode);
                            }
                        }
                    }

                    // First passenger's own name, email and phone, applied after the booking-level
                    // contact info so they take priority when present.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.Count > 0)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?[0]?.passengerDetails != null)
                        {
                            FirstName = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerDetails.firstName;
                            LastName = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerDetails.lastName;

                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo != null)
                            {
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.emails != null)
                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.emails.Count > 0)
                                    {
                                        Email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.emails.FirstOrDefault();
                                    }
                                }

                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.phones != null)
                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.phones.Count > 0)
                                    {
                                        // If the first passenger phone has no country code,
                                        // CountryCode becomes null and the lookup is skipped, so
                                        // CountryCodeObj keeps any match found from the
                                        // booking-level phone.
                                        CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.phones.FirstOrDefault()?.countryCode;
                                        PhoneNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0].passengerInfo?.phones.FirstOrDefault()?.number;

                                        if (!string.IsNullOrEmpty(CountryCode))
                                        {
                                            CountryCodeObj = countryPhoneCodeList?.lstCountriesPhoneCode?.Where(c => c.Value == CountryCode).FirstOrDefault();

                                            if (!CountryCode.Contains("+"))
                                            {
                                                CountryCode = string.Format("+{0}", CountryCode);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Order matters for Description: the voucher text is set first, the check-in text
                // overwrites it, and the combined text below replaces both when the trip qualifies
                // for each.
                if (IsVocher_Eligible())
                {
                    IsVoucherEligible = true;
                    Description = Resources.VoucherIsApplicableOnlyForEthiopian;
                    IsVoucherOrAutomatedCheckInEligible = true;
                }

                if (IsAutomatedCheckIn_Eligible())
                {
                    IsAutomatedCheckInEligible = true;
                    Description = Resources.AutomatedCheckinForDomesticFlights;
                    AutomatedCheckInDescription = Resources.YourBoardingPassWillBeSentToYourEmailUpOnSuccessfulCheckIn;
                    IsVoucherOrAutomatedCheckInEligible = true;
                }

                // Example: a domestic-to-domestic single trip passes both checks, so the combined
                // resource text ends up in Description.
                if (IsVoucherEligible && IsAutomatedCheckInEligible)
                {
                    Description = Resources.VoucherIsApplicableOnlyForEthiopianAndAutomatedCheckinForDomesticFlights;
                }

                // No matching phone-code entry means the stored code cannot be sent, so
                // CountryCode is emptied; its setter's validation then fails Required and the user
                // must pick a code before continuing.
                if (CountryCodeObj == null)
                {
                    CountryCode = string.Empty;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged with the current flight details and not rethrown, so the page
                // still opens with whatever was filled.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }
        }

        /// <summary>
        /// Reloads only CountryCodeList from the phone-code service; a null result leaves the
        /// current list untouched, and exceptions are not caught here.
        /// </summary>
        public async Task PrepareCountryList()
        {
            var countryPhoneCodeList = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (countryPhoneCodeList != null)
            {
                CountryCodeList = new List<CountryPhoneCode>(countryPhoneCodeList.lstCountriesPhoneCode);
            }
        }

        /// <summary>
        /// Single and round trips qualify only when both airports exist and are domestic.
        /// Multi-city trips qualify as soon as one segment has a domestic departure and arrival and
        /// departs from the airport coded "ADD", compared case-insensitively. Unlike
        /// IsVocher_Eligible, there is no try/catch here.
        /// </summary>
        public bool IsAutomatedCheckIn_Eligible()
        {
            bool isAutomatedCheckInEligible = false;

            #region showing Automated Checkin for
            // A null SelectedFullFlightDetails makes the null-conditional TripType null, which is
            // not MultiCity, so this branch is taken.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
            {
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport != null
                    && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.IsDomestic && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport.IsDomestic)
                {
                    isAutomatedCheckInEligible = true;
                }
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
            {
                // Stops at the first qualifying segment; null segments and segments missing either
                // airport are passed over.
                foreach (MultiCitySegment item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments)
                {
                    if (item != null)
                    {
                        if (item?.DepartureAirport != null)
                        {
                            if (item?.ArrivalAirport != null && item != null && item.DepartureAirport.IsDomestic && item.ArrivalAirport.IsDomestic)
                            {
                                if (String.Equals(item.DepartureAirport?.AirportCode, "ADD", StringComparison.OrdinalIgnoreCase))
                                {
                                    isAutomatedCheckInEligible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            return isAutomatedCheckInEligible;
        }

        /// <summary>
        /// Looser than the check-in rule: one domestic airport on either end is enough. Example: a
        /// domestic departure to a foreign arrival passes here but fails
        /// IsAutomatedCheckIn_Eligible. Exceptions are logged and yield false.
        /// </summary>
        public bool IsVocher_Eligible()
        {
            bool isVoucherEligible = false;
            try
            {
                #region showing Voucher for
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport?.IsDomestic == true || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport?.IsDomestic == true)
                    {
                        isVoucherEligible = true;
                    }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    // Any single segment with a domestic end makes the whole multi-city trip
                    // eligible; the loop breaks there.
                    foreach (MultiCitySegment item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments)
                    {
                        if (item != null)
                        {
                            if (item?.DepartureAirport != null || item?.ArrivalAirport != null)
                            {
                                if (item != null)
                                {
                                    if (item.DepartureAirport?.IsDomestic == true || item.ArrivalAirport?.IsDomestic == true)
                                    {
                                        isVoucherEligible = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }

            return isVoucherEligible;
        }

        /// <summary>
        /// Submits the form and routes by the response. Every failure inside the try block is
        /// logged rather than shown, and the flow ends wherever it stopped.
        /// </summary>
        private async Task ContinueButton_Clicked()
        {
            // Returning while busy keeps repeated taps from sending the purchase twice.
            if (IsBusy)
            {
                return;
            }

            using (new Busy(this))
            {
                // Checked before validation so an offline user gets the network message instead of
                // field errors.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage(); return;
                }

                try
                {
                    // Validate runs over every annotated property; on failure the view scrolls to
                    // the first invalid one and nothing is sent.
                    Validate();

                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }

                    using (new HUD())
                    {
                        // Stays DateTime.MinValue when there are no selected flights, and its
                        // ToString output, in the current culture, is still sent.
                        DateTime departureDateTime = DateTime.MinValue;

                        #region department date time
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 0)
                        {
                            // Non-multi-city trips read index 0 directly, while multi-city trips
                            // skip null entries and take the first non-null itinerary part.
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                            {
                                departureDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                            }
                            else
                            {
                                foreach (BrandedResultsItineraryPart item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList)
                                {
                                    if (item != null)
                                    {
                                        departureDateTime = item.departure;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion

                        #region devicePlatform
                        // Only the exact string "Android" maps to ANDROID; every other runtime
                        // platform is reported as IOS.
                        string devicePlatform = Device.RuntimePlatform;
                        #endregion

                        #region device ChannelId
                        // Prefers the live Airship channel id, falls back to the one saved in
                        // Settings, and sends null when neither is available or reading Settings
                        // throws.
                        var ChannelId = "";
                        if (Airship.Instance?.ChannelId != null)
                        {
                            ChannelId = Airship.Instance?.ChannelId;
                        }
                        else
                        {
                            try
                            {
                                if (Settings.Current?.ChannelId != null && Settings.Current?.ChannelId != string.Empty)
                                {
                                    ChannelId = Settings.Current?.ChannelId;
                                }
                                else
                                {
                                    ChannelId = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                                ChannelId = null;
                            }
                        }
                        #endregion

                        #region Prepare Request
                        // CountryCode comes from CountryCodeObj.Value, the code without the
                        // display "+"; Amount falls back to 0 when there is no amount object;
                        // company and TIN are sent only while the voucher toggle is on.
                        var floCashPurchaseRequest = new FloCashPurchaseRequest()
                        {
                            FirstName = FirstName?.Trim(),
                            LastName = LastName?.Trim(),
                            Country = Country,
                            PhoneNumber = new PhoneNumber()
                            {
                                CountryCode = CountryCodeObj?.Value,
                                Number = PhoneNumber,
                            },
                            Email = Email?.Trim(),
                            Amount = SelectedPaymentOption?.paymentInfo?.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            Currency = SelectedPaymentOption?.paymentInfo?.amount?.currency,
                            IsVoucherRequired = IsVoucherRequiredEnabled,
                            CompanyName = IsVoucherRequiredEnabled ? CompanyName : null,
                            TinNumber = IsVoucherRequiredEnabled ? TinNumber : null,
                            IsAutomatedCheckInRequired = IsAutomatedCheckinRequiredEnabled,
                            PaymentID = SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 0 && !string.IsNullOrEmpty(SelectedPaymentOption?.paymentInfo?.afopDetails[0].fopSubCode)
                            ? Convert.ToInt32(SelectedPaymentOption?.paymentInfo?.afopDetails[0].fopSubCode) : 0,
                            Remark = Settings.Current.AgentRemark,
                            Language = Resources.Culture?.ToString(),
                            DepartureDate = departureDateTime.ToString(),
                            Platform = devicePlatform == "Android" ? AppPlatform.ANDROID : AppPlatform.IOS,
                            DeviceId = ChannelId,
                            IsUrbanAirShip = true,
                            IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1,
                            IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn,
                        };

                        // Exchange bookings carry the globally held session cookies alongside the
                        // request.
                        if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                        {
                            floCashPurchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest()
                            {
                                SabreCookies = SabreCookieGlobalVariables.SabreCookies,
                            };

                        }
                        #endregion

                        #region Prepare UI For Browser
                        // Picks one of three calls: exchange bookings use the exchange purchase;
                        // existing reservations add the stored PNR and use the reservation call;
                        // new bookings attach the cookies and use the standard submit.
                        FloCashOrderResponse floCashOrderResponse;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                        {
                            floCashOrderResponse = await paymentService.FloCashPurchaseExchange(Priority.UserInitiated, floCashPurchaseRequest, "Bearer OAUTH-TOKEN");
                        }
                        else if (IsFromMyReservation)
                        {
                            floCashPurchaseRequest.PNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                            floCashOrderResponse = await paymentService.FloCashPurchaseBNPLAsync(Priority.UserInitiated, floCashPurchaseRequest, "Bearer OAUTH-TOKEN");
                        }
                        else
                        {
                            floCashPurchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest()
                            {
                                SabreCookies = SabreCookieGlobalVariables.SabreCookies,
                            };
                            floCashOrderResponse = await paymentService.SubmitFlowCashPaymentDetailAsync(Priority.UserInitiated, floCashPurchaseRequest, "Bearer OAUTH-TOKEN");
                        }
                        #endregion

                        #region
                        // A null response or a null StatusAPI shows the generic null-value message
                        // and ends the flow.
                        if (floCashOrderResponse != null)
                        {
                            if (floCashOrderResponse.StatusAPI != null)
                            {
                                // Tracking fires only for new bookings that got a PNR back;
                                // exchanges and existing reservations are not tracked.
                                if (floCashOrderResponse?.PNR != null && !IsFromMyReservation && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                {
                                    var customEventTracking = new CustomEventTracking();
                                    var customEvent = new PrepareCustomEventRequest().CustomEvent();
                                    if (customEvent != null)
                                    {
                                        customEventTracking?.CustomEventTraking(customEvent, Resources.BookFlight, UrbanshipCustomEventName.Search);
                                    }
                                    else
                                    {
                                        Resources.CustomEventRequestHasNoValue.ToToast();
                                    }
                                }

                                // StatusAPI is compared case-insensitively with the name of
                                // OperationStatus.ERROR. Any other value takes this branch, which
                                // routes on the PNR and message only. Only the ERROR value goes on
                                // to inspect the order object.
                                if (!floCashOrderResponse.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR), StringComparison.OrdinalIgnoreCase))
                                {
                                    #region CreatePNR_OneClick

                                    #region Item2
                                    // A returned PNR means the booking was made: the user is told,
                                    // the reservation is stored as unticketed, and the reservation
                                    // list opens.
                                    if (!string.IsNullOrEmpty(floCashOrderResponse.PNR))
                                    {
                                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Reservation, Resources.YourBookingIsConfirmed + ": " + floCashOrderResponse.PNR + ". " + Resources.PleaseContactEthiopianAirlinesToContinueThePaymentProcess + " .", Resources.Ok.ToUpper());
                                        // Awaited here, so the save has been started before the
                                        // navigation below runs.
                                        await Task.Run(() =>
                                        {
                                            if (!string.IsNullOrEmpty(floCashOrderResponse.PNR))
                                            {
                                                SaveToLocalStorage(floCashOrderResponse.PNR, false);
                                            }
                                        });

                                        await RedirectToMyReservation();
                                    }
                                    else if (floCashOrderResponse.MessageAPI != null && floCashOrderResponse.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                                    {
                                        await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                                    }
                                    else
                                    {
                                        // Builds the message followed by a numbered list. Example:
                                        // MessageAPI "Failed" with errors "A" and "B" gives
                                        // "Failed", then "1. A" and "2. B", each on its own line.
                                        var errorList = floCashOrderResponse?.MessageAPI + Environment.NewLine;

                                        if (floCashOrderResponse.ErrorList?.Count > 0)
                                        {
                                            var pos = 1;
                                            foreach (var errorIteam in floCashOrderResponse.ErrorList)
                                            {
                                                errorList = string.Format("{0}{1}. {2}{3}", errorList, pos.ToString(), errorIteam, Environment.NewLine);
                                                pos++;
                                            }
                                        }

                                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, errorList, Resources.Ok.ToUpper());
                                    }
                                    #endregion
                                    #endregion
                                }
                                else
                                {
                                    #region order
                                    // With no order object nothing further happens in this branch:
                                    // no alert and no navigation.
                                    if (floCashOrderResponse.order != null)
                                    {
                                        // Runs without being awaited, so navigation below proceeds
                                        // while the save is under way. Only status "0000" stores
                                        // the reservation as ticketed; every other status stores
                                        // it unticketed.
                                        Task.Run(() =>
                                        {
                                            if (string.Equals(floCashOrderResponse.order.status, "0000"))
                                            {
                                                SaveToLocalStorage(floCashOrderResponse.PNR, true);
                                            }
                                            else if (!string.IsNullOrEmpty(floCashOrderResponse.PNR))
                                            {
                                                SaveToLocalStorage(floCashOrderResponse.PNR, false);
                                            }
                                            else
                                            {
                                                SaveToLocalStorage(floCashOrderResponse.PNR, false);
                                            }
                                        });

                                        // For this status the order's instruction link opens in an
                                        // in-app viewer. USSD bank details are attached when the
                                        // response enables them.
                                        if (string.Equals(floCashOrderResponse.order.status, "0004"))
                                        {
                                            var reDirectUrl = floCashOrderResponse.order.instruction;// #Instruction: URL/Link is Placed with value of order=>instruction
                                            var bankUSSDPayOption = (BankUSSDPayOption)null;
                                            if (floCashOrderResponse.IsUSSDEnabeled)
                                            {
                                                bankUSSDPayOption = new BankUSSDPayOption()
                                                {
                                                    BankName = floCashOrderResponse?.order.payOption.displayName,
                                                    Amount = floCashOrderResponse?.order.item_price,
                                                    Currency = floCashOrderResponse?.order.currencyName,
                                                    PNR = floCashOrderResponse.PNR,
                                                    USSDCode = floCashOrderResponse.USSDCode,
                                                    USSDCodeDescription = floCashOrderResponse.USSDCodeDescription,
                                                };
                                            }

                                            // The callback passed to the viewer pops to root. When
                                            // the main page is a Shell with items, it waits a
                                            // second and selects the third entry of the current
                                            // item; otherwise it pushes the reservation list.
                                            var paymentInstructionPage = new WebViewerPage(null, "GET", null, Resources.PaymentInstruction, reDirectUrl, true, floCashOrderResponse.PNR, true, bankUSSDPayOption, new Action(async () =>
                                            {
                                                try
                                                {
                                                    await PageService.GetPageServiceInstance.OnPopToRoot();

                                                    if (Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.Shell && ((Xamarin.Forms.Application.Current.MainPage as Shell).Items)?.FirstOrDefault()?.Items?.Count > 0)
                                                    {
                                                        // The one-second wait lets the pop to root settle
                                                        // before the tab selection changes.
                                                        await Task.Delay(1000);
                                                        (Xamarin.Forms.Application.Current.MainPage as Shell).CurrentItem.CurrentItem = (Xamarin.Forms.Application.Current.MainPage as Shell).CurrentItem.Items[2];
                                                    }
                                                    else
                                                    {
                                                        var myReservationPage = new MyReservationListPage();
                                                        await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                                                }
                                            }));
                                            await PageService.GetPageServiceInstance.OnPushAsync(paymentInstructionPage);
                                        }
                                        else if (string.Equals(floCashOrderResponse.order.status, "0009") && floCashOrderResponse.order.redirect?.url != null) //Requires Html handler on POST method
                                        {
                                            // A POST redirect cannot be opened as a plain link, so
                                            // the viewer renders the supplied HTML content instead
                                            // of the URL.
                                            if (string.Equals(floCashOrderResponse.order.redirect?.method, "POST", StringComparison.OrdinalIgnoreCase))
                                            {
                                                var webviewerPage = new WebViewerPage(null, null, null, Resources.PaymentDetails, floCashOrderResponse.order.redirect?.PostHtmlContent, false, floCashOrderResponse.PNR, true, null, async () =>
                                                {
                                                    await PageService.GetPageServiceInstance.OnPopToRoot();

                                                    if (Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.Shell && ((Xamarin.Forms.Application.Current.MainPage as Shell).Items)?.FirstOrDefault()?.Items?.Count > 0)
                                                    {
                                                        await Task.Delay(1000);
                                                        (Xamarin.Forms.Application.Current.MainPage as Shell).CurrentItem.CurrentItem = (Xamarin.Forms.Application.Current.MainPage as Shell).CurrentItem.Items[2];
                                                    }
                                                    else
                                                    {
                                                        var myReservationPage = new MyReservationListPage();
                                                        await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
                                                    }
                                                });

                                                await PageService.GetPageServiceInstance.OnPushAsync(webviewerPage);
                                            }
                                            else // GET
                                            {
                                                // Other methods move the app to the reservation list
                                                // first and then hand the redirect URL to the system
                                                // browser through Device.OpenUri.
                                                await RedirectToMyReservation();
                                                Device.OpenUri(new Uri(floCashOrderResponse.order.redirect?.url));
                                            }
                                        }
                                        else if (string.Equals(floCashOrderResponse.order.status, "0000"))
                                        {
                                            #region IssuanceSuccessMessage
                                            // Status "0000" is the only path that builds the
                                            // ticket-issued message, appending the ticket numbers
                                            // comma-joined when any were returned.
                                            var toastMsg = string.Empty;

                                            // The e-visa text is appended to the alert below and
                                            // is built from the trip type and the multi-city
                                            // segments.
                                            var eVisaNotificationIT = E_visaToast.EVisaToastNotification(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType.ToString(), BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments);
                                            if (floCashOrderResponse.TicketNumbers?.Count > 0)
                                            {
                                                toastMsg = Resources.TicketHasSentToYourEmailBookingReference + " " + floCashOrderResponse.PNR + " & Ticket Number/s: " + string.Join(",", floCashOrderResponse.TicketNumbers);
                                            }
                                            else
                                            {
                                                toastMsg = Resources.TicketHasSentToYourEmailBookingReference + " " + floCashOrderResponse.PNR;
                                            }
                                            #endregion

                                            #region Refresh USer Profile If User Is Logged In
                                            // Started without awaiting and skipped when offline;
                                            // the refresh call inside is not awaited either, so
                                            // its outcome does not hold up the alert.
                                            Task.Run(() =>
                                            {
                                                if (CrossConnectivity.Current.IsConnected)
                                                {
                                                    IAccount account = new Account();
                                                    account.RefreshUserProfile_IfUserLoggedInAsync();
                                                }
                                            });
                                            #endregion

                                            // Whichever alert button the user picks, the flow goes
                                            // on to the reservation list.
                                            await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TicketIssued, toastMsg + ".\n" + eVisaNotificationIT, Resources.Ok.ToUpper(), Resources.Cancel);

                                            #region Redirect To MyTrips
                                            await RedirectToMyReservation();
                                            #endregion
                                        }
                                        else
                                        {
                                            // Any other order status: with a PNR, the alert states
                                            // the booking exists, using the order's own
                                            // description as the title only for status "0003" when
                                            // one is given. Without a PNR, it shows the
                                            // description or the fallback resource text.
                                            if (!string.IsNullOrEmpty(floCashOrderResponse.PNR))
                                            {
                                                if (floCashOrderResponse.order?.status == "0003" && !string.IsNullOrEmpty(floCashOrderResponse.order?.statusDesc))
                                                {
                                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(floCashOrderResponse.order?.statusDesc, Resources.YourBookingIsConfirmed + ": " + floCashOrderResponse.PNR + ". " + Resources.PleaseContactEthiopianAirlinesToContinueThePaymentProcess, Resources.Ok.ToUpper());
                                                }
                                                else
                                                {
                                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, Resources.YourBookingIsConfirmed + ": " + floCashOrderResponse.PNR + ". " + Resources.PleaseContactEthiopianAirlinesToContinueThePaymentProcess, Resources.Ok.ToUpper());
                                                }
                                            }
                                            else
                                            {
                                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, string.IsNullOrEmpty(floCashOrderResponse.order?.statusDesc) ? Resources.PleaseContactEthiopianAirlines ?? string.Empty : floCashOrderResponse.order?.statusDesc, Resources.Ok.ToUpper());
                                            }
                                            // Every unrecognised status ends on the reservation
                                            // list, whatever the alert said.
                                            await RedirectToMyReservation();
                                        }
                                    }//end order
                                    #endregion
                                }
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
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Logged with the flight details; the Busy and HUD scopes still close because
                    // both are using blocks.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
                }
            }
        }

        /// <summary>
        /// Does nothing for existing reservations. For new bookings it writes the PNR into the
        /// shared flight details before saving, so the save sees that value; the save itself is
        /// started without being awaited.
        /// </summary>
        private void SaveToLocalStorage(string PNR, bool isTicketed)
        {
            if (!IsFromMyReservation)
            {
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = PNR;
                var myReservation = new MyReservation();
                myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
            }
        }

        /// <summary>
        /// Popping to root first leaves the reservation list sitting directly above the root page
        /// instead of on top of the payment pages.
        /// </summary>
        private async Task RedirectToMyReservation()
        {
            var myReservationPage = new MyReservationListPage();
            await PageService.GetPageServiceInstance.OnPopToRoot();
            await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
        }

        /// <summary>
        /// Asks for confirmation and, only on Yes, pops back to the root page; nothing is submitted
        /// or saved, and the busy guard blocks a second prompt while the first is open.
        /// </summary>
        private async Task CloseButtonClicked()
        {
            if (IsBusy)
            {
                return;
            }

            using (new Busy(this))
            {
                #region Validate user about continue
                var isContinue = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisBooking, null,  Resources.Yes, Resources.No);
                if (isContinue == false)
                {
                    return;
                }
                #endregion

                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }
    }
}
