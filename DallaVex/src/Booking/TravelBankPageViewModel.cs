/*
 * Backs the travel bank page, both as a standalone account view and as a booking payment step,
 * switched by IsFromPaymentPage. Login sends typed or stored credentials either to a standalone
 * login endpoint or to a payment-option lookup, which has a hold-on variant when IsHoldOn is set.
 * It turns the reply into display strings and into the Maximum, Minimum, RemainingAmount and
 * AmountForTrip figures. OnPurchaseCommandClicked needs the TravelBankResponse stored by that
 * lookup. It either pays the trip-available amount entirely from the travel bank and saves the
 * reservation, or passes AmountForTrip to the card payment page. The factory region builds payment
 * option tiles from each option's code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using DallaVex.Booking.ViewModels.BookingShared;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Setters raise change notifications through the inherited SetPropertyChanged. Setters that
    /// also call ValidateProperty re-run validation on every assignment, so bound fields can show
    /// errors as the user edits them.
    /// </summary>
    public class TravelBankPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Regular payment endpoints. They serve the payment-page option lookup when IsHoldOn is
        /// false, the standalone TravelBankLogin call, and the non-hold-on purchase. They are
        /// created in the constructor.
        /// </summary>
        IPaymentService _iPaymentService;
       /// <summary>
       /// Hold-on counterpart of _iPaymentService. It is chosen whenever IsHoldOn is true, both for
       /// the option lookup in Login and for the purchase, so one booking does not mix the two
       /// services.
       /// </summary>
       IBNPLPurchaseService _iBNPLPaymentService;
        ILogInService loginService;
        /// <summary>
        /// Holds the remembered travel bank user name and password. Login reads them instead of the
        /// typed fields when IsUserAlreadyLoggedIn is set, writes them when "remember me" is on,
        /// and LogOutClicked deletes them.
        /// </summary>
        public ICredentialsService credentialsService;

        string userName;
        string password;
        string firstName;
        string lastName;
        bool isRememberMe;
        bool isFromBooking;
        bool isUserLoggedIn;
        bool isUserAlreadyLoggedIn;
        /// <summary>
        /// Whole-unit travel bank share of the fare. It is stored as int, so any fraction of the
        /// trip amount cannot be represented here.
        /// </summary>
        int amountForTrip;
        string travelBankInfo;
        string toolbarItemName;
        bool isTravelBankCardView;
        double enterPaidAmount;
        /// <summary>
        /// Backing field for ShowLogOutToolbarItemsItems, despite the differing name.
        /// </summary>
        bool showToolbarItemsItems;
        bool isCancelShow;
        bool hasSufficientAmount;
        bool showOtherPaymentOptions;
        bool isPayAll;
        string currentBalance;
        string totalPrice;
        string description;
        string currency;
        string title;
        /// <summary>
        /// Part of the fare left for other payment methods. Three places write it: the
        /// AmountForTrip setter, PreparePaymentDetailsViewModel and Login. The last writer wins.
        /// </summary>
        double remainingAmount;
        /// <summary>
        /// Upper and lower bounds for the amount the user may take from the travel bank. Login
        /// derives both from the lookup reply.
        /// </summary>
        int maximum;
        int minimum;

        public Action<bool> OnSuccessfulLoggedIn { get; set; }

        /// <summary>
        /// Both attributes read their text from Resources. Required makes an empty or null user
        /// name an error once Validate runs in Login.
        /// </summary>
        [Display(Name = "UserName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "UsernameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                SetPropertyChanged(nameof(UserName));
                // Validation runs after the change notification, so an error raised here refers to
                // the value just stored.
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Required, like UserName. Login stops before any network call while either field is
        /// invalid.
        /// </summary>
        [Display(Name = "Password_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PasswordIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Password
        {
            get => password;
            set
            {
                password = value;
                SetPropertyChanged(nameof(Password));
                ValidateProperty(value);
            }
        }

        public string TravelBankInfo
        {
            get => travelBankInfo;
            set
            {
                travelBankInfo = value;
                SetPropertyChanged(nameof(TravelBankInfo));
            }
        }

        public string ToolbarItemName
        {
            get => toolbarItemName;
            set
            {
                toolbarItemName = value;
                SetPropertyChanged(nameof(ToolbarItemName));
            }
        }

        /// <summary>
        /// Set to true by a successful payment-page login. It turns false after a failed
        /// payment-page login or a confirmed logout.
        /// </summary>
        public bool IsTravelBankCardView
        {
            get => isTravelBankCardView;
            set
            {
                isTravelBankCardView = value; ;
                SetPropertyChanged(nameof(IsTravelBankCardView));
            }
        }

        /// <summary>
        /// Login sets this to false on the payment-page path and to true on the standalone path. It
        /// then matches the Cancel or Log Out toolbar text set alongside it.
        /// </summary>
        public bool ShowLogOutToolbarItemsItems
        {
            get => showToolbarItemsItems;
            set
            {
                showToolbarItemsItems = value;
                SetPropertyChanged(nameof(ShowLogOutToolbarItemsItems));
            }
        }

        /// <summary>
        /// Login shows the cancel option after a payment-page login, whether it succeeds or fails.
        /// The standalone path hides it as soon as the reply arrives.
        /// </summary>
        public bool IsCancelShow
        {
            get => isCancelShow;
            set
            {
                isCancelShow = value;
                SetPropertyChanged(nameof(IsCancelShow));
            }
        }

        public double EnterPaidAmount
        {
            get => enterPaidAmount;
            set
            {
                enterPaidAmount = value;
                SetPropertyChanged(nameof(EnterPaidAmount));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Decides whether a successful Login stores UserName and Password through
        /// credentialsService and Settings.
        /// </summary>
        public bool IsRememberMe
        {
            get => isRememberMe;
            set
            {
                isRememberMe = value;
                SetPropertyChanged(nameof(IsRememberMe));
                ValidateProperty(value);
            }
        }
        public string FirstName
        {
            get => firstName;
            set
            {
                firstName = value;
                SetPropertyChanged(nameof(FirstName));
            }
        }
        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;
                SetPropertyChanged(nameof(LastName));
            }
        }

        public bool IsFromBooking
        {
            get => isFromBooking;
            set
            {
                isFromBooking = value;
                SetPropertyChanged(nameof(IsFromBooking));
            }
        }
        /// <summary>
        /// Serves as storage for IsShowPassword. Assigning it directly skips the change
        /// notification, so bindings do not see that change.
        /// </summary>
        public bool isShowPassword { get; set; }

        public bool IsShowPassword
        {
            get => isShowPassword;
            set
            {
                isShowPassword = value;
                SetPropertyChanged(nameof(IsShowPassword));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Set to true on an Ok login. It is set to false on a failed login, or by logout inside
        /// the payment flow.
        /// </summary>
        public bool IsUserLoggedIn
        {
            get => isUserLoggedIn;
            set
            {
                isUserLoggedIn = value;
                SetPropertyChanged(nameof(IsUserLoggedIn));
            }
        }
        /// <summary>
        /// When true, Login sends the credentials kept by credentialsService in place of the typed
        /// fields. Logout in the payment flow clears it.
        /// </summary>
        public bool IsUserAlreadyLoggedIn
        {
            get => isUserAlreadyLoggedIn;
            set
            {
                isUserAlreadyLoggedIn = value;
                SetPropertyChanged(nameof(IsUserAlreadyLoggedIn));
            }
        }

        /// <summary>
        /// Login fills this from a strict comparison of funds against the trip amount. The later
        /// total-price check can turn it back to false.
        /// </summary>
        public bool HasSufficientAmount
        {
            get => hasSufficientAmount;
            set
            {
                hasSufficientAmount = value;
                SetPropertyChanged(nameof(HasSufficientAmount));
            }
        }

        /// <summary>
        /// Selects the purchase path. False pays the whole trip-available amount from the travel
        /// bank, and true sends AmountForTrip to the card page. Login only ever sets it to true.
        /// </summary>
        public bool ShowOtherPaymentOptions
        {
            get => showOtherPaymentOptions;
            set
            {
                showOtherPaymentOptions = value;
                SetPropertyChanged(nameof(ShowOtherPaymentOptions));
            }
        }
        public bool IsPayAll
        {
            get => isPayAll;
            set
            {
                isPayAll = value;
                SetPropertyChanged(nameof(IsPayAll));
            }
        }

        /// <summary>
        /// Passed to ThirdPartyAuthorizationWebViewPage when a purchase needs redirect
        /// authorization.
        /// </summary>
        public string PaymentType { get; set; }
        /// <summary>
        /// Forwarded to every page pushed from here. PreparePaymentDetailsViewModel also uses it to
        /// decide whether to keep existing flight information.
        /// </summary>
        public bool IsFromMyReservation { get; set; }
        /// <summary>
        /// Display text of the balance. The payment-page login rounds it with "n0", while the
        /// standalone login writes the raw amount.
        /// </summary>
        public string CurrentBalance
        {
            get => currentBalance;
            set
            {
                currentBalance = value;
                SetPropertyChanged(nameof(CurrentBalance));
            }
        }

        /// <summary>
        /// The format string starts with a space, so the text always begins with one, for example "
        /// 1,235 USD".
        /// </summary>
        public string TotalPrice
        {
            get => totalPrice;
            set
            {
                totalPrice = value;
                SetPropertyChanged(nameof(TotalPrice));
            }
        }

        public string Description
        {
            get => description;
            set
            {
                description = value;
                SetPropertyChanged(nameof(Description));
            }
        }

        public string Currency
        {
            get => currency;
            set
            {
                currency = value;
                SetPropertyChanged(nameof(Currency));
            }
        }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                SetPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The setter is the only place that ties the entered share to RemainingAmount. Other
        /// writers of RemainingAmount can leave the two out of step.
        /// </summary>
        public int AmountForTrip
        {
            get => amountForTrip;
            set
            {
                amountForTrip = value;
                SetPropertyChanged(nameof(AmountForTrip));
                // Setting this recomputes RemainingAmount as the trip-available travel bank amount
                // minus the new value. Example: 500 available and 120 entered leaves 380. With no
                // login response yet, RemainingAmount is left untouched.
                if (TravelBankResponse != null && TravelBankResponse.availableAmountForTrip != null)
                {
                    RemainingAmount = TravelBankResponse.availableAmountForTrip.amount - value;
                }
            }
        }

        public double RemainingAmount
        {
            get => remainingAmount;
            set
            {
                remainingAmount = value;
                SetPropertyChanged(nameof(RemainingAmount));
            }
        }

        /// <summary>
        /// Login sets this to the chosen amount minus one, truncated to int. It is bound to the
        /// page's amount input.
        /// </summary>
        public int Maximum
        {
            get => maximum;
            set
            {
                maximum = value;
                SetPropertyChanged(nameof(Maximum));
            }
        }

        /// <summary>
        /// Set only when the booking total exceeds the trip-available amount.
        /// PreparePaymentDetailsViewModel subtracts it from the cash total.
        /// </summary>
        public int Minimum
        {
            get => minimum;
            set
            {
                minimum = value;
                SetPropertyChanged(nameof(Minimum));
            }
        }
        /// <summary>
        /// Starts empty rather than null. RedirectToCreditCardPaymentDetailPage searches it, and
        /// GetPaymentOptionsLabel reads its first entry when no option is given, which throws on an
        /// empty list.
        /// </summary>
        public List<PaymentProduct> PaymentOptionResponseList { get; set; } = new List<PaymentProduct>();
        /// <summary>
        /// Null until a payment-page Login returns a reply. OnPurchaseCommandClicked returns
        /// without action while it is null, so a successful lookup must come first.
        /// </summary>
        public TravelBankResponse TravelBankResponse { get; set; }
        public PaymentOptionResponse PaymentOptionsResponse { get; set; }

        /// <summary>
        /// Decides which endpoint Login calls. It also decides whether logout pops the page and
        /// whether the close action can cancel the booking.
        /// </summary>
        public bool IsFromPaymentPage { get; set; }
        /// <summary>
        /// Must be non-empty before the card page opens. It is matched case-insensitively against
        /// option codes and alternative form-of-payment codes.
        /// </summary>
        public string SelectedPaymentCode { get; set; }
        public bool IsPaymentOptionSelected { get; set; }
        /// <summary>
        /// Set by GetPaymentOptionText for the BP code, then read by that same method to choose
        /// between the airport and agent labels.
        /// </summary>
        public bool IsDepartureDateWithIn24Hours { get; set; }
        public PaymentProduct SelectedPaymentOption { get; set; }

        /// <summary>
        /// Starts collapsed, so the trip summary is hidden until toggled.
        /// </summary>
        bool isTripSummaryCollapsed = true;
        public bool IsTripSummaryCollapsed
        {
            get => isTripSummaryCollapsed;
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged(nameof(IsTripSummaryCollapsed));
            }
        }
        public bool IsTripSummaryInitialized { get; set; }

        /// <summary>
        /// Both services are resolved from DependencyService when the instance is created. Field
        /// initializers run before the constructor body.
        /// </summary>
        readonly IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        readonly IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();

        FlightInfo flightInfo;
        public FlightInfo FlightInformation
        {
            get => flightInfo;
            set
            {
                flightInfo = value;
                SetPropertyChanged(nameof(FlightInformation));
            }
        }

        // Hold On
        public bool IsHoldOn { get; set; }

        /// <summary>
        /// Entries are built with nameof, so each string is exactly the enum member name, such as
        /// "VI".
        /// </summary>
        public List<string> ValidPaymentOptions { get; set; } = new List<string>() {
            nameof(PaymentCodes.VI),
            nameof(PaymentCodes.AX),
            nameof(PaymentCodes.DC),
            nameof(PaymentCodes.CA),
            nameof(PaymentCodes.MC),
            nameof(PaymentCodes.BP),
            nameof(PaymentCodes.WA),
            nameof(PaymentCodes.HP),
            nameof(PaymentCodes.PA),
            nameof(PaymentCodes.UP),
            nameof(PaymentCodes.EP),
            nameof(PaymentCodes.WX),
            nameof(PaymentCodes.JC),
            nameof(PaymentCodes.NE),
            nameof(PaymentCodes.BT)};

        /// <summary>
        /// The commands are assigned in the constructor. Those with private setters cannot be
        /// replaced from outside.
        /// </summary>
        public ICommand ShowOrHidePassword { get; private set; }
        public ICommand LoginCommand { get; private set; }
        public ICommand PrepareViewModelCommand { get; private set; }
        public ICommand OnCloseButtonClickedCommand { get; private set; }
        public ICommand ResetPasswordLabel { get; private set; }
        public ICommand OnPurchaseCommand { get; set; }
        public ICommand PaymentConfirmationCommand { get; set; }
        public ICommand PreparePaymentDetailsCommand { get; private set; }
        public ICommand LoginOutCommand { get; set; }
        public ICommand OnToolbarClickedCommand { get; set; }

        /// <summary>
        /// Each time the travel bank page appears, the password starts hidden.
        /// </summary>
        public void Initialize()
        {
            // Runs on every appearance, unlike the constructor, so a password revealed earlier is
            // hidden again.
            IsShowPassword = false;
        }

        /// <summary>
        /// Creates the services directly and wires each command to a method further down. A command
        /// invoked before this body finishes would be null.
        /// </summary>
        public TravelBankPageViewModel()
        {
            IsShowPassword = false;
            // The parameter is the current visibility and the command stores its inverse. A bound
            // parameter of true therefore hides the password, so the binding must pass
            // IsShowPassword.
            ShowOrHidePassword = new Command<bool>((isShowPassword) =>
            {
                IsShowPassword = !isShowPassword;
            });
            LoginCommand = new Command(async () =>
            {
                await Login();
            });

            // Each service wraps a matching API client. Login and the purchase path call only
            // _iPaymentService and _iBNPLPaymentService.
            loginService = new LogInService(new LogInApiService());
            _iPaymentService = new PaymentService(new ApiPaymentService());
            _iBNPLPaymentService = new BNPLPurchaseService(new ApiBNPLPurchaseService());
            credentialsService = new CredentialsService();

            // Logout goes through LogOutClicked, which asks for confirmation before clearing
            // anything.
            LoginOutCommand = new Command(() =>
            {
                LogOutClicked();
            });

            
            OnCloseButtonClickedCommand = new Command(() =>
            {
                CloseButton_Clicked();
            });
            OnPurchaseCommand = new Command(async () =>
            {
                await OnPurchaseCommandClicked();
            });

            // The lambda awaits nothing. The dialogs run in the async void handlers it reaches, so
            // the command finishes before the user answers.
            OnToolbarClickedCommand = new Command(async () =>
            {
                OnToolbarItemClicked();
            });
            // The command parameter must be the flight summary layout that
            // FlightSummeryStackLayoutViewModel.FlightSummery can parse.
            PreparePaymentDetailsCommand = new Command<StackLayout>(async (StackLayout flightSummeryStackLayout) =>
            {
                await PreparePaymentDetailsViewModel(flightSummeryStackLayout);
            });
        }

        /// <summary>
        /// Fills FlightInformation from the page layout and derives RemainingAmount from its cash
        /// total. Any exception is logged and the method returns normally.
        /// </summary>
        public async Task PreparePaymentDetailsViewModel(StackLayout flightSummeryStackLayout)
       {
            try
            {
                // The using block disposes the HUD when the block exits, including when an
                // exception is thrown.
                using (var hud = new HUD())
                {
                    // The flight summary is rebuilt from the layout unless this page came from a
                    // reservation that already carries a departure airport.
                    if (!IsFromMyReservation || (IsFromMyReservation && FlightInformation?.DepartureAriport == null))
                    {
                        // The first assignment raises a change notification with an empty
                        // FlightInfo before the parsed one replaces it.
                        FlightInformation = new FlightInfo();
                        FlightInformation = FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
                        if (FlightInformation != null && FlightInformation.CashTotalCost != null)
                        {
                            string split = Regex.Replace(FlightInformation.CashTotalCost, "[^0-9]+", string.Empty);

                            if (split != null)
                                RemainingAmount = Convert.ToDouble(split) - Minimum;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }

        }

        /// <summary>
        /// Completes the booking after a payment-page Login. It returns quietly with no stored
        /// reply, and shows a network message when offline.
        /// </summary>
        public async Task OnPurchaseCommandClicked()
        {
            if (TravelBankResponse == null)
            {
                return;
            }

            if(!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // The HUD block covers both purchase paths and the card-page redirect.
            using (var hud = new HUD())
            {
                // When other payment options are hidden, the whole trip-available travel bank
                // amount is paid in one request. Otherwise the travel bank share (AmountForTrip)
                // is passed on to the card payment page.
                if (!ShowOtherPaymentOptions)
                {
                    // Purchase using Travel Bank
                    PurchaseRequest purchaseRequest = new PurchaseRequest()
                    {
                        cookieSabreDataRequest = new CookieSabreDataRequest
                        {
                            SabreCookies =SabreCookieGlobalVariables.SabreCookies
                        },
                        paymentRequired = false,
                        payment= new List<PaymentRequest>
                        {
                            new PaymentRequest()
                            {
                                // The travel bank line always carries this type and code. Its
                                // amount is the whole trip-available amount from the login reply,
                                // not AmountForTrip.
                                type = "TRAVEL_BANK",
                                amount = new AmountRequest()
                                {
                                    amount = TravelBankResponse.availableAmountForTrip.amount,
                                    currency = TravelBankResponse.availableAmountForTrip.currency
                                },
                                paymentCode = "BT"
                            }
                        }
                    };
                    PurchaseResponse purchaseResponse;
                    // Must match the endpoint Login used, so hold-on bookings purchase through the
                    // hold-on service.
                    if (IsHoldOn)
                    {
                        //HOLD ON - BNPL ENDPOINTS
                        purchaseResponse = await _iBNPLPaymentService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        purchaseResponse = await _iPaymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    // Both serialization results are discarded.
                    JsonConvert.SerializeObject(purchaseRequest);
                    JsonConvert.SerializeObject(purchaseResponse);
                    // A null reply falls to the generic null message, and a reply whose status is
                    // not Ok shows its MessageAPI.
                    if (purchaseResponse != null)
                    {
                        // Status is compared by name against OperationStatus.Ok, ignoring case.
                        if (purchaseResponse.StatusAPI != null && string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                        {
                            // A redirect without a PNR means the payment needs third-party
                            // authorization. The flow continues in the web view with the same
                            // request, and no reservation is saved here.
                            if (purchaseResponse.redirectInfo != null && purchaseResponse.pnr==null)
                            {
                                // The redirect page gets the original request, so it can resubmit
                                // without rebuilding it here.
                                await PageService.GetPageServiceInstance.OnPushAsync(new ThirdPartyAuthorizationWebViewPage(purchaseResponse.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType));
                                return;
                            }
#pragma warning disable
                            // Fire-and-forget profile refresh. The purchase flow does not wait for
                            // it, and its failures are not observed here.
                            Task.Run(async () =>
                            {
                                // Connectivity is checked again inside the task, because it runs
                                // later on a pool thread.
                                if (CrossConnectivity.Current.IsConnected)
                                {
                                    ((IAccount)new Account()).RefreshUserProfile_IfUserLoggedInAsync();
                                }

                            });
#pragma warning restore
                            // Reached only with an Ok status and no pending redirect, and assumes
                            // pnr is present. A null pnr throws here, and this method has no
                            // catch.
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseResponse.pnr.reloc;

                            // A second HUD covers the save and the navigation while the outer one
                            // is still open.
                            using (var hud1 = new HUD())
                            {
                                // Storage goes through MyReservation, and the record locator from
                                // the reply is its key.
                                MyReservation myReservation = new MyReservation();
                                // Deletes any stored copy under this record locator before saving,
                                // so the reservation is stored once with the confirmed status.
                                await myReservation.DeleteMyReservationAsync(purchaseResponse.pnr.reloc);

                                // Passenger details are filled from the PNR only when the list
                                // exists and is empty. A null list stays null, because the
                                // null-conditional Count comparison is false.
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?.Count == 0)
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = purchaseResponse?.pnr?.passengers;
                                // A missing ticketed flag counts as not ticketed, yet the
                                // reservation is still saved as CONFIRMED.
                                await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, purchaseResponse?.pnr?.IsTicketed ?? false);


                                // Only a ticketed reply opens the confirmation page. An unticketed
                                // one leaves the user here with an information alert.
                                if (purchaseResponse.pnr.IsTicketed)
                                    await PageService.GetPageServiceInstance.OnPushAsync(new TicketConfirmationPage(null, false, isTicketed: purchaseResponse.pnr.IsTicketed, IsFromMyReservation) { BarBackgroundColor = Color.White });
                                else
                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Information, Resources.PNBLWithPnrErrorInfo, Resources.Ok);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(purchaseResponse.MessageAPI);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else if (AmountForTrip > 0)
                {
                    // Partial travel bank payment goes on only with a positive whole-unit share.
                    // The card page collects the rest.
                    await RedirectToCreditCardPaymentDetailPage();
                }
                else
                {
                    // Zero or negative AmountForTrip shows this prompt and stays on the page.
                    Resources.EnterAmountToBePaidFromYourTravelBankAccount.ToToast();
                }
            }
        }

        /// <summary>
        /// Prepares the card page for a split payment. It sets the card-number pattern, finds the
        /// matching option and sends the travel bank share along with it.
        /// </summary>
        async Task RedirectToCreditCardPaymentDetailPage()
        {
            try
            {
                // Without a code nothing is stored or pushed, and the user gets an error toast.
                if (string.IsNullOrEmpty(SelectedPaymentCode))
                {
                    Resources.PleaseSelectPaymentOption.ToToast(toastNotificationType: ToastNotificationType.Error);
                    return;
                }


                // Sets a leading-digit pattern per card code, which the card entry page reads from
                // settings. Codes not listed accept any digits.
                string cardNumberRegx = "^[0-9]*$";
                if (string.Equals(SelectedPaymentCode, PaymentCodes.VI.ToString(), StringComparison.OrdinalIgnoreCase)) // "VI"
                {
                    cardNumberRegx = "^4[0-9]*$";
                }
                else if (string.Equals(SelectedPaymentCode, PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase)) // "AX"
                {
                    cardNumberRegx = "^3[47][0-9]*$";
                }
                else if (string.Equals(SelectedPaymentCode, PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase)) // "DC"
                {
                    cardNumberRegx = "^3(?:0[0-5]|[68][0-9])[0-9]*$";
                }
                else if (string.Equals(SelectedPaymentCode, PaymentCodes.CA.ToString(), StringComparison.OrdinalIgnoreCase)) // "CA"
                {
                    cardNumberRegx = "^1[0-9]*$";
                }
                else if (string.Equals(SelectedPaymentCode, PaymentCodes.MC.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // The character class also matches a literal comma, not just 2 or 5.
                    cardNumberRegx = "^[2,5][0-9]*$";
                }
                else
                {
                    cardNumberRegx = "^[0-9]*$";
                }

                // The pattern is saved before the option lookup, so it stays in Settings even if
                // the lookup or navigation below fails.
                Settings.Current.CreditCardNumberRegx = cardNumberRegx;

                // The inner catch logs failures with the flight details, and the outer catch logs
                // them with the payment code.
                try
                {
                    // Matches the selected code against the option's own payment code or any of
                    // its alternative form-of-payment codes, ignoring case. If nothing matches, a
                    // null option is passed on.
                    SelectedPaymentOption = PaymentOptionResponseList?
                        .Where(p => p?.paymentInfo?.paymentCode?.ToUpper() == SelectedPaymentCode.ToUpper() ||
                        (p?.paymentInfo?.afopDetails?.Count > 0 && p.paymentInfo.afopDetails.Where(alt => alt?.fopCode?.ToUpper() == SelectedPaymentCode.ToUpper()).FirstOrDefault() != null))
                        .FirstOrDefault();

                    // The fifth argument is "CREDIT_CARD" only for award bookings, otherwise null.
                    // The travel bank request gets id "1", the AmountForTrip share and the trip
                    // currency. A null availableAmountForTrip throws, and the inner catch logs it.
                    await PageService.GetPageServiceInstance.OnPushAsync(new PaymentDetailPage(SelectedPaymentOption, IsFromMyReservation, IsHoldOn, SelectedPaymentCode,
                                                 BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null
                                                   && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking
                                                     ? "CREDIT_CARD" : null, tbPaymentRequest: new PaymentRequest()
                                                     {
                                                         type = "TRAVEL_BANK",
                                                         paymentCode = "BT",
                                                         id = "1",
                                                         amount = new AmountRequest
                                                         {
                                                             amount = AmountForTrip,
                                                             currency = TravelBankResponse.availableAmountForTrip.currency
                                                         }
                                                     }) { BarBackgroundColor = Color.White });
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, SelectedPaymentCode);
            }
        }

        /// <summary>
        /// Signs in to the travel bank and updates page state from the reply. The payment-page path
        /// also sets the amount bounds that the purchase path relies on.
        /// </summary>
        public async Task Login()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // Validation runs only after the connectivity check, and the first invalid field
                // is scrolled into view.
                Validate();

                // Validate has just run over every field. HasErrors is true if any field failed
                // its rules.
                if (HasErrors)
                {
                    // Scrolls to the first failing field so the user sees why nothing happened.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                // The HUD covers the network call and all state changes that follow, and it is
                // disposed even if the outer catch runs.
                using (var hud = new HUD())
                {
                    // Call travel bank Login end point
                    if (IsFromPaymentPage)
                    {
                        // The request carries the current Sabre cookies, so the lookup applies to
                        // the same booking session.
                        TravelBankLoginRequest travelBankLoginRequest = new TravelBankLoginRequest()
                        {
                            userId = IsUserAlreadyLoggedIn ? credentialsService.TravelBankUserName : UserName,
                            password = IsUserAlreadyLoggedIn ? credentialsService.TravelBankPassword : Password,
                            cookieSabreDataRequest = new CookieSabreDataRequest
                            {
                                SabreCookies =SabreCookieGlobalVariables.SabreCookies
                            }
                        };
                        // Hold-on bookings use the BNPL endpoints for both login and purchase, so
                        // the two must stay paired.
                        if (IsHoldOn)
                        {
                            //HOLD ON - BNPL ENDPOINTS
                            TravelBankResponse = await _iBNPLPaymentService.GetTravelBankBNPLPaymentOption(Priority.UserInitiated, travelBankLoginRequest, "Bearer OAUTH-TOKEN");
                        }
                        else 
                        {
                            TravelBankResponse = await _iPaymentService.GetTravelBankPaymentOption(Priority.UserInitiated, travelBankLoginRequest, "Bearer OAUTH-TOKEN");
                        }
                            

                        // Each failure case shows one message and leaves TravelBankResponse
                        // holding the failed reply.
                        if (TravelBankResponse != null)
                        {
                            if (TravelBankResponse.StatusAPI != null)
                            {
                                if (string.Equals(TravelBankResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                {
                                    // An Ok reply switches the page to the logged-in card view
                                    // with Cancel in the toolbar, so the toolbar action cancels
                                    // rather than logs out.
                                    IsUserLoggedIn = true;
                                    ShowLogOutToolbarItemsItems = false;
                                    IsCancelShow = true;
                                    ToolbarItemName = Resources.Cancel;
                                    IsTravelBankCardView = true;
                                    FirstName = TravelBankResponse?.profile?.userDetails?.firstName;
                                    LastName = TravelBankResponse?.profile?.userDetails?.lastName;
                                    // Credentials are stored only when "remember me" is on. In
                                    // this branch they are stored even when the user was already
                                    // logged in, so the stored values are rewritten with the
                                    // on-screen fields.
                                    if (IsRememberMe)
                                    {
                                        credentialsService.SaveTravelBankCredentials(UserName, Password);
                                        Settings.Current.TravelBankUserName = UserName;
                                    }

                                    // When either amount is missing, the logged-in view shows but
                                    // the balances and bounds are not recomputed, so earlier
                                    // values remain.
                                    if (TravelBankResponse.availableAmountForTrip != null && TravelBankResponse.availableFunds != null)
                                    {
                                        // "{0:n0}" rounds to whole units with group separators.
                                        // Example: 1234.6 shows as "1,235".
                                        CurrentBalance = $"{string.Format("{0:n0}", TravelBankResponse.availableFunds?.amount)} {TravelBankResponse.availableFunds?.currency}";
                                        // Same whole-unit formatting as CurrentBalance, applied to
                                        // the amount available for this trip.
                                        TotalPrice = $" {string.Format("{0:n0}", TravelBankResponse.availableAmountForTrip?.amount)} {TravelBankResponse.availableAmountForTrip?.currency}";
                                        Currency = TravelBankResponse.availableAmountForTrip?.currency;
                                        // The comparison is strict, so a balance exactly equal to
                                        // the trip amount takes the insufficient branch and shows
                                        // the other payment options. When either amount is null,
                                        // the lifted comparison is false and the insufficient
                                        // branch runs.
                                        if (TravelBankResponse.availableAmountForTrip?.amount < TravelBankResponse.availableFunds?.amount)
                                        {
                                            // Sufficient funds let the user pay everything from
                                            // the travel bank, so IsPayAll turns on.
                                            HasSufficientAmount = true;
                                            IsPayAll = true;
                                            Description = Resources.YourBalanceIsSuffient;
                                            // Maximum is one below the trip amount, truncated to
                                            // int. Example: 250.75 available for the trip gives
                                            // Maximum 249.
                                            Maximum = (int)TravelBankResponse.availableAmountForTrip.amount-1;
                                        }
                                        else
                                        {
                                            // Insufficient funds reveal the card options and cap
                                            // Maximum from the funds. For example, funds of 180.4
                                            // give (int)180.4 - 1 = 179.
                                            HasSufficientAmount = false;
                                            IsPayAll = false;
                                            ShowOtherPaymentOptions = true;
                                            Description = Resources.YourBalanceIsInsuffient;
                                            Maximum = (int)TravelBankResponse.availableFunds.amount - 1;

                                        }
                                        // Runs after the sufficient/insufficient branch and
                                        // overrides it whenever the booking total exceeds what the
                                        // travel bank allows for this trip. Example: total 900 and
                                        // 600 available gives RemainingAmount 300, Maximum 599,
                                        // and Minimum and AmountForTrip both 300.
                                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount > TravelBankResponse.availableAmountForTrip?.amount)
                                        {
                                            // The total comes from the first alternative of the
                                            // selected flight's price. A missing alternative
                                            // throws, and the outer catch logs it after the
                                            // logged-in view is already shown.
                                            HasSufficientAmount = false;
                                            ShowOtherPaymentOptions = true;
                                            // Convert.ToInt32 rounds halves to even. A difference
                                            // of 300.5 gives 300, and 301.5 gives 302.
                                            RemainingAmount = Convert.ToInt32(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount - TravelBankResponse.availableAmountForTrip?.amount);
                                            Maximum = (int)TravelBankResponse.availableAmountForTrip.amount - 1;
                                            Minimum = Convert.ToInt32(RemainingAmount);
                                            // Assigning AmountForTrip fires its setter, which
                                            // rewrites RemainingAmount as the trip-available
                                            // amount minus this value. With 600 available and 300
                                            // assigned, RemainingAmount stays at 300 only by
                                            // coincidence of these numbers.
                                            AmountForTrip = Convert.ToInt32(RemainingAmount);
                                        }

                                    }
                                }
                                else
                                {
                                    // Error text is chosen in order: MessageAPI, then Message,
                                    // then a generic retry prompt.
                                    if(!string.IsNullOrEmpty(TravelBankResponse.MessageAPI))
                                    {
                                        Extensions.ToToast(TravelBankResponse.MessageAPI);
                                    }
                                    else if (!string.IsNullOrEmpty(TravelBankResponse.Message))
                                    {
                                        Extensions.ToToast(TravelBankResponse.Message);
                                    }
                                    else
                                    {
                                        Extensions.ToToast(Resources.PleaseTryLoginAgain);

                                    }
                                    // A failed lookup keeps Cancel available but hides the card
                                    // view, so the user can retry or leave.
                                    IsUserLoggedIn = false;
                                    IsCancelShow = true;
                                    ToolbarItemName = Resources.Cancel;
                                    IsTravelBankCardView = false;
                                }
                            }
                            else
                            {
                                // A reply with no status counts as unusable and shows the generic
                                // null message.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else if(TravelBankResponse?.Message != null)
                        {
                            if (TravelBankResponse != null)
                                TravelBankResponse.Message.ToString().ToToast();
                        }
                        else
                        {
                            // Reached when the lookup returned null, after all the branches above
                            // were skipped.
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        // The standalone login sends no Sabre cookies, because no booking session
                        // is involved.
                        var travelBankLogedInResponse = await _iPaymentService.TravelBankLogin(Priority.UserInitiated, new TravelBankLoginRequest()
                        {
                            userId = IsUserAlreadyLoggedIn ? credentialsService.TravelBankUserName : UserName,
                            password = IsUserAlreadyLoggedIn ? credentialsService.TravelBankPassword : Password
                        }, "Bearer OAUTH-TOKEN");
                        // The cancel option is hidden as soon as any reply arrives, before the
                        // outcome is known.
                        IsCancelShow = false;
                        if (travelBankLogedInResponse != null)
                        {
                            if (travelBankLogedInResponse.StatusAPI != null)
                            {
                                if (string.Equals(travelBankLogedInResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                {
                                    
                                        // A call can report an Ok API status while the login
                                        // itself is unsuccessful. In that case no UI state changes
                                        // and no message is shown.
                                        if (string.Equals(travelBankLogedInResponse.status, "SUCCESSFUL", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Log Out text here is what OnToolbarItemClicked
                                            // compares against to choose logout over cancel.
                                            IsUserLoggedIn = true;
                                            ShowLogOutToolbarItemsItems = true;
                                            ToolbarItemName = Resources.LogOut;
                                            // Saves credentials only on a fresh login, so the
                                            // stored pair is not overwritten during a silent
                                            // re-login.
                                            if (!IsUserAlreadyLoggedIn && IsRememberMe)
                                            {
                                                credentialsService.SaveTravelBankCredentials(UserName, Password);
                                                Settings.Current.TravelBankUserName = UserName;
                                            }

                                            // Names come from the reply's personal details, and a
                                            // missing level leaves null.
                                            FirstName = travelBankLogedInResponse?.result?.user?.personalDetails?.firstName;
                                            LastName = travelBankLogedInResponse?.result?.user?.personalDetails?.lastName;
                                            // The amount is written unformatted, and null parts
                                            // interpolate as empty. For example, 1234.5 with
                                            // currency "USD" gives "1234.5 USD", and a missing
                                            // balance gives a single space.
                                            CurrentBalance = $"{travelBankLogedInResponse?.result?.user?.travelBankDetails?.balance?.amount} {travelBankLogedInResponse?.result?.user?.travelBankDetails?.balance?.currency}";

                                        }
                                    
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(travelBankLogedInResponse.MessageAPI))
                                    {
                                        Extensions.ToToast(travelBankLogedInResponse.MessageAPI);
                                    }
                                    else if (!string.IsNullOrEmpty(travelBankLogedInResponse.Message))
                                    {
                                        Extensions.ToToast(travelBankLogedInResponse.Message);
                                    }
                                    else
                                    {
                                        Extensions.ToToast(Resources.PleaseTryLoginAgain);

                                    }
                                    // A failed standalone login leaves the toolbar text and the
                                    // visibility flags unchanged.
                                    IsUserLoggedIn = false;
                                }
                            }
                            else
                            {
                                // A reply with no status shows the generic null message, as on the
                                // payment-page path.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else if (travelBankLogedInResponse?.MessageAPI != null)
                        {
                            if (travelBankLogedInResponse != null)
                                travelBankLogedInResponse.MessageAPI.ToString().ToToast();
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Failures anywhere in Login are logged with the type name and do not reach the
                // command.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Dispatches on the toolbar text. The chosen handler is async void, so this returns before
        /// any dialog is answered.
        /// </summary>
        void OnToolbarItemClicked()
        {
            // The toolbar doubles as Log Out or Cancel. Its text, set at login, decides the
            // action, so both must come from the same resources.
            if (ToolbarItemName == Resources.LogOut)
            {
                LogOutClicked();
            }
            else
            {
                CloseButton_Clicked();
            }
        }
        /// <summary>
        /// async void because it runs from a command. Exceptions after the await are not caught
        /// here.
        /// </summary>
        async void LogOutClicked()
        {
            // The alert returns true only for Yes. The braces around the check form a plain block.
            var logoutAlert = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AccountLogout, Resources.AreYouSureYouWantToLogout, Resources.Yes, Resources.No);
            {
                if (!logoutAlert)
                    return;
            }
            // The card view is hidden before the credentials are cleared, for both the in-flow and
            // the standalone case.
            IsTravelBankCardView = false;
            // Clears both the remembered user name and the stored credentials, so the next login
            // cannot reuse them silently.
            Settings.Current.TravelBankUserName = string.Empty;
            credentialsService.DeleteTravelBankLoginCredentials();
            // Inside the payment flow the page stays open and returns to the login form. Elsewhere
            // the page is popped.
            if (IsFromPaymentPage)
            {
                // The page stays open, so both flags are reset to show the login form again.
                IsUserLoggedIn = false;
                IsUserAlreadyLoggedIn = false;
            }
            else
            {
                // Outside the payment flow the page is removed from the navigation stack.
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
            // The logged-out toast appears after either branch has finished.
            Resources.YouAreSuccessfullyLoggedOut.ToToast();
        }

        /// <summary>
        /// async void, for the same reason as LogOutClicked. The cancel prompt runs only in the
        /// payment flow.
        /// </summary>
        async void CloseButton_Clicked()
        {
            // Outside the payment flow this does nothing. Inside it, confirming the prompt
            // abandons the booking and returns to the root page.
            if (IsFromPaymentPage)
            {
                var cancelAlert = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No);
                if (!cancelAlert)
                {
                    return;
                }
                // Pops every page above the root, so the whole booking flow is left.
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }


        #region Factories
        /// <summary>
        /// Builds a three-column grid for payment tiles. numberOfRows sets the equal-height rows,
        /// and cardHeight is not used by this code.
        /// </summary>
        public Grid CreateGridContainer(int numberOfRows, double cardHeight)
        {
            var paymentOptionsGrid = new Grid();
            // Keeps each nested grid square by setting its height to its rendered width whenever
            // the container resizes.
            paymentOptionsGrid.SizeChanged += (object sender, EventArgs e) =>
            {
                // Only direct Grid children are squared. Other child views keep their own height.
                if (paymentOptionsGrid.Children.Count > 0)
                {
                    foreach (var children in paymentOptionsGrid.Children)
                    {
                        if (children is Grid secondaryGrid)
                        {
                            // Width is the rendered width at that moment, so the height catches up
                            // on each resize of the container.
                            secondaryGrid.HeightRequest = secondaryGrid.Width;
                        }
                    }
                }
            };
            var rd = new RowDefinitionCollection();
            var cd = new ColumnDefinitionCollection();
            // Rows share the height equally across three equal star columns, so a caller needing n
            // options passes ceil(n / 3) rows.
            for (int i = 0; i < numberOfRows; i++)
            {
                rd.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            }

            // Three equal star columns, each a third of the width minus the spacing.
            cd.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            cd.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            cd.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            paymentOptionsGrid.ColumnDefinitions = cd;
            paymentOptionsGrid.RowDefinitions = rd;
            // Eight units of spacing between cells in both directions.
            paymentOptionsGrid.RowSpacing = 8;
            paymentOptionsGrid.ColumnSpacing = 8;
            paymentOptionsGrid.BackgroundColor = Color.Transparent;
            // Requires Application.Current.MainPage to be set. The minimum height is a third of
            // the page width, one cell's width.
            paymentOptionsGrid.MinimumHeightRequest = Application.Current.MainPage.Width / 3;
            return paymentOptionsGrid;
        }


        /// <summary>
        /// Centered stack with small spacing, for stacking a tile's icon above its label.
        /// </summary>
        public StackLayout GetPaymentOptionsStack()
        {
            var paymentOptionButtonStack = new StackLayout()
            {
                Spacing = 3
            };
            paymentOptionButtonStack.VerticalOptions = LayoutOptions.Center;
            paymentOptionButtonStack.HorizontalOptions = LayoutOptions.Center;
            paymentOptionButtonStack.Padding = new Thickness(0, 5);
            return paymentOptionButtonStack;
        }

        /// <summary>
        /// Two star columns in a 0.5 to 9.5 ratio, so the first takes 5% of the width and the
        /// second 95%.
        /// </summary>
        public Grid GetPaymentOptionsGrid()
        {
            var cd = new ColumnDefinitionCollection();
            cd.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
            cd.Add(new ColumnDefinition() { Width = new GridLength(9.5, GridUnitType.Star) });
            var paymentOptionIconsGrid = new Grid()
            {
                ColumnDefinitions = cd
            };
            paymentOptionIconsGrid.BackgroundColor = Color.White;
            // Like CreateGridContainer, this reads the main page width and needs
            // Application.Current.MainPage to be set.
            paymentOptionIconsGrid.MinimumHeightRequest = Application.Current.MainPage.Width / 3;
            return paymentOptionIconsGrid;
        }

        /// <summary>
        /// Every call returns a button with the same file image, whatever code is passed.
        /// </summary>
        public Button GetPaymentOptionsImageButton(string paymentCode)
        {
            return new Button()
            {
                Image = (FileImageSource)ImageSource.FromFile("visa.png")
            };
        }

        /// <summary>
        /// Returns an empty Image when either argument is null. Otherwise it tries a remote logo
        /// from the first alternative detail and falls back to a local file named after the code.
        /// </summary>
        public Image GetPaymentOptionsIcon(PaymentProduct paymentOption, string paymentCode)
        {
            var paymentImage = new Image();
            if (paymentOption == null || paymentCode == null)
            {
                return paymentImage;
            }

            // && binds tighter than ||, so the afop count and logo checks apply only to VI. HP,
            // EP, NE and JC enter here with no logo check.
            if (string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.HP), StringComparison.OrdinalIgnoreCase)
                || string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.EP), StringComparison.OrdinalIgnoreCase)
                || string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.NE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.JC), StringComparison.OrdinalIgnoreCase)
                || string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.VI), StringComparison.OrdinalIgnoreCase)
                && paymentOption.paymentInfo?.afopDetails?.Count > 0
                && !string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails[0]?.LogoURI)
                )
            {
                // HP whose first alternative is UP is excluded from the remote logo and falls
                // through to a local image.
                if (paymentOption.paymentInfo?.afopDetails?.Count > 0
                    && !(string.Equals(paymentOption.paymentInfo?.afopDetails[0]?.fopCode, nameof(PaymentCodes.UP), StringComparison.OrdinalIgnoreCase)
                         && string.Equals(paymentOption.paymentInfo.paymentCode, nameof(PaymentCodes.HP), StringComparison.OrdinalIgnoreCase))
                    )
                {
                    // Replaces the placeholder with a sized image. It is returned only if the logo
                    // URI below is valid, and otherwise the fallback overwrites it.
                    paymentImage = new Image()
                    {
                        HeightRequest = 50,
                        WidthRequest = 50,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Aspect = Aspect.AspectFit,
                    };
                    // Repeats the outer checks, because codes other than VI can enter the outer
                    // block without a logo URI.
                    if (paymentOption.paymentInfo?.afopDetails?.Count > 0 && !string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails[0]?.LogoURI))
                    {
                        // A remote logo is used only for a well-formed absolute URI, and is cached
                        // for five days. Otherwise the local file image below is used.
                        if (Uri.IsWellFormedUriString(paymentOption.paymentInfo?.afopDetails[0]?.LogoURI, UriKind.Absolute))
                        {
                            paymentImage.Source = new UriImageSource
                            {
                                Uri = new Uri(paymentOption.paymentInfo?.afopDetails[0]?.LogoURI),
                                CachingEnabled = true,
                                CacheValidity = new TimeSpan(5, 0, 0, 0)
                            };
                            // Returning here skips the local-file fallback below.
                            return paymentImage;
                        }

                    }
                }
            }

            var imageName = string.Empty;
            // This check uses the paymentCode argument, while the checks above use the option's
            // own code, so the two can differ.
            if (string.Equals(paymentCode, nameof(PaymentCodes.HP), StringComparison.OrdinalIgnoreCase) && paymentOption != null && paymentOption.paymentInfo != null && paymentOption.paymentInfo.afopDetails != null && paymentOption.paymentInfo.afopDetails.Count > 0)
            {
                // HP options take their image name from the first alternative's form-of-payment
                // code, lowercased. Example: "UP" gives "up.png".
                imageName = $"{paymentOption.paymentInfo.afopDetails[0].fopCode?.ToLower()}.png";
            }
            else
            {
                // Other codes use their own lowercased name, for example "MC" gives "mc.png".
                imageName = $"{paymentCode?.ToLower()}.png";
            }
                // On iOS the image comes from the IImageUtilities service, and a missing service
                // leaves the source null. Other platforms use the file name directly.
                paymentImage= new Image()
            {
                Source = Device.RuntimePlatform == "iOS" ? (DependencyService.Get<IImageUtilities>()?.GetImage(imageName)) : imageName,
                Aspect = Aspect.AspectFit,
                MinimumHeightRequest = 50,
                MinimumWidthRequest = 50,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            return paymentImage;
        }

        /// <summary>
        /// Returns an empty label when either argument is null. Otherwise it returns a glyph label
        /// from GetPaymentOptionIcon.
        /// </summary>
        public Label GetPaymentOptionsFontAwesomeIcon(PaymentProduct paymentOption, string paymentCode)
        {
            var paymentFontAwesomeIcon = new Label();
            if (paymentOption != null && paymentCode != null)
            {
                string icon = GetPaymentOptionIcon(paymentCode, paymentOption.paymentInfo?.afopDetails);
                // Text colour comes from the application resource "etColor". The cast throws if
                // that key is missing or not a Color.
                paymentFontAwesomeIcon = new Label
                {
                    FontSize = 50,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    MinimumHeightRequest = 50,
                    MinimumWidthRequest = 50,
                    TextColor = (Color)Application.Current.Resources["etColor"],
                    FontFamily = "FontAwesome",
                    Text = icon,
                    AutomationId = paymentOption.paymentInfo?.paymentType
                };
                return paymentFontAwesomeIcon;
            }
            return paymentFontAwesomeIcon;
        }

        /// <summary>
        /// Builds the small caption under a payment tile, with text from GetPaymentOptionText.
        /// </summary>
        public Label GetPaymentOptionsLabel(PaymentProduct paymentOption, string paymentCode)
        {
            // A non-null option's own payment code overrides the passed one. The passed code must
            // not be null when the option is null, because it is compared below.
            if (paymentOption != null)
                paymentCode = paymentOption.paymentInfo.paymentCode;
            // Micro named size keeps captions short enough to fit under the icon.
            var paymentLabel = new Label()
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["etColor"]
            };
            // VI, HP, NE and EP take labels from alternative details. With no option given, the
            // first entry of PaymentOptionResponseList is used, and an empty list throws.
            paymentLabel.Text = GetPaymentOptionText(paymentCode, paymentCode == nameof(PaymentCodes.VI) || paymentCode == nameof(PaymentCodes.HP) || paymentCode.Equals(nameof(PaymentCodes.NE), StringComparison.OrdinalIgnoreCase) || paymentCode.Equals(nameof(PaymentCodes.EP), StringComparison.OrdinalIgnoreCase) ? (paymentOption == null ? PaymentOptionResponseList[0]?.paymentInfo?.afopDetails : paymentOption.paymentInfo.afopDetails) : null);
            // Horizontal margin keeps captions from touching neighbouring tiles.
            paymentLabel.Margin = new Thickness(5, 0);
            return paymentLabel;
        }

        /// <summary>
        /// Maps a code to a glyph by checking codes in order, ignoring case, with a credit-card
        /// glyph as the default. A null paymentCode throws at the first check.
        /// </summary>
        public string GetPaymentOptionIcon(string paymentCode, List<AfopDetail> afopDetails)
        {

            if (paymentCode.Equals(PaymentCodes.VI.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAvisa;
            }
            if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAAmericanExpress;
            }
            if (paymentCode.Equals(PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FADinersClub;
            }
            if (paymentCode.Equals(PaymentCodes.CA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FACreditCard;
            }
            if (paymentCode.Equals(PaymentCodes.MC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAMasterCard;
            }
            if (paymentCode.Equals(PaymentCodes.BP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAStreetView;
            }
            if (paymentCode.Equals(PaymentCodes.WA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAPauseCircle;
            }
            if (paymentCode.Equals(PaymentCodes.HP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                if (afopDetails != null)
                {
                    if (afopDetails.Count > 0)
                    {
                        foreach (var afopDetail in afopDetails)
                        {
                            // Only an exact, case-sensitive "UP" match gets the card icon. HP
                            // without UP yields an empty glyph.
                            if (afopDetail.fopCode == PaymentCodes.UP.ToString())
                            {
                                return FontAwesome.FACreditCard;
                            }
                        }
                    }
                }
                // HP with no UP detail, or with no details at all, gets an empty string as its
                // glyph.
                return "";
            }
            if (paymentCode.Equals(PaymentCodes.PA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FApaypal;
            }

            // Any code not listed above, including JC, EP, NE, WX and BT, falls back to the
            // credit-card glyph.
            return FontAwesome.FACreditCard;
        }

        /// <summary>
        /// Maps a code to display text by checking codes in order, ignoring case. A null
        /// paymentCode throws at the first check, and unmatched codes get UnknownPaymentOption.
        /// </summary>
        public string GetPaymentOptionText(string paymentCode, List<AfopDetail> afopDetails)
        {
            if (paymentCode.Equals(PaymentCodes.VI.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Visa;
            }
            if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.AmericanExpress;
            }
            if (paymentCode.Equals(PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.DinersClub;
            }
            if (paymentCode.Equals(PaymentCodes.CA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.UATP;
            }
            if (paymentCode.Equals(PaymentCodes.MC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.MasterCard;
            }
            if (paymentCode.Equals(PaymentCodes.JC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.JCB;
            }
            // The promo check comes before the 24-hour check, so "ADD70" wins even for a departure
            // within a day.
            if (paymentCode.Equals(PaymentCodes.BP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // Assumes at least one selected flight. The 24-hour flag is only ever set true
                // here, never reset.
                var departureDate = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                // The window is now to 24 hours ahead. Departing in 10 hours sets the flag, while
                // 30 hours ahead or a past departure leaves it as it was.
                if (departureDate >= DateTime.Now)
                {
                    if (departureDate <= DateTime.Now.AddDays(1))
                    {
                        IsDepartureDateWithIn24Hours = true;
                    }
                }
                // PromoCode must not be null, because Equals is called on it.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode.Equals("ADD70", StringComparison.OrdinalIgnoreCase))
                {
                    return Resources.HoldAndPayLater;
                }

                // Because the flag is not cleared, a later call for a more distant flight still
                // returns the airport label.
                if (IsDepartureDateWithIn24Hours)
                {
                    return Resources.PayAtAirport;
                }
                return Resources.PayAtAgent;
            }
            // WA always maps to the same resource and needs no details.
            if (paymentCode.Equals(PaymentCodes.WA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.BookNowPayLater;
            }
            if (paymentCode.Equals(PaymentCodes.HP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                if (afopDetails != null)
                {
                    if (afopDetails.Count > 0)
                    {
                        // Returns after the first non-null detail: UnionPay for UP, otherwise that
                        // detail's own name.
                        foreach (var afopDetail in afopDetails)
                        {
                            if (afopDetail != null)
                            {
                                if (string.Equals(afopDetail.fopCode, PaymentCodes.UP.ToString(), StringComparison.OrdinalIgnoreCase))
                                {
                                    return Resources.UnionPay;
                                }
                                else
                                    return afopDetail.PaymentName;
                            }
                        }
                    }
                }
                // HP with no usable detail returns an empty caption.
                return "";
            }
            if (paymentCode.Equals(PaymentCodes.PA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Paypal;
            }
            // BB has a caption here but no glyph case, so its icon is the default.
            if (paymentCode.Equals(PaymentCodes.BB.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Award;
            }
            // EP and NE take the name of the first non-null detail, and the empty string if there
            // is none.
            if (paymentCode.Equals(PaymentCodes.EP.ToString(), StringComparison.OrdinalIgnoreCase) || paymentCode.Equals(PaymentCodes.NE.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                if (afopDetails != null)
                {
                    if (afopDetails.Count > 0)
                    {
                        foreach (var afopDetail in afopDetails)
                        {
                            if (afopDetail != null)
                            {
                                return afopDetail.PaymentName;
                            }
                        }
                    }
                }
                return "";
            }
            if (paymentCode.Equals(PaymentCodes.WX.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.WeChat;
            }
            // BT is the code this page uses for its own travel bank payment lines.
            if (paymentCode.Equals(PaymentCodes.BT.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.TravelBank;
            }
            // Codes not matched above get a generic caption instead of an exception.
            return Resources.UnknownPaymentOption;
        }
        #endregion
    }
}
