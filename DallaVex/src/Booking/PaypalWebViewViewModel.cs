/*
 * View model for a payment web view: its commands call delegates that the page supplies, its busy
 * flags raise change notifications for binding, and PostSecondPurchaseCall submits a purchase
 * request. The purchase call picks one of four purchase services from IsFromMyReservation,
 * PaymentType and the shared booking globals, then reads the response. On success it stores the
 * PNR, refreshes the user profile in the background, saves the reservation when not coming from My
 * Reservation, and then shows either the ticket confirmation page or an information alert.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;
using DallaVex.Shared;
using Newtonsoft.Json;
using Plugin.Connectivity;
using DallaVex.Booking.Helpers;
namespace DallaVex.Booking
{
    public class PaypalWebViewViewModel : BindableObject, System.ComponentModel.INotifyPropertyChanged
    {
        IPaymentService paymentService;
        IExchangeService exchangeService;
        IBNPLPurchaseService bNPLPurchaseService;
        IMyReservationService myReservationService;
        public string PaymentType { get; set; }
        public bool IsFromMyReservation { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Each service wraps an API client built with a null argument; all four exist from
        /// construction, whichever route a purchase later takes.
        /// </summary>
        public PaypalWebViewViewModel()
        {
            paymentService = new PaymentService(new ApiPaymentService(null));
            exchangeService = new ExchangeService(new ApiExchangeService(null));
            bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService(null));
            myReservationService = new MyReservationService(new ApiMyReservationService(null));
        }
        /// <summary>
        /// The view must assign these three delegates before the commands run, since the commands
        /// invoke them without a null check and would throw NullReferenceException.
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript { get; set; }
        public Action GoBack { get; set; }
        public Action Refresh { get; set; }
        /// <summary>
        /// Each read builds a new Command around the current delegate, so a delegate reassigned
        /// later is still picked up.
        /// </summary>
        public ICommand GoBackCommand
        {
            get
            {
                return new Command(() => GoBack());
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(() => Refresh());
            }
        }
        public ICommand EvalJS
        {
            get
            {
                return new Command(async () => await EvaluateJavascript("document.getElementById('SupplierID').value;"));
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                SetPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Kept separately from _isBusy, so setting IsBusy leaves IsNotBusy unchanged and callers
        /// must update both.
        /// </summary>
        private bool _isNotBusy;

        public bool IsNotBusy
        {
            get { return _isNotBusy; }
            set
            {
                _isNotBusy = value;
                SetPropertyChanged("IsNotBusy");
            }
        }
        public int PageLoadCounter { get; set; } = 0;

        /// <summary>
        /// Reads IsConsentOn and IsExchangeFlight from the shared SelectedFullFlightDetails, and
        /// writes the PNR back to it on success, so that object must be set before calling.
        /// </summary>
        public async Task PostSecondPurchaseCall(PurchaseRequest purchaseRequest)
        {
            using (new HUD())
            {
                PurchaseResponse response = null;
                purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
                JsonConvert.SerializeObject(purchaseRequest);
                // Routing example: from My Reservation with PaymentType empty, or set to anything
                // other than Ancillary or SeatMap, it goes to BNPL. From My Reservation with
                // Ancillary or SeatMap, it goes to myReservationService. Otherwise an exchange
                // flight goes to exchangeService and any other booking to paymentService.
                if (IsFromMyReservation)
                {
                    bool isTempMytrip = false;
                    if (!string.IsNullOrEmpty(PaymentType))
                    {
                        if (PaymentType != Keys.Ancillary && PaymentType != Keys.SeatMap)
                        {
                            isTempMytrip = true;
                        }
                    }
                    else
                    {
                        isTempMytrip = true;
                    }
                    if (isTempMytrip)
                    {
                        response = await bNPLPurchaseService.PurchaseBNPLAsync(Fusillade.Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");

                    }
                    else
                    {
                        response = await myReservationService.PurchaseAsync(Fusillade.Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                }
                else
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        response = await exchangeService.PurchaseAync(Fusillade.Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        response = await paymentService.PurchaseAsync(Fusillade.Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                }
                if (response != null)
                {
                    if (response.StatusAPI != null)
                    {
                        // Enum.GetName yields the member name "OK", and the ignore-case comparison
                        // also accepts "ok" or "Ok".
                        if (string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                        {
                            // With a null pnr the stored PNR keeps its previous value, and the
                            // ticketed checks below treat the booking as not ticketed.
                            if (response.pnr != null)
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = response.pnr.reloc;
                            // Started without awaiting, so navigation below does not wait for the
                            // profile refresh, and the refresh is skipped when offline.
                            Task.Run(() =>
                            {
                                if (CrossConnectivity.Current.IsConnected)
                                    new Account().RefreshUserProfile_IfUserLoggedInAsync();
                            });
                            using (new HUD())
                            {
                                if (!IsFromMyReservation)
                                {
                                    MyReservation myReservation = new MyReservation();
                                    // Saved as CONFIRMED even when not ticketed; only bookings not
                                    // started from My Reservation are saved here.
                                    await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, response.pnr?.IsTicketed ?? false);
                                }
                                // An OK status without a ticketed PNR leads to the information
                                // alert rather than the confirmation page.
                                if (response.pnr?.IsTicketed ?? false)
                                {
                                    TicketConfirmationPage page = new TicketConfirmationPage(null, false, response.pnr != null && response.pnr.IsTicketed, IsFromMyReservation, false, false, false);
                                    page.BarBackgroundColor = Color.White;
                                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                                }
                                else
                                {
                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Information, Resources.PNBLWithPnrErrorInfo, Resources.Ok);
                                }
                            }
                        }
                        else if (response.MessageAPI != null && response.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(isFromMyReservation: IsFromMyReservation);
                        }
                        else
                        {
                            // Joins the message and any error entries with commas, for example
                            // "Failed a,b"; with no errors the text ends in a trailing space.
                            AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", response?.MessageAPI, response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : ""));
                        }
                    }
                    else
                    {
                        // A response with no StatusAPI gets the same null-value message as a
                        // missing response.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }
    }
}
