/*
 * Runs a third-party payment authorization step inside a web view and turns the page it lands on
 * into the app's next purchase action. The constructor loads either a redirect URL or a ready-made
 * HTML form and stores flags on the view model. While navigating, webOnNavigating checks URLs
 * against a fetched scheme list to hand wallet links to an external app or to the browser. When
 * the web view returns to the app's own service, webOnEndNavigating reads six result fields from
 * the page, attaches them to the purchase request and posts it, or saves the reservation on an
 * accept URL.
 */
using System;
using Newtonsoft.Json;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms.Internals;

namespace DallaVex.Booking
{
    public partial class ThirdPartyAuthorizationWebViewPage : ContentPage
    {
        /// <summary>
        /// Null until the constructor assigns BindingContext, since this is only a cast of it.
        /// </summary>
        public ThirdPartyAuthorizationViewModel ViewModel => BindingContext as ThirdPartyAuthorizationViewModel;
        public PurchaseRequest purchaseRequest { get; set; }

        /// <summary>
        /// Compared against one wallet name in webOnNavigating to decide whether a browser-enabled
        /// scheme is offered in the external browser; the constructor overwrites it, possibly with
        /// null.
        /// </summary>
        string PaymentName = "";

        // The most recently fetched scheme list, so navigations can be checked before any await.
        System.Collections.Generic.List<SchemeLists> lastSchemeList;

        public ThirdPartyAuthorizationWebViewPage(RedirectInfo redirectInfo, PurchaseRequest _purchaseRequest, bool isFromMyReservation, string PaymentType = null, PurchaseResponse purchaseResponse = null, bool isDrareviaPay = false, string paymentName = null)
        {
			InitializeComponent();
            var paymentrequest = JsonConvert.SerializeObject(redirectInfo);
            var purchaserequest = JsonConvert.SerializeObject(_purchaseRequest);
            PaymentName = paymentName;
            if (Settings.Current?.Language == Language.AM.ToString())
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            // Must precede the ViewModel assignments below, which would otherwise dereference
            // null.
            BindingContext = new ThirdPartyAuthorizationViewModel();
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.PaymentType = PaymentType;
            purchaseRequest = _purchaseRequest;
            ViewModel.purchaseResponse = purchaseResponse;
            ViewModel.IsFromDrareviaPay = isDrareviaPay;
            // A null redirectInfo leaves the web view empty and the page not busy.
            if (redirectInfo != null)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                // A redirect URL wins; without one, payerAuthenticationRequestForm is loaded as
                // the page's HTML.
                if (redirectInfo.redirectUrl != null)
                {
                    PaymentRendererWebView.Source = redirectInfo.redirectUrl;
                }
                else
                {
                    var htmlSource = new HtmlWebViewSource();
                    var url = redirectInfo.payerAuthenticationRequestForm;
                    htmlSource.Html = url;
                    PaymentRendererWebView.Source = htmlSource;
                }
            }

