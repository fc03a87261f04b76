using System;
using System.Linq;
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckIn
{
    public partial class CheckInThirdPartyAuthorizationWebViewPage : ContentPage
    {
        /// <summary>
        /// Cast again on every access; it is null unless BindingContext is a
        /// CheckInThirdPartyAuthorizationViewModel, which the constructor assigns.
        /// </summary>
        public CheckInThirdPartyAuthorizationViewModel ViewModel => BindingContext as CheckInThirdPartyAuthorizationViewModel;
        /// <summary>
        /// Read by the navigated handler for transactionId; stays null when the constructor got
        /// null details.
        /// </summary>
        public RemotePaymentDetails RemotePaymentDetails { get; set; }
        public CheckInThirdPartyAuthorizationWebViewPage(RemotePaymentDetails remotePaymentDetails)
        {
            try
            {
                InitializeComponent();
                var payment = JsonConvert.SerializeObject(remotePaymentDetails);
                // Only the ETIOPIA language setting switches the page to right-to-left; every
                // other value, including a null Settings.Current, gives left-to-right.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.ETIOPIA))
                {
                    FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection=FlowDirection.LeftToRight;
                }
                // Must be assigned before the busy flags below are set, because ViewModel reads it
                // from BindingContext.
                BindingContext = new CheckInThirdPartyAuthorizationViewModel();
                if (remotePaymentDetails != null)
                {
                    // The two busy flags are always set as an opposite pair; the navigated handler
                    // clears them once a page has loaded.
                    ViewModel.IsBusy = true;
                    ViewModel.IsNotBusy = false;
                    HtmlWebViewSource htmlSource = new HtmlWebViewSource();
                    // Only the first redirection entry's HTML is shown. An empty list makes
                    // FirstOrDefault return null, and the resulting exception is caught and
                    // logged, which also skips wiring the close label below.
                    string html = remotePaymentDetails.redirection.FirstOrDefault().html;
                    htmlSource.Html = html;
                    PaymentRendererWebView.Source = htmlSource;
                    RemotePaymentDetails = remotePaymentDetails;
                }
                var CloseLabelTapGestureRecognizer = new TapGestureRecognizer();
                // Tapping the close label only hides the instruction panel; it does not leave the
                // page.
                CloseLabelTapGestureRecognizer.Tapped += (object source, EventArgs eventArgs) => { CloseInstructionStackLayout.IsVisible = false; };
                CloseLabel.GestureRecognizers.Add(CloseLabelTapGestureRecognizer);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Leaves the payment flow only after the user confirms, and then pops all the way to the
        /// root page.
        /// </summary>
        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            bool isClose = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThis, null, Shared.Resources.Yes, Shared.Resources.No);
            if (!isClose)
            {
                return;
            }
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        public async void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // On platforms other than iOS, every navigation start shows the busy state again; on
            // iOS the flags are left as they were.
            if (Device.RuntimePlatform != "iOS")
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
            // The null-conditional makes this a nullable bool, so a null URL is not equal to true
            // and is ignored.
            var isSwishUrl = e.Url?.Contains("swish://");
            if (isSwishUrl == true)
            {
                // Cancels the web view's own navigation only if the device opened the swish link;
                // otherwise the web view goes on to load it.
                var isOpen = await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(e.Url);
                if (isOpen)
                {
                    e.Cancel = true;
                }
            }
        }

        public async void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                // Cleared on every finished load, so a URL that matches nothing below still ends
                // the busy state.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;

                // Only absolute URLs that contain the microservice address count as payment
                // results; for these the close warning is turned off.
                if (e.Url!=null && Uri.IsWellFormedUriString(e.Url, UriKind.Absolute) && e.Url.Contains(Keys.MicroServiceUrl))
                {
                    ViewModel.IsBusy = false;
                    ViewModel.IsNotBusy = true;
                    ViewModel.IsCloseWarningRequired = false;
                    // Outcome words are matched case-insensitively anywhere in the URL: for
                    // example, a URL ending in /Payment/Approved matches "approved", while a URL
                    // with none of the six words goes no further.
                    if (e.Url.ToLower().Contains("approved") || e.Url.ToLower().Contains("declined") || e.Url.ToLower().Contains("error") || e.Url.ToLower().Contains("cancel") || e.Url.ToLower().Contains("pending") || e.Url.ToLower().Contains("default"))
                    {
                        if (e.Url.ToLower().Contains("declined") || e.Url.ToLower().Contains("error") || e.Url.ToLower().Contains("cancel") || e.Url.ToLower().Contains("pending") || e.Url.ToLower().Contains("default"))
                        {
                            ViewModel.IsBusy = false;
                            ViewModel.IsNotBusy = true;
                        }

                        // The six values are read by element id from the loaded page, one script
                        // call at a time, in this order.
                        var SupplierId = await ViewModel.EvaluateJavascript("document.getElementById('SupplierID').value;");
                        var ResultCode = await ViewModel.EvaluateJavascript("document.getElementById('ResultCode').value;");
                        var ResponseCode = await ViewModel.EvaluateJavascript("document.getElementById('ResponseCode').value;");
                        var PaymentRef = await ViewModel.EvaluateJavascript("document.getElementById('PaymentRef').value;");
                        var MerchantId = await ViewModel.EvaluateJavascript("document.getElementById('MerchantID').value;");
                        var Mac = await ViewModel.EvaluateJavascript("document.getElementById('Mac').value;");

                        // If any field is missing and the URL says approved, the user is told the
                        // payment is processing and the method returns without the second purchase
                        // call. A missing field with any other outcome still goes on.
                        if (string.IsNullOrEmpty(SupplierId) || string.IsNullOrEmpty(ResultCode) || string.IsNullOrEmpty(ResponseCode) || string.IsNullOrEmpty(PaymentRef) || string.IsNullOrEmpty(MerchantId) || string.IsNullOrEmpty(Mac))
                        {
                            if (e.Url.ToLower().Contains("approved"))
                            {
                                await DisplayAlert("Your payment is processing.", "Your ticket will be sent to your email upon successful process.", Shared.Resources.Ok, Shared.Resources.Cancel);
                                return;
                            }
                        }

                        // Removes double-quote characters from each returned value; null values
                        // stay null.
                        MerchantId = MerchantId?.Replace("\"", string.Empty);
                        SupplierId = SupplierId?.Replace("\"", string.Empty);
                        PaymentRef = PaymentRef?.Replace("\"", string.Empty);
                        Mac = Mac?.Replace("\"", string.Empty);
                        ResponseCode = ResponseCode?.Replace("\"", string.Empty);
                        ResultCode = ResultCode?.Replace("\"", string.Empty);

                        using (var hud = new HUD())
                        {

                            // Runs under a HUD that is disposed when the call completes or throws;
                            // a throw is then caught and logged below.
                            await ViewModel.PostSecondPurchaseCall(RemotePaymentDetails.transactionId);
                        }
                    }
                }
            }          
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
