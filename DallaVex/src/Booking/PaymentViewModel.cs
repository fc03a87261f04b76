/*
 * Backs a payment-method selection screen: it holds bindable flags for the terms-and-conditions
 * and pay-in-local-currency toggles, creates its service clients and UI commands in the
 * constructor, and builds the layout pieces for payment option cards. Most properties raise change
 * notifications through BaseViewModel's SetPropertyChanged so bound views refresh, while plain
 * auto-properties change silently. PreparePaymentViewModel resets the toggle flags and picks the
 * flight summary either from a reservation or from the summary layout. GetPaymentOptionsIcon picks
 * a card logo in order: a remote logo from the option's first afopDetails entry, then an
 * award-booking logo matched by code, then a bundled image file named after the code.
 */
using Akavache;
using DallaVex.CheckIn;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using PaymentCodes = DallaVex.Shared.PaymentCodes;

namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        public bool IsPayAtAgentExist
        {
            get { return isPayAtAgentExist; }
            set
            {
                // The setter assigns and notifies on every set without comparing against the old
                // value, a pattern shared by the string-named properties in this class.
                isPayAtAgentExist = value;
                SetPropertyChanged("IsPayAtAgentExist");
            }
        }

        public bool IsActivePayInEthiopianBirr
        {
            get { return isActivePayInEthiopianBirr; }
            set
            {
                isActivePayInEthiopianBirr = value;
                SetPropertyChanged("IsActivePayInEthiopianBirr");
            }
        }

        public bool IsInActivePayInEthiopianBirr
        {
            get { return isInActivePayInEthiopianBirr; }
            set
            {
                isInActivePayInEthiopianBirr = value;
                SetPropertyChanged("IsInActivePayInEthiopianBirr");
            }
        }

        public bool IsUserAgreedToPayInEthiopianBirr
        {
            get { return isUserAgreedToPayInEthiopianBirr; }
            set
            {
                isUserAgreedToPayInEthiopianBirr = value;
                SetPropertyChanged("IsUserAgreedToPayInEthiopianBirr");
            }
        }

        public bool TermsAndConditions
        {
            get { return termsAndConditions; }
            set
            {
                termsAndConditions = value;
                SetPropertyChanged("TermsAndConditions");
            }
        }

        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
            set
            {
                flightInfo = value;
                SetPropertyChanged("FlightInfo");
            }
        }

        /// <summary>
        /// These flags and the two below are plain auto-properties, so changing them raises no
        /// notification and bound views will not see later updates.
        /// </summary>
        public bool IsDepartureDateToday { get; set; }

        public bool IsDepartureDateWithIn24Hours { get; set; }

        public bool IsFlightWithIn48Hours { get; set; }

        public bool IsPayAtAgent
        {
            get { return isPayAtAgent; }
            set
            {
                isPayAtAgent = value;
                SetPropertyChanged("IsPayAtAgent");
            }
        }

        public bool IsToTicketConfirmation
        {
            get { return isToTicketConfirmation; }
            set
            {
                isToTicketConfirmation = value;
                SetPropertyChanged("IsToTicketConfirmation");
            }
        }

        public bool IsTripSummaryCollapsed
        {
            get { return isTripSummaryCollapsed; }
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged("IsTripSummaryCollapsed");
            }
        }

        /// <summary>
        /// Like IsTripSummaryInitialized below, this is stored without notification, so it only
        /// carries state between code paths and is not meant for live binding.
        /// </summary>
        public double FlightSummaryStackLayoutHeight { get; set; }

        public bool IsTripSummaryInitialized { get; set; }

        public string TimeTicketed
        {
            get { return timeTicketed; }
            set
            {
                timeTicketed = value;
                SetPropertyChanged("TimeTicketed");
            }
        }

        private string NotificationPlatform { get; set; }

        private string NotificationLanguage { get; set; }

        private string NotificationDepartureDate { get; set; }

        private string NotificationDeviceId { get; set; }

        public List<AfopDetail> AwardBookingAFOPDetails { get; set; }

        public Grid PaymentOptionGrid { get; set; }

        public Grid PaymentOptionGridPayInEtb { get; set; }


        // viewmodel private members
        private IMyReservation myResrvation;
        private IBookingService bookingService;
        private PaymentService paymentService;
        private IExchangeService exchangeService;
        private string paymentOptionFoundMessage;
        private string orderId;
        private string countryCode;
        private bool noAvailableFlightFound;
        private bool isPaymentOptionFound;
        private bool isPaymentOptionLoadSuccessfully;
        private bool isActiveTermAndConditions;
        private bool isInActiveTermAndConditions;
        private bool isUserAgreedTermsAndConditions;
        private bool isPaymentOptionSelected;
        private bool termsAndConditions;
        private bool isActivePayInEthiopianBirr;
        private bool isInActivePayInEthiopianBirr;
        private bool isUserAgreedToPayInEthiopianBirr;
        private bool isPayAtAgentExist;
        private FlightInfo flightInfo;
        private bool isToTicketConfirmation;
        private bool isPayAtAgent;
        private string timeTicketed;
        /// <summary>
        /// A public field rather than a property, so assigning a new instance is invisible to data
        /// binding.
        /// </summary>
        public TelveRiaBillingAddressDetailViewModel BillingAddressVM;
        private IBNPLPurchaseService bNPLPurchaseService;
        private bool isTermAndConditionTicked;
        private bool isFromMyReservation;
        private bool isZeroPayment;
        private bool isTotalTaxVisible;
        /// <summary>
        /// Starts as true, so the trip summary is shown collapsed until something flips it.
        /// </summary>
        private bool isTripSummaryCollapsed = true;

        /// <summary>
        /// Both services are resolved during field initialization, before the constructor body
        /// runs; the constructor checks the analytics one for null before use.
        /// </summary>
        private IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        private IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();

        // Public members
        public bool IsActiveTermAndConditions
        {
            get { return isActiveTermAndConditions; }
            set
            {
                isActiveTermAndConditions = value;
                SetPropertyChanged("IsActiveTermAndConditions");
            }
        }

        public bool IsInActiveTermAndConditions
        {
            get { return isInActiveTermAndConditions; }
            set
            {
                isInActiveTermAndConditions = value;
                SetPropertyChanged("IsInActiveTermAndConditions");
            }
        }

        public bool IsUserAgreedTermsAndConditions
        {
            get { return isUserAgreedTermsAndConditions; }
            set
            {
                isUserAgreedTermsAndConditions = value;
                SetPropertyChanged("IsUserAgreedTermsAndConditions");
            }
        }

        public bool IsPaymentOptionSelected
        {
            get { return isPaymentOptionSelected; }
            set
            {
                isPaymentOptionSelected = value;
                SetPropertyChanged("IsPaymentOptionSelected");
            }
        }

        public bool IsPaymentOptionFound
        {
            get { return isPaymentOptionFound; }
            set
            {
                isPaymentOptionFound = value;
                SetPropertyChanged("IsPaymentOptionFound");
            }
        }

        public bool IsPaymentOptionLoadSuccessfully
        {
            get { return isPaymentOptionLoadSuccessfully; }
            set
            {
                isPaymentOptionLoadSuccessfully = value;
                SetPropertyChanged("IsPaymentOptionLoadSuccessfully");
            }
        }

        public PaymentProduct SelectedPaymentOption { get; set; }

        public string SelectedPaymentCode { get; set; }

        public string PNR { get; set; }

        public bool IsFromTravelBank { get; set; }

        public List<string> CombinableCodes { get; set; }

        public SelectFlightResponse SelectFlightResponse { get; set; }

        public List<PaymentProduct> PaymentOptionResponseList { get; set; }

        public string PaymentOptionFoundMessage
        {
            get { return paymentOptionFoundMessage; }
            set
            {
                paymentOptionFoundMessage = value;
                SetPropertyChanged("PaymentOptionFoundMessage");
            }
        }

        public string CountryCode
        {
            set
            {
                countryCode = value;
                SetPropertyChanged("CountryCode");
            }
            get
            {
                return countryCode;
            }
        }

        public PaymentOptionResponse PaymentOptionsResponse { get; set; }

        public bool NoAvailableFlightFound
        {
            get { return noAvailableFlightFound; }
            // This and the next two properties use the ref overload of SetPropertyChanged, which
            // receives the backing field itself instead of assigning it here first.
            set { SetPropertyChanged(ref noAvailableFlightFound, value); }
        }

        public bool IsTermAndConditionTicked
        {
            get { return isTermAndConditionTicked; }
            set { SetPropertyChanged(ref isTermAndConditionTicked, value); }
        }

        public bool IsFromMyReservation
        {
            get { return isFromMyReservation; }
            set { SetPropertyChanged(ref isFromMyReservation, value); }
        }

        public bool IsHoldOn { get; set; }

        /// <summary>
        /// Holds the string form of seventeen PaymentCodes members, so it can be matched against
        /// payment codes that arrive as strings; being settable, callers can replace the whole
        /// list.
        /// </summary>
        public List<string> ValidPaymentOptions { get; set; } = new List<string>()
        {
            PaymentCodes.CIB.ToString(),
            PaymentCodes.VCD.ToString(),
            PaymentCodes.TBK.ToString(),
            PaymentCodes.TAL.ToString(),
            PaymentCodes.SBK.ToString(),
            PaymentCodes.AUB.ToString(),
            PaymentCodes.BOA.ToString(),
            PaymentCodes.CBK.ToString(),
            PaymentCodes.TeleBirr.ToString(),
            PaymentCodes.AutomatedVoice.ToString(),
            PaymentCodes.CASH.ToString(),
            PaymentCodes.WSN.ToString(),
            PaymentCodes.UPY.ToString(),
            PaymentCodes.HND.ToString(),
            PaymentCodes.AWASH.ToString(),
            PaymentCodes.TABALIEXCASH.ToString(),
            PaymentCodes.PAR.ToString()
        };

        /// <summary>
        /// Same ref-overload pattern as NoAvailableFlightFound, so a zero-payment state set
        /// elsewhere reaches bindings.
        /// </summary>
        public bool IsZeroPayment
        {
            get { return isZeroPayment; }
            set { SetPropertyChanged(ref isZeroPayment, value); }
        }

        public string PaymentType { get; set; }

        public Dictionary<int, string> AwardCombinablePaymentOptions { get; set; }

        public List<string> FloCashPaymentCodes { get; set; }

        public List<string> FlyGatePaymentCodes { get; set; }

        public FlightInfo FlightInfoFromReservation { get; set; }

        public bool IsTotalTaxVisible
        {
            get { return isTotalTaxVisible; }
            set
            {
                isTotalTaxVisible = value;
                SetPropertyChanged("IsTotalTaxVisible");
            }
        }

        public PaymentViewModel()
        {
            // Records this screen with analytics once per view model instance, tagging it with the
            // runtime class name.
            if (firebaseAnalytics != null)
                firebaseAnalytics?.SetScreenName(ScreenNames.PaymentMethodSelectionPage, GetType().Name);

            // Only the payment client gets the microservice base URL; the other three API clients
            // are built with null.
            paymentService = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));
            bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService(null));
            bookingService = new BookingService(new ApiBookingService(null));
            exchangeService = new ExchangeService(new ApiExchangeService(null));
            FloCashPaymentCodes = new List<string>();
            FlyGatePaymentCodes = new List<string>();

            myResrvation = new MyReservation();

            OnCloseButtonClickedCommand = new Command(() => { CloseButton_Clicked(); });
            // The lambda does not await the Task that PreparePaymentViewModel returns, so the
            // command returns first and the flag resets happen afterwards.
            PreparePaymentViewModelCommand = new Command<StackLayout>(flightSummeryStackLayout => { PreparePaymentViewModel(flightSummeryStackLayout); });
            OnPaymentOptionCardTabbedCommand = new Command<Grid>((paymentoptionGrid) => { OnPaymentOptionCard_Tapped(paymentoptionGrid); });
            // Each async command lambda awaits its handler inside the command delegate; the
            // handlers shown here catch and log their own exceptions.
            OnViewBookingDetailsCommand = new Command(async () => { await ViewBookingDetails_Clicked(); });
            OnTermsAndConditionsCommand = new Command(async () => { await TermsAndConditions_Tapped(); });
            OnActiveAndInActiveTermsAndConditionsCommand = new Command<string>((string status) => { OnActiveAndInActiveTermsAndConditions_Tapped(status); });
            OnPaymentOptionSubmitCommand = new Command(async () => { await PaymentOptionSubmitButton_Clicked(); });
            ZeroPaymentSubmitCommand = new Command(async () => { await ZeroPayment(); });
            TermAndConditionCommand = new Command<string>(async (string termAndCondition) => { await TermAndConditionCommand_Tapped(termAndCondition); });
            HoldAndPayCommand = new Command(async () => { await HoldAndPay_Clicked(); });
        }
        /// <summary>
        /// Shows only an informational dialog about the hold-and-pay-later option; any dialog
        /// failure is logged under this type's full name and short name.
        /// </summary>
        private async Task HoldAndPay_Clicked()
        {
            try
            {    
                await Shared.PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Note, Resources.HoldAndPaylaterOptionInformation, Resources.Ok);    
            }
            catch (Exception ex)
            {
               Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        public ICommand OnCloseButtonClickedCommand { private set; get; }

        public ICommand TermAndConditionCommand { private set; get; }

        public ICommand PreparePaymentViewModelCommand { private set; get; }

        public ICommand OnPaymentOptionCardTabbedCommand { private set; get; }

        public ICommand OnViewBookingDetailsCommand { private set; get; }

        public ICommand OnTermsAndConditionsCommand { private set; get; }

        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { private set; get; }

        public ICommand OnPaymentOptionSubmitCommand { private set; get; }

        public ICommand ZeroPaymentSubmitCommand { get; set; }

        public ICommand OnPaymentOptionRefreshSubmitCommand { get; set; }

        public ICommand HoldAndPayCommand { get; set; }

        /// <summary>
        /// Chooses a page to open from the string passed by the view. On iOS with language code
        /// "AM" (case-insensitive) it pushes FareRuleForArabic and returns, whatever the argument.
        /// Otherwise "TermAndCondition" opens a modal page, "FareRule" pushes the fare rule page,
        /// "Arabic" pushes FareRuleForArabic, and any other string does nothing. A null argument
        /// fails at the first Equals call and ends in the catch block, which logs it.
        /// </summary>
        public async Task TermAndConditionCommand_Tapped(string termsAndConditions)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    if (Settings.Current.LanguageCode.Equals("AM", StringComparison.OrdinalIgnoreCase))
                    {
                        termsAndConditions = null;
                        await PageService.GetPageServiceInstance.OnPushAsync(new FareRuleForArabic());
                        return;
                    }
                }

                if (termsAndConditions.Equals("TermAndCondition", StringComparison.OrdinalIgnoreCase))
                {
                    var termsAndConditionsPage = new TermsAndConditionsPage();
                    await PageService.GetPageServiceInstance.OnPushModalAsync(termsAndConditionsPage);
                }
                else if (termsAndConditions.Equals("FareRule", StringComparison.OrdinalIgnoreCase))
                {
                    // The constructor argument true and the white bar colour are set only on this
                    // path; the other pages are pushed with their defaults.
                    var fareRulePage = new SelectedBookingFareRulePage(true)
                    {
                        BarBackgroundColor = Color.White
                    };
                    await PageService.GetPageServiceInstance.OnPushAsync(fareRulePage);
                }
                else if (termsAndConditions.Equals("Arabic", StringComparison.OrdinalIgnoreCase))
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(new FareRuleForArabic());
                }

            }
            catch (Exception ex)
            {
                // Logs the exception together with PaymentOptionResponseList as extra context,
                // which may be null at this point.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, PaymentOptionResponseList);
            }
        }

        /// <summary>
        /// Resets the page state and loads the flight summary for the current booking path. The
        /// delay yields right away, so a caller that does not await (such as the command) continues
        /// before any state changes.
        /// </summary>
        public async Task PreparePaymentViewModel(StackLayout flightSummeryStackLayout)
        {
            await Task.Delay(10);

            // Assigning an empty FlightInfo first raises a notification; it is replaced below in
            // every branch, so the value bound at the end comes from one of those branches.
            FlightInfo = new FlightInfo();
            IsActiveTermAndConditions = true;
            IsInActiveTermAndConditions = false;
            IsActivePayInEthiopianBirr = true;
            PaymentOptionFoundMessage = Resources.PleaseSelectMethodOfPayment;

            if (IsFromMyReservation)
            {
                // A reservation's flight info is used only when its departure airport is set;
                // otherwise the summary is read from the stack layout, the same as the
                // non-reservation path.
                if (FlightInfoFromReservation?.DepartureAriport != null)
                {
                    FlightInfo = FlightInfoFromReservation;
                }
                else
                {
                    FlightInfo = ViewModels.BookingShared.FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
                }
            }
            else
            {
                FlightInfo = ViewModels.BookingShared.FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
            }

            // Tax totals show only for award searches that also have an amount still to pay.
            // Example: AdditonalToBePaidAwardBooking set and IsAwardSearch true gives visible;
            // AdditonalToBePaidAwardBooking null gives hidden, even for an award search. A null
            // FlightInfo also takes the hidden branch.
            if (FlightInfo?.AdditonalToBePaidAwardBooking != null)
            {
                IsTotalTaxVisible = FlightInfo.IsAwardSearch;
            }
            else
            {
                IsTotalTaxVisible = false;
            }
        }

        /// <summary>
        /// Builds a grid with numberOfRows equal star rows and three equal star columns, with 8
        /// units of spacing each way; zero rows leaves the row collection empty.
        /// </summary>
        public Grid CreateGridContainer(int numberOfRows, double cardHeight)
        {
            var paymentOptionsGrid = new Grid();
            // Whenever the container resizes, every child that is a Grid gets a height equal to
            // its current width, keeping cards square; children of any other type are left alone.
            paymentOptionsGrid.SizeChanged += (sender, e) =>
            {
                if (paymentOptionsGrid.Children.Count > 0)
                {
                    foreach (var paymentOptionsCard in paymentOptionsGrid.Children)
                    {
                        var paymentOptionCard = paymentOptionsCard as Grid;
                        if (paymentOptionCard != null)
                            paymentOptionCard.HeightRequest = paymentOptionCard.Width;
                    }
                }
            };
            var rowDefinitions = new RowDefinitionCollection();
            var columnDefinitions = new ColumnDefinitionCollection();

            for (int i = 0; i < numberOfRows; i++)
            {
                rowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star), });
            }
            columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            paymentOptionsGrid.ColumnDefinitions = columnDefinitions;
            paymentOptionsGrid.RowDefinitions = rowDefinitions;
            paymentOptionsGrid.RowSpacing = 8;
            paymentOptionsGrid.ColumnSpacing = 8;
            paymentOptionsGrid.BackgroundColor = Color.Transparent;
            // Needs Application.Current.MainPage to be set. The minimum height is a third of the
            // page width, roughly one card: a 360-wide page gives 120.
            paymentOptionsGrid.MinimumHeightRequest = Application.Current.MainPage.Width / 3;

            return paymentOptionsGrid;
        }

        /// <summary>
        /// Returns a centred, tightly spaced stack with 5 units of vertical padding, used to stack
        /// a card's contents.
        /// </summary>
        public StackLayout GetPaymentOptionsStack()
        {
            return new StackLayout
            {
                Spacing = 3,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 5)
            };
        }

        public Grid GetPaymentOptionsGrid()
        {
            Grid grid = new Grid();

            // The star weights split the width 0.5 to 9.5, a 5% and 95% share: on a 300-wide grid,
            // before spacing, that is 15 and 285.
            var columnDefinitions = new ColumnDefinitionCollection
               {
               new ColumnDefinition {Width = new GridLength(0.5, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(9.5, GridUnitType.Star) }
               };


            grid.ColumnDefinitions = columnDefinitions;
            grid.BackgroundColor = Color.White;
            // Uses the same one-third-of-page-width minimum height as CreateGridContainer, so it
            // also needs MainPage to be set.
            grid.MinimumHeightRequest = Application.Current.MainPage.Width / 3;

            return grid;
        }

        public Button GetPaymentOptionsImageButton(string paymentCode)
        {
            return new Button
            {
                Image = (FileImageSource)ImageSource.FromFile($"visa.png")
            };
        }

        /// <summary>
        /// Returns an empty Image when either argument is null. Otherwise it tries, in order, a
        /// remote logo from the first afopDetails entry, then an award-booking logo whose fopCode
        /// equals paymentCode, then a bundled "&lt;code&gt;.png". The first condition reads
        /// paymentOption.paymentInfo.paymentCode directly, so paymentInfo must be non-null.
        /// </summary>
        public Image GetPaymentOptionsIcon(PaymentProduct paymentOption, string paymentCode)
        {
            if (paymentOption != null && paymentCode != null)
            {
                bool skipAwardLogo = false;
                // This branch is taken when the code is none of CBK, PAR, CASH, HND or UPY and the
                // first afopDetails entry has no logo; such options skip the remote logo. Example:
                // "VCD" with no afopDetails lands here and later resolves to "vcd.png" unless an
                // award logo matches.
                if (!(string.Equals(paymentOption.paymentInfo.paymentCode, PaymentCodes.CBK.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(paymentOption?.paymentInfo?.paymentCode, PaymentCodes.PAR.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(paymentOption.paymentInfo.paymentCode, PaymentCodes.CASH.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(paymentOption.paymentInfo.paymentCode, PaymentCodes.HND.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(paymentOption.paymentInfo.paymentCode, PaymentCodes.UPY.ToString(), StringComparison.OrdinalIgnoreCase)) &&
                    !(paymentOption.paymentInfo?.afopDetails?.Count > 0 && !string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI)))
                {
                    // do nothing
                }
                else if (paymentOption.paymentInfo?.afopDetails?.Count > 0)
                {
                    // A CBK option whose first afopDetails entry is AutomatedVoice never uses a
                    // remote logo; it falls through to the bundled file named after that fopCode.
                    if (string.Equals(paymentOption.paymentInfo?.afopDetails?[0]?.fopCode, PaymentCodes.AutomatedVoice.ToString(), StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(paymentOption.paymentInfo.paymentCode, PaymentCodes.CBK.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        // do nothing
                    }
                    else
                    {
                        var image = new Image
                        {
                            Aspect = Aspect.AspectFit,
                            HeightRequest = 50,
                            WidthRequest = 50,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                        };

                        // Only an absolute, well-formed URI becomes a remote source, cached for
                        // five days. Example: "CASH" whose first afopDetails entry has an absolute
                        // logo URI returns here with a fixed 50 by 50 request.
                        if (paymentOption.paymentInfo?.afopDetails?.Count > 0 &&
                        !string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI) &&
                        Uri.IsWellFormedUriString(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI, UriKind.Absolute))
                        {
                            image.Source = new UriImageSource
                            {
                                Uri = new Uri(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI),
                                CachingEnabled = true,
                                CacheValidity = new TimeSpan(5, 0, 0, 0)
                            };
                            return image;
                        }
                        // The afopDetails entry exists but has no usable absolute URI. The flag
                        // stays clear, so the code goes on to the award lookup and then the
                        // bundled image.
                        skipAwardLogo = false;
                    }
                }


                // Award logos apply only when the globally selected flight is an award booking and
                // AwardBookingAFOPDetails has entries. The match is a case-sensitive equality of
                // fopCode with paymentCode, and the first match wins.
                if (!skipAwardLogo &&
                    (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.AwardBooking ?? false) &&
                    AwardBookingAFOPDetails != null)
                {
                    if (AwardBookingAFOPDetails?.Count > 0)
                    {
                        var afopDetail = AwardBookingAFOPDetails?.Where(a => a.fopCode == paymentCode)?.FirstOrDefault();
                        // A match with a null LogoURI is ignored and the bundled image is used
                        // instead.
                        if (afopDetail?.LogoURI != null)
                        {
                            return new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 50,
                                WidthRequest = 50,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Source = new UriImageSource
                                {
                                    Uri = new Uri(afopDetail.LogoURI),
                                    CachingEnabled = true,
                                    CacheValidity = new TimeSpan(5, 0, 0, 0)
                                }
                            };
                        }
                    }
                }

                string paymentImage = string.Empty;
                // For CBK the bundled file name comes from the first afopDetails fopCode,
                // lowercased. Example: fopCode "AutomatedVoice" gives "automatedvoice.png". Every
                // other code uses its own name, so "HND" gives "hnd.png".
                if (string.Equals(paymentCode, PaymentCodes.CBK.ToString(), StringComparison.OrdinalIgnoreCase) &&
                    paymentOption != null &&
                    paymentOption.paymentInfo != null &&
                    paymentOption.paymentInfo.afopDetails != null && paymentOption.paymentInfo.afopDetails?.Count > 0)
                {
                    paymentImage = $"{paymentOption?.paymentInfo?.afopDetails?[0]?.fopCode?.ToLower()}.png";
                }
                else
                {
                    paymentImage = $"{paymentCode?.ToLower()}.png";
                }

                // On iOS the file name is resolved through the IImageUtilities dependency service,
                // and a missing implementation leaves the source null. Elsewhere the string is
                // converted implicitly to a file image source. Bundled images use minimum sizes of
                // 50 rather than the fixed 50 by 50 request of remote logos.
                return new Image
                {
                    Source = Device.RuntimePlatform == Device.iOS ? DependencyService.Get<IImageUtilities>()?.GetImage(paymentImage) : paymentImage,
                    Aspect = Aspect.AspectFit,
                    MinimumHeightRequest = 50,
                    MinimumWidthRequest = 50,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
            }
            return new Image();
        }
    }

}
