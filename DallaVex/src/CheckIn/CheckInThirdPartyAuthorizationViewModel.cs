/*
 * Handles the view side of a third-party payment authorization step during check-in, then finishes
 * the purchase through the ancillary check-in service. The view supplies the EvaluateJavascript,
 * GoBack and Refresh delegates, and the commands forward to them. PostSecondPurchaseCall sends the
 * transaction ID with the stored check-in conversation cookies. It then checks the API status and
 * each result's status. It either shows an error or navigates to the boarding pass.
 */
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class CheckInThirdPartyAuthorizationViewModel : BindableObject, INotifyPropertyChanged
    {
        private IAncillaryCheckinService ancillaryCheckinService;

        public bool IsFromMyReservation { get; set; }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Starts true, so the close warning applies until a caller turns it off.
        /// </summary>
        private bool isCloseWarningRequired = true;
        public CheckInThirdPartyAuthorizationViewModel()
        {
            // The service wraps an API client built from the microservice URL in Keys.
            ancillaryCheckinService = new AncillaryCheckinService(new ApiAncillaryCheckinService(Keys.MicroServiceUrl));
        }

        #region Properties
        /// <summary>
        /// Assigned by the view that hosts the web content; the view model has no access to the
        /// page except through this delegate.
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript { get; set; }
        public Action GoBack { get; set; }
        public Action Refresh { get; set; }
        public ICommand GoBackCommand => new Command(() => GoBack.Invoke());
        public ICommand RefreshCommand => new Command(() => Refresh.Invoke());
        /// <summary>
        /// Reads the value of the page element with id SupplierID through the view's delegate.
        /// </summary>
        public ICommand EvalJS => new Command(async () => await EvaluateJavascript("document.getElementById('SupplierID').value;"));
        public bool IsCloseWarningRequired
        {
            get => isCloseWarningRequired;
            set
            {
                isCloseWarningRequired = value;
                SetPropertyChanged(nameof(IsCloseWarningRequired));
            }
        }
        private bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                SetPropertyChanged(nameof(IsBusy));
            }
        }

        private bool isNotBusy;
        public bool IsNotBusy
        {
            get => isNotBusy;
            set
            {
                isNotBusy = value;
                SetPropertyChanged(nameof(IsNotBusy));
            }
        }

        public int PageCounter { get; set; }
        #endregion

        /// <summary>
        /// Sends the second purchase request for transactionID and routes the response to an error
        /// message, a toast or boarding-pass navigation.
        /// </summary>
        public async Task PostSecondPurchaseCall(string transactionID)
        {
            PurchaseResponseCheckin purchaseResponseCheckin = null;
            var purchaseRequest = new Pay3DSRequest
            {
                additionalToken = "",
                transactionId = transactionID,
                checkInSabreDataRequest = new CookieSabreDataRequest()
                {
                    SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies,
                }
            };
            purchaseResponseCheckin = await ancillaryCheckinService.PurchaseSecond(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
            JsonConvert.SerializeObject(purchaseRequest);
            JsonConvert.SerializeObject(purchaseResponseCheckin);
            // A missing response or missing StatusAPI gets the generic null-value message, not the
            // API's own message.
            if (purchaseResponseCheckin?.StatusAPI is null)
                AppUserFreindlyMessage.NullValueMessage();
            else if(!string.Equals(purchaseResponseCheckin.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, purchaseResponseCheckin.Message, Resources.Ok?.ToUpper());
            else
            {
                // The profile refresh runs on a background task that is not awaited, and only
                // while the device reports a connection.
                _ = Task.Run(() => { if (CrossConnectivity.Current.IsConnected) { (new Account()).RefreshUserProfile_IfUserLoggedInAsync(); } });
                // The first result's first status must be SUCCESS before the results are checked
                // one by one; anything else gets the null-value message.
                if (purchaseResponseCheckin.Results != null && purchaseResponseCheckin.Results.Count > 0 && string.Equals(purchaseResponseCheckin.Results.FirstOrDefault().Status.FirstOrDefault().Type, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    List<bool> status = new List<bool>();
                    foreach (var item in purchaseResponseCheckin.Results)
                    {
                        status.Add(string.Equals(item.Status.FirstOrDefault().Type, "SUCCESS", StringComparison.OrdinalIgnoreCase));
                    }
                    // Every result must succeed: for two results with SUCCESS and FAILED, status
                    // is [true, false] and the partial-purchase toast is shown.
                    if (status.All(st => st))
                    {
                        Extensions.ToToast(Resources.PaymentIsSuccessfull);
                        // The HUD is disposed after the push is awaited.
                        using (new HUD())
                        {
                            var page = new BoardingPassPage(fromPurchase: true);
                            // Android pushes the page modally and iOS pushes it onto the stack;
                            // other platforms do not navigate.
                            if (Device.RuntimePlatform == Device.Android) await PageService.GetPageServiceInstance.OnPushModalAsync(page);
                            else if (Device.RuntimePlatform == Device.iOS) await PageService.GetPageServiceInstance.OnPushAsync(page);
                        }
                    }
                    else
                        Extensions.ToToast(Resources.NotAllAncillariesPurchased);
                }
                else
                    AppUserFreindlyMessage.NullValueMessage();
            }
        }
    }
}
