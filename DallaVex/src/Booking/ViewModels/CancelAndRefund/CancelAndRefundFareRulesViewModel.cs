/*
 * Backs the fare rules step of the cancel-and-refund flow: its properties hold the fare, tax, fee
 * and refund texts that the page binds to, and its commands push another fare rules page, pop
 * back, or close to the home page after the user confirms. CancelAndRefundCancellation calls the
 * cancellation endpoint and records the outcome in the IsCancelSuccess/IsNotCancelSuccess pair.
 * Its bool result only tells whether a reply came back, so callers must read the flags to know
 * whether the cancellation itself succeeded. Navigation handlers skip work while the view model
 * reports busy and log any exception instead of rethrowing it.
 */
using DallaVex.Booking.Abstractions.CancelAndRefund;
using DallaVex.Booking.Models;
using DallaVex.Booking.Services.CancelAndRefund;
using DallaVex.Booking.UI.Pages.CancelAndRefund;
using DallaVex.Shared;
using HtmlAgilityPack;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    /// <Summary>
    /// ViewModel for FareRules else Step 3
    /// </Summary>
    public class CancelAndRefundFareRulesViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in the constructor around a new ApiCancelAndRefundService; this is the only
        /// route this view model has to the cancellation endpoint.
        /// </summary>
        CancelAndRefundService cancelAndRefundService;
        public string priceCurrency;
        public string originalBooking;
        public string originalFareAmount;
        public string originalFareTaxAmount;
        public string fareToBeRefunded;
        public string cancellationFee;
        public string baseCancellationFee;
        public string cancellationFeeTax;
        public string refundSummary;
        /// <summary>
        /// Paired with isNotCancelSuccess; both start true and are set to opposite values only
        /// after a cancellation reply arrives.
        /// </summary>
        public bool isCancelSuccess;
        public bool isNotCancelSuccess;
        public string PriceCurrency
        {
            get { return priceCurrency; }
            set
            {
                priceCurrency = value;
                SetPropertyChanged(nameof(PriceCurrency));
                ValidateProperty(value);
            }
        }
        public string OriginalBooking
        {
            get { return originalBooking; }
            set
            {
                originalBooking = value;
                SetPropertyChanged(nameof(OriginalBooking));
                ValidateProperty(value);
            }
        }
        public string OriginalFareAmount
        {
            get { return originalFareAmount; }
            set
            {
                originalFareAmount = value;
                SetPropertyChanged(nameof(OriginalFareAmount));
                ValidateProperty(value);
            }
        }
        public string OriginalFareTaxAmount
        {
            get { return originalFareTaxAmount; }
            set
            {
                originalFareTaxAmount = value;
                SetPropertyChanged(nameof(OriginalFareTaxAmount));
                ValidateProperty(value);
            }
        }
        public string FareToBeRefunded
        {
            get { return fareToBeRefunded; }
            set
            {
                fareToBeRefunded = value;
                SetPropertyChanged(nameof(FareToBeRefunded));
                ValidateProperty(value);
            }
        }
        public string CancellationFee
        {
            get { return cancellationFee; }
            set
            {
                cancellationFee = value;
                SetPropertyChanged(nameof(CancellationFee));
                ValidateProperty(value);
            }
        }
        public string BaseCancellationFee
        {
            get { return baseCancellationFee; }
            set
            {
                baseCancellationFee = value;
                SetPropertyChanged(nameof(BaseCancellationFee));
                ValidateProperty(value);
            }
        }
        public string CancellationFeeTax
        {
            get { return cancellationFeeTax; }
            set
            {
                cancellationFeeTax = value;
                SetPropertyChanged(nameof(CancellationFeeTax));
                ValidateProperty(value);
            }
        }

        public string RefundSummary
        {
            get { return refundSummary; }
            set
            {
                refundSummary = value;
                SetPropertyChanged(nameof(RefundSummary));
                ValidateProperty(value);
            }
        }

        public bool IsCancelSuccess
        {
            get { return isCancelSuccess; }
            set
            {
                isCancelSuccess = value;
                SetPropertyChanged(nameof(IsCancelSuccess));
                ValidateProperty(value);
            }
        }

        public bool IsNotCancelSuccess
        {
            get { return isNotCancelSuccess; }
            set
            {
                isNotCancelSuccess = value;
                SetPropertyChanged(nameof(IsNotCancelSuccess));
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// Wires four commands; the three async ones await their handlers, while the close handler
        /// is async void and runs fire-and-forget.
        /// </summary>
        public CancelAndRefundFareRulesViewModel()
        {            
            IApiCancelAndRefundService apiService = new ApiCancelAndRefundService();
            cancelAndRefundService = new CancelAndRefundService(apiService);
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());           
            FareRulesCommand = new Command(async () => await FareRulesBtn_Clicked());
            BackCommand = new Command(async () => await BackBtn_Clicked());
            NextCommand = new Command(async () => await NextBtn_Clicked());
            // Both outcome flags are set true here and stay that way until
            // CancelAndRefundCancellation receives a reply.
            IsCancelSuccess = true;
            IsNotCancelSuccess = true;
        }

        public System.Windows.Input.ICommand FareRulesCommand { get; set; }
        public System.Windows.Input.ICommand BackCommand { get; set; }
        public System.Windows.Input.ICommand NextCommand { get; set; }
        public System.Windows.Input.ICommand OnCloseButtonClickedCommand { get; set; }

        /// <Summary>
        /// 13
        /// Sends the cancellation request
        /// </Summary>
        internal async Task<bool> CancelAndRefundCancellation()
        {   
            // Returns false when offline or when an exception is thrown, leaving both flags
            // unchanged; returns true whenever a reply arrives, whatever its status.
            try
            {
                //For Network State Changed
                if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Shows the network message before returning false, so the caller need not
                    // report it again.
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return false;
                }

                // The cancellation call sends no request body (null), only the priority and a
                // fixed authorization header string.
                var response = await cancelAndRefundService.CancellationAsync(Fusillade.Priority.UserInitiated, null, "Bearer OAUTH-TOKEN");

                // Any status text other than exactly "Success" counts as a failed cancellation.
                if (response.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.Success))
                {
                    IsNotCancelSuccess = true; IsCancelSuccess = false;
                    // Returns true although the cancellation failed; the failure is visible only
                    // through the flags set on the line above.
                    return true;
                }

                    //Success
                    IsCancelSuccess = true;
                    // Reached only for a Success status, after which the method returns true.
                    IsNotCancelSuccess = false;                
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller sees false and the flags keep their
                // earlier values.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                return false;
            }
            return true;
        }

        /// <Summary>
        /// Fare Rules button
        /// </Summary>
        private async Task FareRulesBtn_Clicked()
        {
            try
            {
                // A tap while the view model reports busy is ignored, so repeated taps during a
                // push don't stack pages.
                if (IsBusy)
                    return;
                // The using statement disposes the Busy scope even if the push throws.
                using (new BaseViewModel.Busy(this))
                {
                    // A new page instance is created on every tap and pushed onto the navigation
                    // stack.
                    var cancelAndRefundFareRulesPage = new CancelAndRefundFareRulesPage();
                    await PageService.GetPageServiceInstance.OnPushAsync(cancelAndRefundFareRulesPage);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <Summary>
        /// Back button
        /// </Summary>
        private async Task BackBtn_Clicked()
        {
            try
            {
                if (IsBusy)
                    return;
                using (new BaseViewModel.Busy(this))
                {
                    // Pops the top page, returning to the previous step.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <Summary>
        /// Next button
        /// </Summary>
        private async Task NextBtn_Clicked()
        {
            try
            {
                if (IsBusy)
                    return;
                using (new BaseViewModel.Busy(this))
                {
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <Summary>
        /// CloseButton_Clicked
        /// </Summary>
        private async void CloseButton_Clicked()
        {
            // Same confirm-then-pop-to-root behavior as the confirmation step; choosing No keeps
            // the user on this page.
            bool alertConfirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
            if (!alertConfirmed) return;
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
