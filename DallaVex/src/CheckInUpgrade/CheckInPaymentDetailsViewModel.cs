/*
 * Collects card, holder and billing details, checks them, and posts one purchase for the extras in
 * AirExtraIds together with the check-in session's conversation cookies.
 * PreparePaymentDetailsCommand fills the picker lists first. SubmitPaymentCommand validates the
 * annotated fields, plus the state when IsStateRequired is set, sends the request under a HUD and
 * branches on the reply. AirExtraIds, PaymentOptionCode, monthLists, CountryObj and
 * StateProvinceObj are read here but never set by this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Microblink.Forms.Core.Recognizers;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The card form paying for the extras booked at check-in. Submit sends the card (CK
    /// Payment/Purchase); a reply asking for 3-D Secure opens the bank's page, a paid reply opens
    /// the boarding pass, anything else shows the service's message.
    /// </summary>
    public class CheckInPaymentDetailsViewModel : BaseViewModel
    {
        readonly IAncillaryCheckinService ancillaryCheckinService;
        readonly ICountryService countryService;
        readonly ICountryPhoneCodeService countryPhoneCodeService;
        readonly IStateService stateService;

        string firstName, lastName, cardNumber, cvvCode, month, year, country, countryCode, state, selectedPaymentOptionName, totalAncillaryPrice, ancillaryCurrency;
        bool isStateVisible;

        public IBlinkCardRecognizer blinkCardRecognizer;
        /// <summary>
        /// Month names in calendar order; MonthNumber turns a name's position into its number, so
        /// the list must start with January.
        /// </summary>
        public List<MonthList> monthLists;

        /// <summary>
        /// Ids of the booked extras this purchase pays for, sent as given.
        /// </summary>
        public List<string> AirExtraIds { get; set; }
        /// <summary>
        /// Becomes the card's TypeCode in the purchase request.
        /// </summary>
        public string PaymentOptionCode { get; set; }
        public string PaymentType { get; set; }
        public PaymentProduct SelectedPaymentOption { get; set; }
        public Image PaymentOptionImage { get; set; }
        /// <summary>
        /// When true, submit refuses an empty State, even though State carries no validation
        /// attribute.
        /// </summary>
        public bool IsStateRequired { get; set; }

        public List<Country> CountryList { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public List<StateProvinceRes> StateProvinceList { get; set; } = new List<StateProvinceRes>();
        public Country CountryObj { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }
        public StateProvinceRes StateProvinceObj { get; set; }

        [Required(ErrorMessageResourceName = nameof(Resources.FirstNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string FirstName { get => firstName; set { SetPropertyChanged(ref firstName, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = nameof(Resources.LastNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string LastName { get => lastName; set { SetPropertyChanged(ref lastName, value); ValidateProperty(value); } }

        /// <summary>
        /// Only twelve to nineteen digits pass; spaces or dashes fail the pattern.
        /// </summary>
        [Required]
        [RegularExpression(@"^\d{12,19}$")]
        public string CardNumber { get => cardNumber; set { SetPropertyChanged(ref cardNumber, value); ValidateProperty(value); } }

        /// <summary>
        /// Accepts exactly three or four digits.
        /// </summary>
        [Required]
        [RegularExpression(@"^\d{3,4}$")]
        public string CVVCode { get => cvvCode; set { SetPropertyChanged(ref cvvCode, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = nameof(Resources.MonthIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string Month { get => month; set { SetPropertyChanged(ref month, value); ValidateProperty(value); } }

        /// <summary>
        /// Placed after the slash in the expiry exactly as typed.
        /// </summary>
        [Required]
        public string Year { get => year; set { SetPropertyChanged(ref year, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = nameof(Resources.CountryIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string Country { get => country; set { SetPropertyChanged(ref country, value); ValidateProperty(value); } }

        /// <summary>
        /// Not validated; its value is sent as the phone number in the authorization details.
        /// </summary>
        public string CountryCode { get => countryCode; set => SetPropertyChanged(ref countryCode, value); }

        /// <summary>
        /// Checked only by the toast in SubmitPayment when IsStateRequired is set; the request
        /// sends StateProvinceObj's code, not this text.
        /// </summary>
        public string State { get => state; set => SetPropertyChanged(ref state, value); }

        public bool IsStateVisible { get => isStateVisible; set => SetPropertyChanged(ref isStateVisible, value); }

        public string SelectedPaymentOptionName { get => selectedPaymentOptionName; set => SetPropertyChanged(ref selectedPaymentOptionName, value); }

        public string TotalAncillaryPrice { get => totalAncillaryPrice; set => SetPropertyChanged(ref totalAncillaryPrice, value); }

        public string AncillaryCurrency { get => ancillaryCurrency; set => SetPropertyChanged(ref ancillaryCurrency, value); }

        public ICommand PreparePaymentDetailsCommand { get; private set; }
        public ICommand SubmitPaymentCommand { get; private set; }

        public CheckInPaymentDetailsViewModel()
        {
            ancillaryCheckinService = new AncillaryCheckinService(new ApiAncillaryCheckinService(Keys.MicroServiceUrl));
            countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(Keys.MicroServiceUrl));
            stateService = new StateService(new ApiStateService(Keys.MicroServiceUrl));
            AirExtraIds = new List<string>();
            PreparePaymentDetailsCommand = new Command(async () => await PreparePaymentDetails());
            SubmitPaymentCommand = new Command(async () => await SubmitPayment());
        }

        /// <summary>
        /// Loads the countries, phone codes and states the form's pickers offer.
        /// </summary>
        async Task PreparePaymentDetails()
        {
            try
            {
                // Each list falls back to empty when its reply is null, but an exception in one
                // call skips the calls after it and leaves those lists as they were.
                CountryList = (await countryService.GetCountriesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstCountriesDetail ?? new List<Country>();
                CountryCodeList = (await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstCountriesPhoneCode ?? new List<CountryPhoneCode>();
                StateProvinceList = (await stateService.GetStateProvinceAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstStateProvinceDetail ?? new List<StateProvinceRes>();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// The month picker shows localised names; the card wants its number.
        /// </summary>
        string MonthNumber()
        {
            // Matches the localised or the English name; when monthLists is null or nothing
            // matches, Month is returned unchanged. The fourth entry gives "04".
            var index = monthLists?.FindIndex(m => m.MonthName == Month || m.MonthEN == Month) ?? -1;
            return index >= 0 ? (index + 1).ToString("00") : Month;
        }

        async Task SubmitPayment()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                try
                {
                    // Validate runs before the state check, so the errors are recorded even when
                    // the state toast returns first.
                    Validate();
                    if (IsStateRequired && string.IsNullOrEmpty(State))
                    {
                        Resources.StateIsRequired.ToToast(ToastNotificationType.Error);
                        return;
                    }
                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }

                    // The holder name joins first and last name with a space, and the expiry is
                    // the month number, a slash, then Year. The fourth month gives "04/" followed
                    // by Year. Billing sends only the picked country's Value and the picked
                    // state's code, each null when nothing was picked.
                    var request = new PurchaseRequestCheckin
                    {
                        ReturnSession = true,
                        AirExtraIds = AirExtraIds,
                        CreditCard = new CreditCard
                        {
                            NameOnCard = string.Format("{0} {1}", FirstName, LastName),
                            TypeCode = PaymentOptionCode,
                            Number = CardNumber,
                            ExpirationDetails = string.Format("{0}/{1}", MonthNumber(), Year)
                        },
                        AuthorizationDetails = new AuthorizationDetails
                        {
                            SecurityCode = CVVCode,
                            Address = new DallaVex.CheckIn.Address { Country = CountryObj?.Value, StateProvince = StateProvinceObj?.StateProvinceCode },
                            Phone = new Phone { Number = CountryCode }
                        },
                        CheckInSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies }
                    };

                    PurchaseResponseCheckin response;
                    // The HUD covers only the network call and is disposed before the reply is
                    // examined or any page opens.
                    using (new HUD())
                    {
                        response = await ancillaryCheckinService.Purchase(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    }
                    // No reply, or a reply without StatusAPI, gets the generic empty-reply
                    // message.
                    if (response?.StatusAPI == null)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                    // A redirect list means the bank must confirm the card; the web page takes
                    // over, and the paid check below never runs for this reply.
                    if (response.remotePaymentDetails?.redirection?.Count > 0)
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new CheckInThirdPartyAuthorizationWebViewPage(response.remotePaymentDetails));
                        return;
                    }
                    // Paid requires a SUCCESS status (ignoring case) and every result's first
                    // status to be SUCCESS; an empty result list counts as not paid.
                    var paid = string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase)
                        && response.Results != null && response.Results.Count > 0
                        && response.Results.All(r => string.Equals(r?.Status?.FirstOrDefault()?.Type, "SUCCESS", StringComparison.OrdinalIgnoreCase));
                    if (!paid)
                    {
                        // Shows the API message, or the plain Message when that is null.
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, response.MessageAPI ?? response.Message, Resources.Ok?.ToUpper());
                        return;
                    }
                    // Cleared only after a confirmed payment; a null shared state or CheckInInfo
                    // throws here, and the catch logs it.
                    CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.IsPaymentPending = false;
                    Resources.PaymentIsSuccessfull.ToToast();
                    var page = new BoardingPassPage(fromPurchase: true);
                    // On iOS the boarding pass is pushed onto the navigation stack; other
                    // platforms show it modally.
                    if (Device.RuntimePlatform == Device.iOS)
                        await PageService.GetPageServiceInstance.OnPushAsync(page);
                    else
                        await PageService.GetPageServiceInstance.OnPushModalAsync(page);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
