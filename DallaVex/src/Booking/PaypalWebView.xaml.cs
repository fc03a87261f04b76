/*
 * Loads a payment redirect URL in a web view and waits for the browser to come back to the app's
 * own microservice. While pages load, the handlers set the view model's IsBusy and IsNotBusy
 * together as a pair. When a loaded URL on that service contains successurl or cancelurl, the page
 * reads PayerID, token and status from hidden fields, copies them into the payments of the stored
 * purchaseRequest and passes it to PostSecondPurchaseCall. ViewModel is only a cast of
 * BindingContext, so the constructor assigns BindingContext before touching any ViewModel
 * property.
 */
using System;
using Newtonsoft.Json;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class PaypalWebView : ContentPage
    {
        public PaypalWebViewViewModel ViewModel => BindingContext as PaypalWebViewViewModel;

        public PurchaseRequest purchaseRequest { get; set; }

        /// <summary>
        /// A null redirectURL leaves the web view without a source and the page not busy, so no
        /// navigation events and no second purchase call follow.
        /// </summary>
        public PaypalWebView(string redirectURL, PurchaseRequest _purchaseRequest, bool isFromMyReservation, string paymentType = null)
        {
            InitializeComponent();
            BindingContext = new PaypalWebViewViewModel();
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.PaymentType = paymentType;
            
            // Right-to-left layout only when the saved language string equals Language.AM; a null
            // Settings.Current falls to left-to-right.
            if (Settings.Current?.Language == Language.AM.ToString())
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            purchaseRequest = _purchaseRequest;

            if (redirectURL != null)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;

                PaymentRendererWebView.Source = redirectURL;
            }
        }

        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            if (!await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToCancelThis, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No))
            {
                return;
            }
            // Answering No returns above; only Yes pops the navigation stack to the root page.
            await PageService.GetPageServiceInstance.OnPopToRoot();        
        }

        public void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // On iOS the busy state is not raised here, so only the end-of-navigation handler
            // changes it on that platform.
            if (Device.RuntimePlatform != Device.iOS)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
        }

        public async void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;

            if (e.Url != null && Uri.IsWellFormedUriString(e.Url, UriKind.Absolute))
            {
                if (e.Url.Contains(Keys.MicroServiceUrl))
                {
                    // Case-insensitive substring match; a success URL and a cancel URL take the
                    // same path below.
                    if (e.Url.ToLower().Contains("successurl") || e.Url.ToLower().Contains("cancelurl"))
                    {
                        var payerId = await PaymentRendererWebView.EvaluateJavaScriptAsync ("document.getElementById('PayerID').value;");
                        var token = await PaymentRendererWebView.EvaluateJavaScriptAsync ("document.getElementById('token').value;");
                        var status = await PaymentRendererWebView.EvaluateJavaScriptAsync ("document.getElementById('status').value;");

                        if (purchaseRequest != null)
                        {
                            if (purchaseRequest.payment.Count > 0)
                            {
                                foreach (var payment in purchaseRequest.payment)
                                {
                                    if (payment != null)
                                    {
                                        // Clearing the callback URLs leaves only the returned
                                        // payer data on each payment for the second call.
                                        payment.cancelURL = null;
                                        payment.successURL = null;
                                        // A script result may arrive wrapped in double quotes, so
                                        // they are stripped: "ABC123" with its quotes becomes
                                        // ABC123, and a null result stays null.
                                        payment.payerId = payerId != null ? payerId.Replace("\"", string.Empty) : null;
                                        payment.token = token != null ? token.Replace("\"", string.Empty) : null;
                                        payment.status = status != null ? status.Replace("\"", string.Empty) : null;
                                    }
                                }
                            }
                        }
                        // Runs whenever a success or cancel URL is reached, even if
                        // purchaseRequest was null and no payment was updated.
                        await ViewModel.PostSecondPurchaseCall(purchaseRequest);
                    }
                }
            }
        }

    }
}