            // Tapping CloseLabel only hides the instruction panel; it does not leave the page.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) => {
                CloseInstructionStackLayout.IsVisible = false;
            };
            CloseLabel.GestureRecognizers.Add(tapGestureRecognizer);
        }

        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            if (!await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToCancelThis, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No))
            {
                return;
            }
            await PageService.GetPageServiceInstance.OnPopToRoot();        
        }

        public async void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
            // With no earlier fetch, lastSchemeList is null, the null-conditional Any yields null
            // and the comparison with true is false, so the first navigation is not cancelled
            // here.
            if (lastSchemeList?.Any(item => e.Url != null && e.Url.Contains(item.scheme) && item.BrowserEnabled == false) == true)
                e.Cancel = true;
            var schemeListRequest = await UrlScheme.Getinstanace?.GetSchemeList();

            if (schemeListRequest != null)
            {
                if (schemeListRequest != null)
                {
                    if (schemeListRequest.schemeList?.Count > 0)
                    {
                        // Only a non-empty list replaces the cached one, so an empty or failed
                        // fetch keeps the previous list for the next navigation.
                        lastSchemeList = schemeListRequest.schemeList;
                        // A URL containing a browser-enabled scheme is diverted only for the one
                        // named payment; other payments fall to the next check, which matches only
                        // schemes with BrowserEnabled false.
                        if (schemeListRequest.schemeList.Any(item => (bool)e.Url?.Contains(item.scheme) && item.BrowserEnabled == true) && PaymentName == "Kakaopay")
                        {
                            // The PNR of the selected flight replaces {0} in the prompt; answering
                            // No returns and leaves the navigation as it stands.
                            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", DallaVex.Shared.Resources.ContinuePaymentOnBrowser.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR), DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No))
                            {
                                return;
                            }
                            else
                            {
                                // On Yes the URL opens outside the app, then the stack is popped
                                // to root and the reservation list pushed, in that order, so the
                                // list sits directly above the root.
                                Device.OpenUri(new Uri(e.Url));
                                var myReservationPage = new MyReservationListPage();
                                await PageService.GetPageServiceInstance.OnPopToRoot();
                                await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);

                            }
                        }
                        else if (schemeListRequest.schemeList.Any(item => (bool)e.Url?.Contains(item.scheme) && item.BrowserEnabled == false))
                        {
                            schemeListRequest.schemeList.Where(item => (bool)e.Url?.Contains(item.scheme)).ToList();
                            // Navigation to a listed wallet scheme is cancelled before the scheme
                            // list is awaited, using the list from an earlier fetch.
                            bool isOpened = await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(e.Url);
                            // Only a reported open cancels the navigation; otherwise the web view
                            // keeps loading the wallet URL.
                            if (isOpened)
                                e.Cancel = true;
                        }
                    }
                }
            }
        }

        public async void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            // Busy is cleared on every finished load, including third-party pages that never reach
            // the checks below.
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;
            if (e.Url != null && Uri.IsWellFormedUriString(e.Url, UriKind.Absolute))
            {
                // Only URLs on the microservice or the current production host count as results;
                // any other page just clears busy.
                if (e.Url.Contains(Keys.MicroServiceUrl) ||
                e.Url.Contains(Keys.CurrentProdUrl)
                )
                {
                    ViewModel.IsBusy = false;
                    ViewModel.IsNotBusy = true;
                    // Back on the app's own host, the close warning flag is turned off.
                    ViewModel.IsCloseWarningRequired = false;
                    // Case-insensitive substring checks: a URL containing any of these six words
                    // is a payment result, while one matching none but containing accept takes the
                    // SaveReservation branch. Matching anywhere in the URL means a path segment
                    // such as default also counts as a result.
                    if (e.Url.ToLower().Contains("approved") || e.Url.ToLower().Contains("declined") || e.Url.ToLower().Contains("error") || e.Url.ToLower().Contains("cancel") || e.Url.ToLower().Contains("pending") || e.Url.ToLower().Contains("default"))
                    {
                        if (e.Url.ToLower().Contains("declined") || e.Url.ToLower().Contains("error") || e.Url.ToLower().Contains("cancel") || e.Url.ToLower().Contains("pending") || e.Url.ToLower().Contains("default"))
                        {
                            ViewModel.IsBusy = false;
                            ViewModel.IsNotBusy = true;
                        }

                        // Six hidden fields are read one after another, each as a separate awaited
                        // script call.
                        var SupplierID = await ViewModel.EvaluateJavascript("document.getElementById('SupplierID').value;");
                        var ResultCode = await ViewModel.EvaluateJavascript("document.getElementById('ResultCode').value;");
                        var ResponseCode = await ViewModel.EvaluateJavascript("document.getElementById('ResponseCode').value;");
                        var PaymentRef = await ViewModel.EvaluateJavascript("document.getElementById('PaymentRef').value;");
                        var MerchantID = await ViewModel.EvaluateJavascript("document.getElementById('MerchantID').value;");
                        var Mac = await ViewModel.EvaluateJavascript("document.getElementById('Mac').value;");
                        // If any field is empty on an approved URL, the user is told the payment
                        // is processing and nothing is posted; on the other result URLs, empty or
                        // null fields are posted as they are.
                        if (string.IsNullOrEmpty(SupplierID) || string.IsNullOrEmpty(ResultCode) || string.IsNullOrEmpty(ResponseCode) || string.IsNullOrEmpty(PaymentRef) || string.IsNullOrEmpty(MerchantID) || string.IsNullOrEmpty(Mac))
                        {
                            if (e.Url.ToLower().Contains("approved"))
                            {
                                await DisplayAlert("Your payment is processing.", "Your ticket will be sent to your email upon successful process.", DallaVex.Shared.Resources.Ok, DallaVex.Shared.Resources.Cancel);
                                return;
                            }
                        }
                        // A script result may arrive wrapped in double quotes, so each non-null
                        // value is stripped of them; null values stay null.
                        if (MerchantID != null)
                        {
                            MerchantID = MerchantID.Replace("\"", string.Empty);
                        }

                        if (SupplierID != null)
                        {
                            SupplierID = SupplierID.Replace("\"", string.Empty);
                        }

                        if (PaymentRef != null)
                        {
                            PaymentRef = PaymentRef.Replace("\"", string.Empty);
                        }

                        if (Mac != null)
                        {
                            Mac = Mac.Replace("\"", string.Empty);
                        }

                        if (ResponseCode != null)
                        {
                            ResponseCode = ResponseCode.Replace("\"", string.Empty);
                        }

                        if (ResultCode != null)
                        {
                            ResultCode = ResultCode.Replace("\"", string.Empty);
                        }
                        // A null request, a null payment list or an empty list skips the copy, but
                        // the request is still posted below.
                        if (purchaseRequest?.payment?.Count > 0)
                        {
                            foreach (var payment in purchaseRequest.payment)
                            {
                                // TRAVEL_BANK and AWARD payments get no third-party data; every
                                // other payment gets a new Received3rdPartyData with the same six
                                // values, replacing any it had.
                                if (payment != null && payment.type != "TRAVEL_BANK" && payment.type != "AWARD")
                                {
                                    payment.received3rdPartyData = new Received3rdPartyData
                                    {
                                        merchantId = MerchantID,
                                        supplierId = SupplierID,
                                        paymentRef = PaymentRef,
                                        mac = Mac,
                                        responseCode = ResponseCode,
                                        resultCode = ResultCode
                                    };
                                }
                            }
                        }
                        // The HUD instance is disposed when the second purchase call completes or
                        // throws.
                        using (new HUD())
                        {
                            await ViewModel.PostSecondPurchaseCall(purchaseRequest);
                        }
                    }
                    else if (e.Url.ToLower().Contains("accept"))
                    {
                        // An accept URL that matched none of the result words saves the
                        // reservation without reading page fields or posting a purchase.
                        await ViewModel.SaveReservation();
                    }
                }
            }
           
        }
    }
}
