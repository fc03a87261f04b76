/*
 * Backs the card payment form. Card and holder fields validate through their data annotations, and
 * PreparePaymentDetails fills the trip summary and the picker lists. An installment request runs
 * when the form signals it, and SubmitPayment puts one or two payments into a purchase request.
 * The amount and the award and exchange flags are read from the shared booking details, the PNR
 * and passengers are written back after success, and the shared session cookies go with every
 * request. FlightInformation must be set before a non-null TBPaymentRequest is assigned, because
 * that setter writes into it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Fusillade;
using Microblink.Forms.Core.Recognizers;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The card form of a booking's payment (PaymentDetailPage). Submit sends the card with the
    /// booking's session (V2.0 Purchase/Purchase; a held booking or one paid from the trip goes to
    /// the pay-later purchase, an exchange to the exchange purchase). A reply asking for 3-D Secure
    /// opens the bank's page, a reply carrying the PNR opens the ticket confirmation, anything else
    /// shows the service's message.
    /// </summary>
    public class PaymentDetailsViewModel : BaseViewModel
    {
        readonly IPaymentService paymentService;
        readonly IBNPLPurchaseService bNPLPurchaseService;
        readonly IExchangeService exchangeService;
        readonly ICountryService countryService;
        readonly ICountryPhoneCodeService countryPhoneCodeService;
        readonly IStateService stateService;

        string firstName, lastName, cardNumber, cvvCode, month, year, country, countryCode, state, selectedPaymentOptionName;
        /// <summary>
        /// isReadyToSubmit starts true, so the form can submit until the installment switch clears
        /// it.
        /// </summary>
        bool isStateVisible, isReadyToSubmit = true, isIInstallmentEnabedForTheCard, installmentEnabled, installmentIsFailed, installmentIsSuccessfull;
        ObservableCollection<InstallmentOption> installmentOptions = new ObservableCollection<InstallmentOption>();

        public IBlinkCardRecognizer blinkCardRecognizer;
        /// <summary>
        /// Filled by the page; MonthNumber turns the picked month into its two-digit number from
        /// its position in this list.
        /// </summary>
        public List<MonthList> monthLists;
        public MonthList monthObj;

        FlightInfo flightInformation;
        public FlightInfo FlightInformation { get { return flightInformation; } set { SetPropertyChanged(ref flightInformation, value); } }
        public bool IsFromMyReservation { get; set; }
        public bool IsHoldOn { get; set; }
        public bool IsFromTravelBank { get; set; }
        PaymentRequest tbPaymentRequest;
        /// <summary>
        /// The travel bank's part the travel bank page hands on (its share of the total): sent with
        /// the card, which pays the rest, shown as the amount to be charged.
        /// </summary>
        public PaymentRequest TBPaymentRequest
        {
            get => tbPaymentRequest;
            set
            {
                tbPaymentRequest = value;
                if (value == null) return;
                var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                // An award booking with a cash total uses that total; any other booking uses the
                // first alternative of the total price.
                var total = details.AwardBooking && details.CashTotal != null ? details.CashTotal.amount : details.TotalPrice.alternatives[0][0].amount;
                // Example: a total of 1250.40 less a travel bank share of 300 leaves 950.40. That
                // is rounded up to 951 and shown after the share's currency, with group
                // separators.
                FlightInformation.TotalToBeCharged = $"{value.amount.currency} {string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(total - value.amount.amount))}";
                // The text changed inside the object, so FlightInformation's change is raised for
                // bindings to read it again.
                SetPropertyChanged(nameof(FlightInformation));
            }
        }
        public string PaymentOptionCode { get; set; }
        public string PaymentCodeAwardBooking { get; set; }
        public string PaymentTypeAwardBooking { get; set; }
        public string PaymentType { get; set; }
        public PaymentProduct SelectedPaymentOption { get; set; }
        public Image PaymentOptionImage { get; set; }
        public bool IsStateRequired { get; set; }
        public List<Country> CountryList { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public List<StateProvinceRes> StateProvinceList { get; set; } = new List<StateProvinceRes>();
        public Country CountryObj { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }
        public StateProvinceRes StateProvinceObj { get; set; }
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }
        public bool IsTripSummaryCollapsed { get; set; } = true;
        public InstallmentsResponse InstallmentsResponse { get; set; }
        public InstallmentOption SelectedInstallment { get; set; }
        public bool ProceedWithOutInstallment { get; set; }
        public bool DontWantInstallment { get; set; }

        [Required(ErrorMessageResourceName = "FirstNameIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string FirstName { get => firstName; set { SetPropertyChanged(ref firstName, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string LastName { get => lastName; set { SetPropertyChanged(ref lastName, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = "PleaseCheckYourCardNumberOrLength", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        [RegularExpression(@"^\d{12,19}$", ErrorMessageResourceName = "PleaseCheckYourCardNumberOrLength", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        [CreditCardNumberDynamicRegularExpression]
        public string CardNumber { get => cardNumber; set { SetPropertyChanged(ref cardNumber, value); ValidateProperty(value); } }

        [Required]
        [RegularExpression(@"^\d{3,4}$")]
        public string CVVCode { get => cvvCode; set { SetPropertyChanged(ref cvvCode, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = "MonthIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string Month { get => month; set { SetPropertyChanged(ref month, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = "YearIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string Year { get => year; set { SetPropertyChanged(ref year, value); ValidateProperty(value); } }

        [Required(ErrorMessageResourceName = "CountryIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string Country { get => country; set { SetPropertyChanged(ref country, value); ValidateProperty(value); } }

        public string CountryCode { get => countryCode; set => SetPropertyChanged(ref countryCode, value); }
        public string State { get => state; set => SetPropertyChanged(ref state, value); }
        public bool IsStateVisible { get => isStateVisible; set => SetPropertyChanged(ref isStateVisible, value); }
        public string SelectedPaymentOptionName { get => selectedPaymentOptionName; set => SetPropertyChanged(ref selectedPaymentOptionName, value); }
        public bool IsIInstallmentEnabedForTheCard { get => isIInstallmentEnabedForTheCard; set => SetPropertyChanged(ref isIInstallmentEnabedForTheCard, value); }
        public bool InstallmentEnabled { get => installmentEnabled; set => SetPropertyChanged(ref installmentEnabled, value); }
        public bool InstallmentIsFailed { get => installmentIsFailed; set => SetPropertyChanged(ref installmentIsFailed, value); }
        public bool InstallmentIsSuccessfull { get => installmentIsSuccessfull; set => SetPropertyChanged(ref installmentIsSuccessfull, value); }
        public ObservableCollection<InstallmentOption> InstallmentOptions { get => installmentOptions; set => SetPropertyChanged(ref installmentOptions, value); }

        /// <summary>
        /// The page clears this when the installment switch is turned on: the card's installment
        /// options are then asked for, and the form is ready again once they are shown.
        /// </summary>
        public bool IsReadyToSubmit
        {
            get => isReadyToSubmit;
            set
            {
                SetPropertyChanged(ref isReadyToSubmit, value);
                // Runs only when the flag is cleared, the card offers installments and
                // installments are not yet on. InstallmentEnabled is set first, so clearing the
                // flag again does not start a second request.
                if (!value && IsIInstallmentEnabedForTheCard && !InstallmentEnabled)
                {
                    InstallmentEnabled = true;
                    // Queued on the main thread because the load updates bound properties and
                    // shows a HUD.
                    Device.BeginInvokeOnMainThread(async () => await LoadInstallments());
                }
            }
        }

        public ICommand PreparePaymentDetailsCommand { get; private set; }
        public ICommand SubmitPaymentCommand { get; private set; }

        public PaymentDetailsViewModel()
        {
            // The payment, country, phone code and state clients use the microservice base URL;
            // the pay-later and exchange clients are built with null.
            paymentService = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));
            bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService(null));
            exchangeService = new ExchangeService(new ApiExchangeService(null));
            countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(Keys.MicroServiceUrl));
            stateService = new StateService(new ApiStateService(Keys.MicroServiceUrl));
            // The command parameter is the StackLayout that the trip summary is read from.
            PreparePaymentDetailsCommand = new Command<StackLayout>(async flightSummeryStackLayout => await PreparePaymentDetails(flightSummeryStackLayout));
            SubmitPaymentCommand = new Command(async () => await SubmitPayment());
        }

        /// <summary>
        /// Fills the trip summary (unless a reservation's is given) and loads the countries, phone
        /// codes and states the form's pickers offer.
        /// </summary>
        public async Task PreparePaymentDetails(StackLayout flightSummeryStackLayout)
        {
            try
            {
                // A reservation payment keeps its given summary only when that summary already has
                // a departure airport; otherwise the summary is rebuilt from the layout.
                if (!IsFromMyReservation || FlightInformation?.DepartureAriport == null)
                    FlightInformation = ViewModels.BookingShared.FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
                // Each list falls back to an empty one on a null reply. The loads run in order, so
                // a throw skips the ones after it, and those keep their previous values.
                CountryList = (await countryService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstCountriesDetail ?? new List<Country>();
                CountryCodeList = (await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstCountriesPhoneCode ?? new List<CountryPhoneCode>();
                StateProvinceList = (await stateService.GetStateProvinceAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN"))?.lstStateProvinceDetail ?? new List<StateProvinceRes>();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        async Task LoadInstallments()
        {
            try
            {
                // Spaces are stripped because the number may be entered in groups. At least six
                // digits are needed, since the first six are sent as the BIN.
                var number = CardNumber?.Replace(" ", string.Empty);
                if (string.IsNullOrEmpty(number) || number.Length < 6)
                {
                    Resources.PleaseCheckYourCardNumberOrLength.ToToast(ToastNotificationType.Error);
                    return;
                }
                using (new HUD())
                {
                    InstallmentsResponse = await paymentService.SubmitInstallmentPaymentRequestAsync(Priority.UserInitiated, new InstallmentsRequest
                    {
                        cardCode = PaymentOptionCode,
                        cardBIN = number.Substring(0, 6),
                        CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }
                    }, "Bearer OAUTH-TOKEN");
                }
                // Success needs at least one option. An empty or null reply marks the request
                // failed, lets the payment go ahead without installments and shows the service's
                // message.
                if (InstallmentsResponse?.installmentOptions?.Count > 0)
                {
                    InstallmentOptions = new ObservableCollection<InstallmentOption>(InstallmentsResponse.installmentOptions);
                    InstallmentIsSuccessfull = true;
                    InstallmentIsFailed = false;
                }
                else
                {
                    InstallmentIsFailed = true;
                    ProceedWithOutInstallment = true;
                    AppUserFreindlyMessage.StatusNotOkMessage(InstallmentsResponse?.MessageAPI);
                }
                // The field is set and its change raised directly, so the property setter's
                // installment check does not run.
                isReadyToSubmit = true;
                SetPropertyChanged(nameof(IsReadyToSubmit));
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
            // Example: if the picked entry is third in the list, the result is "03".
            if (monthObj != null && monthLists != null && monthLists.Contains(monthObj))
                return (monthLists.IndexOf(monthObj) + 1).ToString("00");
            // Without a picked entry, Month is matched against the localised and English names; a
            // typed "07" matches neither and is returned unchanged.
            var index = monthLists?.FindIndex(m => m.MonthName == Month || m.MonthEN == Month) ?? -1;
            return index >= 0 ? (index + 1).ToString("00") : Month;
        }

        async Task SubmitPayment()
        {
            // A second tap while IsBusy is set returns at once; the Busy scope covers the whole
            // attempt.
            if (IsBusy) return;
            using (new Busy(this))
            {
                try
                {
                    Validate();
                    // State has no annotation, so it is checked here, and only when required; this
                    // message wins over any annotation error.
                    if (IsStateRequired && string.IsNullOrEmpty(State))
                    {
                        Resources.StateIsRequired.ToToast(ToastNotificationType.Error);
                        return;
                    }
                    if (HasErrors)
                    {
                        // Shows the first message of the first invalid property and scrolls the
                        // form to that control.
                        Errors[GetFirstInvalidPropertyName][0].ToToast(ToastNotificationType.Error);
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                    BasePrice amount = SelectedPaymentOption?.paymentInfo?.amount;
                    // An award booking with a cash total is charged that cash total instead of the
                    // payment option's amount.
                    if (details != null && details.AwardBooking && details.CashTotal != null)
                        amount = details.CashTotal;
                    // The chosen installment is the first option flagged as selected; if none is
                    // flagged, the card is sent without an installment.
                    SelectedInstallment = InstallmentOptions?.FirstOrDefault(o => o.IsSelected);

                    // A missing amount is sent as 0, and the holder name is the first and last
                    // names joined by a space. The expiry is Year, a hyphen and the two-digit
                    // month from MonthNumber. The type falls back to the name of PaymentCodes.CC.
                    var card = new PaymentRequest
                    {
                        type = SelectedPaymentOption?.paymentInfo?.paymentType ?? PaymentCodes.CC.ToString(),
                        id = "1",
                        amount = new AmountRequest { amount = amount != null ? amount.amount : 0, currency = amount?.currency },
                        number = CardNumber?.Replace(" ", string.Empty),
                        cvc = CVVCode,
                        holderName = string.Format("{0} {1}", FirstName, LastName),
                        expirationDate = string.Format("{0}-{1}", Year, MonthNumber()),
                        cardCode = PaymentOptionCode,
                        paymentCode = PaymentOptionCode,
                        installment = SelectedInstallment != null ? new Installment { installmentId = SelectedInstallment.numberOfInstallments, months = SelectedInstallment.numberOfMonths } : null
                    };
                    var purchaseRequest = new PurchaseRequest
                    {
                        paymentRequired = true,
                        Remark = Settings.Current.AgentRemark,
                        Language = Resources.Culture?.ToString(),
                        IsConsentOn = details?.IsConsentOn ?? false,
                        CountryCode = CountryObj?.Value,
                        cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }
                    };
                    if (TBPaymentRequest != null)
                    {
                        // The travel bank payment is listed first with id "2", and the card pays
                        // only the rest, rounded to cents: 1250.40 less 300.00 sends 950.40.
                        TBPaymentRequest.id = "2";
                        purchaseRequest.payment.Add(TBPaymentRequest);
                        card.amount.amount = Math.Round(card.amount.amount - TBPaymentRequest.amount.amount, 2);
                    }
                    purchaseRequest.payment.Add(card);

                    PurchaseResponse purchaseResponse;
                    using (new HUD())
                    {
                        if (IsFromMyReservation || IsHoldOn)
                            purchaseResponse = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                        else if (details != null && details.IsExchangeFlight)
                            purchaseResponse = await exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                        else
                            purchaseResponse = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }

                    // A reply with no status at all is treated as empty.
                    if (purchaseResponse?.StatusAPI == null)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                    // Any status other than the name of OperationStatus.Ok, compared without
                    // regard to case, is a failure.
                    if (!string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                    {
                        // Only this message starts the session-expiry flow instead of showing an
                        // error.
                        if (string.Equals(purchaseResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                            return;
                        }
                        // The service message is followed by its errors joined with commas, when
                        // there are any.
                        AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseResponse.MessageAPI} {(purchaseResponse.ErrorList?.Count > 0 ? string.Join(",", purchaseResponse.ErrorList) : "")}");
                        return;
                    }
                    // A redirect without a PNR passes the same request, the reservation flag and
                    // the payment type to the authorization web view.
                    if (purchaseResponse.redirectInfo != null && purchaseResponse.pnr == null)
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new ThirdPartyAuthorizationWebViewPage(purchaseResponse.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType));
                        return;
                    }
                    // A reply with neither a redirect nor a PNR is treated as empty.
                    if (purchaseResponse.pnr == null)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                    // The PNR is written into the shared booking details before the reservation is
                    // stored.
                    details.PNR = purchaseResponse.pnr.reloc;
                    var myReservation = new MyReservation();
                    // Any stored reservation with this record locator is removed before the
                    // confirmed one is saved.
                    await myReservation.DeleteMyReservationAsync(purchaseResponse.pnr.reloc);
                    // Passengers from the reply fill the details only when none are held yet.
                    if (details.PassengerDetails == null || details.PassengerDetails.Count == 0)
                        details.PassengerDetails = purchaseResponse.pnr.passengers;
                    await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, purchaseResponse.pnr.IsTicketed);
                    // The confirmation page is told whether the PNR is ticketed and whether the
                    // payment came from a reservation.
                    await PageService.GetPageServiceInstance.OnPushAsync(new TicketConfirmationPage(null, false, purchaseResponse.pnr.IsTicketed, IsFromMyReservation) { BarBackgroundColor = Color.White });
                }
                catch (Exception ex)
                {
                    // Failures are logged, and the Busy and HUD scopes still end.
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
