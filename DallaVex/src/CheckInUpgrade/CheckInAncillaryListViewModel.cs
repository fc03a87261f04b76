/*
 * Drives the check-in page where extra services are picked and booked. Continue removes offers
 * with zero quantity from AncillaryOffers and books the rest through the ancillary service,
 * passing the shared conversation cookies. On success it appends the returned extra IDs and offers
 * to the shared CheckInInfo, stores the price and currency, flags payment as pending and pops
 * back. AncillaryOffers, TotalAncillaryPrice and AncillaryCurrency must be set by the caller
 * before Continue runs. Close asks for confirmation and pops to the root page, and the terms
 * command opens TermsAndConditionsRedirectURL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{

    /// <summary>
    /// An empty page subclass bound to CheckInSeatMapPageViewModel through the BaseContentPage type
    /// argument; its constructor adds nothing to the base.
    /// </summary>
    public class SeatMapPageXaml : BaseContentPage<CheckInSeatMapPageViewModel>
    {
        public SeatMapPageXaml()
        {

        }
    }

    public class CheckinAncillaryListViewModel : BaseViewModel
    {
        IAncillaryCheckinService ancillaryCheckinService;
        public List<Ancillary> ancillaries;
        public Ancillary selectedAncillary;
        private AncillaryOfferResponse ancillaryOfferResponse;
        public double totalAncillaryPrice;
        public string ancillaryCurrency;
        bool isAncillaryAdded;
        bool isArabic = false;
        private string termsAndConditionsText;
        private string termsAndConditionsRedirectURL;

        public AncillaryOfferResponse AncillaryOfferResponse
        {
            get { return ancillaryOfferResponse; }
            set
            {
                ancillaryOfferResponse = value;
                SetPropertyChanged(nameof(AncillaryOfferResponse));
            }
        }

        public Ancillary SelectedAncillary
        {
            get { return selectedAncillary; }
            set
            {
                selectedAncillary = value;
                SetPropertyChanged(nameof(SelectedAncillary));
            }
        }

        public List<Ancillary> Ancillaries
        {
            get { return ancillaries; }
            set
            {
                ancillaries = value;
                SetPropertyChanged(nameof(Ancillaries));
            }
        }

        /// <summary>
        /// The setter also derives IsAncillaryAdded: 25.5 sets it true, while 0 or a negative total
        /// sets it false.
        /// </summary>
        public double TotalAncillaryPrice
        {
            get { return totalAncillaryPrice; }
            set
            {
                totalAncillaryPrice = value;
                SetPropertyChanged(nameof(TotalAncillaryPrice));
                if (TotalAncillaryPrice > 0)
                {
                    IsAncillaryAdded = true;
                }
                else
                {
                    IsAncillaryAdded = false;
                }
            }
        }

        public string AncillaryCurrency
        {
            get { return ancillaryCurrency; }
            set
            {
                ancillaryCurrency = value;
                SetPropertyChanged(nameof(AncillaryCurrency));
            }
        }
        public bool IsAncillaryAdded
        {
            get { return isAncillaryAdded; }
            set
            {
                isAncillaryAdded = value;
                SetPropertyChanged(nameof(IsAncillaryAdded));
            }
        }
        public List<AncillaryOffer> AncillaryOffers { get; set; }

        public bool IsArabic
        {
            get { return isArabic; }
            set
            {
                isArabic = value;
                SetPropertyChanged(nameof(IsArabic));
            }
        }  

        public string TermsAndConditionsText
        {
            get { return termsAndConditionsText; }
            set
            {
                termsAndConditionsText = value;
                SetPropertyChanged(nameof(TermsAndConditionsText));
            }
        }

        public string TermsAndConditionsRedirectURL
        {
            get { return termsAndConditionsRedirectURL; }
            set
            {
                termsAndConditionsRedirectURL = value;
                SetPropertyChanged(nameof(TermsAndConditionsRedirectURL));
            }
        }

        public ICommand ContinueButtonCommand { get; set; }
        public ICommand OnCloseButtonClickedCommand { get; set; }
        public ICommand OnTermsAndConditionsCommand { get; private set; }

        public CheckinAncillaryListViewModel()
        {
            ContinueButtonCommand = new Command(async () => await PurchaseAncillaryClicked());
            OnCloseButtonClickedCommand = new Command(() => OnCloseButtonClicked());
            // Each instance builds its own service client against the microservice base URL in
            // Keys.
            ancillaryCheckinService = new AncillaryCheckinService(new ApiAncillaryCheckinService(Keys.MicroServiceUrl));
            OnTermsAndConditionsCommand = new Command(async () => await OnTermsAndConditions_Tapped());
        }

        /// <summary>
        /// An empty URL does nothing. A PDF is detected by a case-sensitive ".pdf" substring
        /// anywhere in the URL, so "x.pdf?lang=ar" counts but "X.PDF" does not. On Android a PDF is
        /// handed to the system. Everything else goes to an in-app web view that is told whether
        /// the content is a PDF.
        /// </summary>
        public async Task OnTermsAndConditions_Tapped()
        {
            try
            {
                if (!string.IsNullOrEmpty(TermsAndConditionsRedirectURL))
                {
                    var isPdFFile = false;
                    if (TermsAndConditionsRedirectURL.Contains(".pdf"))
                    {
                        isPdFFile = true;
                    }
                    if (isPdFFile && Device.RuntimePlatform == "Android")
                    {
                        if (Uri.TryCreate(TermsAndConditionsRedirectURL, UriKind.RelativeOrAbsolute, out var uri))
                        {
                            Device.OpenUri(uri ?? new Uri(TermsAndConditionsRedirectURL));
                        }
                        else
                        {
                            Resources.InvalidURI.ToToast(ToastNotificationType.Info);
                        }
                        // Stops the Android PDF path from also pushing the web view below.
                        return;
                    }
                    var termsAndConditionsPage = new AncillaryTermsAndConditionsWebView(TermsAndConditionsRedirectURL, isPdFFile);
                    termsAndConditionsPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(termsAndConditionsPage);                    
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        async Task OnCloseButtonClicked()
        {
            // The alert resolves false for No, which leaves the user on this page.
            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisCheckIn, null, Resources.Yes, Resources.No))
            {
                return;
            }
            // Popping to root abandons the whole check-in navigation stack, not just this page.
            await PageService.GetPageServiceInstance?.OnPopToRoot();
        }

        public async Task PurchaseAncillaryClicked()
        {
            try
            {
                // Checked before the HUD is shown, so an offline tap shows only the network
                // message.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected==false)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // Disposing the HUD at the end of the using block hides it on every exit path,
                // including the early return and exceptions.
                using (new HUD())
                {
                    // Edits the list in place, so the same filtered list is sent, counted and
                    // stored below. Example: three offers, one with quantity 0, sends two, and
                    // success then needs exactly two returned IDs.
                    AncillaryOffers.RemoveAll(ao => ao.Quantity == 0);
                    var addAncillaryRequest = new AncillaryBookRequest()
                    {
                        ReturnSession = true,
                        AncillaryOffers = AncillaryOffers,
                        CheckInSabreDataRequest = new CookieSabreDataRequest
                        {
                            SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies
                        }
                    };

                    var response = await ancillaryCheckinService.BookAncillary(Fusillade.Priority.UserInitiated, addAncillaryRequest, "Bearer OAUTH-TOKEN");
                    // The API status is matched case-insensitively against the name of
                    // OperationStatus.Ok.
                    if (response != null && string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first result is inspected.
                        if (string.Equals(response.Results.FirstOrDefault().Status.Type, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                        {
                            // A count mismatch shows a toast and returns before any shared state
                            // is touched or the page is popped.
                            if (response.Results.FirstOrDefault().AirExtraIds.Count == AncillaryOffers.Count)
                            {
                                Resources.AncillaryAddedSuccessfully.ToToast(ToastNotificationType.Info);
                            }
                            else
                            {
                                Resources.NotAllAncillariesPurchased.ToToast(ToastNotificationType.Info);
                                return;
                            }
                            // Appends rather than replaces, so IDs from earlier purchases in the
                            // same check-in are kept.
                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AirExtraIds.AddRange(response.Results.FirstOrDefault().AirExtraIds);
                            // Replaces any earlier amount with this page's total, formatted by
                            // double.ToString.
                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount = new Amount { Value = TotalAncillaryPrice.ToString(), Currency = AncillaryCurrency };
                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.IsPaymentPending = true;

                            // When the shared list is empty it takes this view model's list object
                            // itself; otherwise the offers are appended to it.
                            if (CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AncillaryOffers.Count == 0)
                            {
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AncillaryOffers = AncillaryOffers;
                            }
                            else
                            {
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AncillaryOffers.AddRange(AncillaryOffers);
                            }
                            await PageService.GetPageServiceInstance.OnPopAsync();                          
                        }
                        else
                        {
                            (Resources.CanNotAddAncillary + " : " + response.MessageAPI).ToToast(ToastNotificationType.Info);
                        }
                    }
                    else
                    {
                        (response.MessageAPI ?? "").ToToast(ToastNotificationType.Info);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a null AncillaryOffers, are logged without a message to
                // the user.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
