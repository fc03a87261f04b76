/*
 * Completes a purchase after a third-party payment is authorized in a web page, then saves the
 * booking and opens its confirmation. The page must set the EvaluateJavascript, GoBack and Refresh
 * delegates, because the commands only invoke them. PostSecondPurchaseCall fills a PurchaseRequest
 * from the shared booking state and Settings, and sends it through one of four services chosen by
 * IsFromMyReservation, PaymentType and the exchange flag. On an Ok status it stores the PNR,
 * refreshes the profile, saves the reservation and shows a confirmation page or an alert.
 * SaveReservation runs the same success steps from the purchaseResponse property instead of a new
 * call.
 */
using DallaVex.Booking.Helpers;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using UrbanAirship.NETStandard;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// SetPropertyChanged raises the PropertyChanged event declared in this class, and every
    /// notifying setter below goes through it.
    /// </summary>
    public class ThirdPartyAuthorizationViewModel : BindableObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Read only when IsFromMyReservation is true: Keys.Ancillary or Keys.SeatMap send the
        /// purchase to myReservationService, and any other value, including null or empty, sends it
        /// to the BNPL service.
        /// </summary>
        public string PaymentType { get; set; }
        public bool IsFromMyReservation { get; set; }
        /// <summary>
        /// Read only by SaveReservation, which passes it to the confirmation page.
        /// </summary>
        public bool IsFromDrareviaPay { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        IPaymentService paymentService;
        IExchangeService exchangeService;
        IBNPLPurchaseService bNPLPurchaseService;
        IMyReservationService myReservationService;

        /// <summary>
        /// Starts true, so the close warning applies until the page turns it off.
        /// </summary>
        bool isCloseWarningRequired = true;
        /// <summary>
        /// Each service wraps its Api implementation and is built here, so every instance of this
        /// view model gets its own set.
        /// </summary>
        public ThirdPartyAuthorizationViewModel()
        {
            this.paymentService = new PaymentService(new ApiPaymentService());
            this.exchangeService = new ExchangeService(new ApiExchangeService());
            this.bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService());
            this.myReservationService = new MyReservationService(new ApiMyReservationService());
        }
        /// <summary>
        /// Runs a script in the page's web view and returns its result as a string.
        /// </summary>
        public System.Func<string, System.Threading.Tasks.Task<string>> EvaluateJavascript { get; set; }
        
        public System.Action GoBack { get; set; }
        public System.Action Refresh { get; set; }
        
        /// <summary>
        /// Each read returns a new Command, and GoBack must be set before it executes or the invoke
        /// throws NullReferenceException; RefreshCommand has the same rule for Refresh.
        /// </summary>
        public System.Windows.Input.ICommand GoBackCommand
        {
            get
            {
                return new Command(() => GoBack.Invoke());
            }
        }
        public System.Windows.Input.ICommand RefreshCommand
        {
            get
            {
                return new Command(() => Refresh.Invoke());
            }
        }
        public System.Windows.Input.ICommand EvalJS
        {
            get
            {
                // Reads the value of the element with id SupplierID; the result is awaited but not
                // kept.
                return new Command(async () => 
                {
                    await EvaluateJavascript.Invoke("document.getElementById('SupplierID').value;");
                }
                );
            }
        }
        public bool IsCloseWarningRequired
        {
            set 
            {
                this.isCloseWarningRequired = value; 
                SetPropertyChanged("IsCloseWarningRequired"); 
            } 
            get 
            { 
                return this.isCloseWarningRequired; 
            }
        }

        bool isBusy;
        public bool IsBusy
        {
            set
            {
                this.isBusy = value;
                SetPropertyChanged("IsBusy");
            }
            get
            {
                return this.isBusy;
            }
        }

        /// <summary>
        /// Kept in its own field, not derived from IsBusy, so callers have to set both flags.
        /// </summary>
        bool isNotBusy;
        public bool IsNotBusy
        {
            set
            {
                this.isNotBusy = value;
                SetPropertyChanged("IsNotBusy");
            }
            get
            {
                return this.isNotBusy;
            }
        }

        public int PageCounter { get; set; }

        /// <summary>
        /// SaveReservation reads this property; PostSecondPurchaseCall works with its own local
        /// response and does not assign it.
        /// </summary>
        public PurchaseResponse purchaseResponse { get; set; }
        public async Task PostSecondPurchaseCall(PurchaseRequest purchaseRequest)
        {
                // Stays DateTime.MinValue when coming from My Reservation or when no flights are
                // selected, and that value is still sent as text.
                var depdate = DateTime.MinValue;
                if (!IsFromMyReservation && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 0)
                {
                    // One-way and other trips take element 0 directly; a round trip takes the
                    // first non-null leg, so a list of [null, B] gives B's departure.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.ROUND_TRIP)
                    {
                        depdate = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                    }
                    else
                    {
                        foreach (BrandedResultsItineraryPart flight in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList)
                        {
                            if (flight != null)
                            {
                                depdate = flight.departure;
                                break;
                            }
                        }
                    }
                }


                var device = Device.RuntimePlatform;
                var culture = Resources.Culture?.ToString();
                var depData = depdate.ToString();
                var airshipCHannelId = string.Empty;

                // Channel ID order: the Airship instance, then a non-empty stored Settings value,
                // otherwise null; a failure while reading Settings is logged and also gives null.
                if (UrbanAirship.NETStandard.Airship.Instance?.ChannelId != null)
                {
                    airshipCHannelId = UrbanAirship.NETStandard.Airship.Instance?.ChannelId;
                }
                else
                {
                    try
                    {
                        if(Settings.Current?.ChannelId != null && Settings.Current?.ChannelId != string.Empty)
                        {
                            airshipCHannelId = Settings.Current?.ChannelId;
                        }
                        else
                        {
                            airshipCHannelId = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                        airshipCHannelId = null;
                    }
                }

                purchaseRequest.Language = culture;
                purchaseRequest.DepartureDate = depData;
                // Any platform string other than exactly "Android" is reported as iOS.
                purchaseRequest.Platform = device == "Android" ? AppPlatform.Android : AppPlatform.iOS;
                purchaseRequest.DeviceId = airshipCHannelId;
                purchaseRequest.IsUrbanAirShip = true;
                // True only when the stored IsNotificationNotEnabled value equals 1.
                purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
                purchaseRequest.Remark = Settings.Current.AgentRemark;
                // SelectedFullFlightDetails must be set here even on the My Reservation path,
                // because it is read without a null check.
                purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
                purchaseRequest.RiskifiedOrderId = Settings.Current.RiskifiedOrderId;


                // This local shadows the purchaseResponse property, so the response never reaches
                // that property.
                PurchaseResponse purchaseResponse;

                // My Reservation flows go to the BNPL or reservation service by PaymentType;
                // otherwise exchange bookings use the exchange service and all others use the
                // payment service.
                if (IsFromMyReservation)
                {
                if (string.IsNullOrEmpty(PaymentType) || (PaymentType != Keys.Ancillary && (PaymentType != Keys.SeatMap)))
                {
                    purchaseResponse = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, $"Bearer OAUTH-TOKEN");
                }
                else
                {
                    purchaseResponse = await myReservationService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, $"Bearer OAUTH-TOKEN");
                }
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    purchaseResponse = await exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, $"Bearer OAUTH-TOKEN");
                }
                else
                {
                    purchaseResponse = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, $"Bearer OAUTH-TOKEN");
                }

                var json = JsonConvert.SerializeObject(purchaseRequest);

                // A null response or a null StatusAPI shows the null-value message; otherwise the
                // status is compared, ignoring case, with the name of OperationStatus.Ok.
                if (purchaseResponse?.StatusAPI != null)
                {
                    if (!purchaseResponse.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                    {

                        // Only the exact message "Session Expired", in any case, starts the
                        // session-expired flow. Any other failure shows the message and the errors
                        // joined by commas, so "Failed" with errors E1 and E2 becomes "Failed
                        // E1,E2".
                        if (string.Equals(purchaseResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(IsFromMyReservation);

                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(
                                $"{purchaseResponse.MessageAPI} " +
                                $"{(purchaseResponse.ErrorList?.Count > 0 ? String.Join(",", purchaseResponse.ErrorList) : "")}");
                        }

                    }
                    else
                    {
                        // Becomes null when the response has no pnr.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseResponse.pnr?.reloc;

                        // The profile refresh runs on the thread pool without being awaited, and
                        // only while connected, so it never delays saving or navigation.
                        _ = Task.Run(() => 
                        {
                            if (CrossConnectivity.Current.IsConnected)
                            {
                                new Account().RefreshUserProfile_IfUserLoggedInAsync();
                            }
                        });
                        // The HUD stays up until the using block ends, covering the save and the
                        // navigation.
                        using (new HUD())
                        {
                            // Only new bookings are saved; a purchase from My Reservation skips
                            // this step.
                            if (!IsFromMyReservation)
                            { 
                                var myReservation = new MyReservation();
                                await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, purchaseResponse.pnr?.IsTicketed ?? false);
                            }

                            // A missing pnr counts as not ticketed and leads to the information
                            // alert, so pnr is non-null inside this branch.
                            if (purchaseResponse.pnr?.IsTicketed ?? false)
                            {
                                var ticketConfimration = new TicketConfirmationPage(null, false, purchaseResponse.pnr.IsTicketed,IsFromMyReservation,false, false, false)
                                {
                                    BarBackgroundColor = Color.White
                                };


                                await PageService.GetPageServiceInstance.OnPushAsync(ticketConfimration);
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Information, Resources.PNBLWithPnrErrorInfo, Resources.Ok, null);
                            }
                        }
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
        }

        /// <summary>
        /// Unlike PostSecondPurchaseCall, this always opens the confirmation page, whether or not
        /// the booking is ticketed, and passes IsFromDrareviaPay through.
        /// </summary>
        public async Task SaveReservation()
        {
            // The purchaseResponse property must be set before this call, or this line throws
            // NullReferenceException.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseResponse.pnr?.reloc;
            _ = Task.Run(() =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    new Account().RefreshUserProfile_IfUserLoggedInAsync();
                }
            });
            using (new DallaVex.Shared.HUD())
            {
                if (!IsFromMyReservation)
                {
                    var myReservation = new MyReservation();
                    await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, purchaseResponse.pnr?.IsTicketed ?? false);
                }

                // Opened whether or not the booking is ticketed; a missing pnr passes false.
                var ticketConfimration = new TicketConfirmationPage(null, false, purchaseResponse.pnr?.IsTicketed ?? false, IsFromMyReservation, false, IsFromDrareviaPay, false)
                {
                    BarBackgroundColor = Color.White
                };


                await PageService.GetPageServiceInstance.OnPushAsync(ticketConfimration);
            }
        }
    }
}
