/*
 * Shows either payment instructions with the reservation code, raw HTML, or a remote URL in a web
 * view, depending on the constructor arguments. The busy flags on the view model follow the
 * navigation events. The page can also copy the reservation code, open a USSD bank payment page,
 * and close after the user confirms. The two-argument constructor opens a plain URL with the
 * instruction and FloCash modes turned off.
 */
using DallaVex.Shared.UI.Templates;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewerPage : WebViewerPageXaml
    {
        /// <summary>
        /// When set, this callback replaces pop-to-root after the user confirms closing.
        /// </summary>
        Action pushToMyTrip;

        /// <summary>
        /// The cases are checked in order: isPaymentInstruction comes first, then htmlContent with
        /// a null url, and otherwise the url. For example, url null and htmlContent
        /// "&lt;p&gt;Hi&lt;/p&gt;" take the second branch.
        /// </summary>
        public WebViewerPage(string url, string method, object postData, string title, string htmlContent = null,
            bool isPaymentInstruction = false, string pnr = null, bool isFromFloCash = false, BankUSSDPayOption ussdPayOption = null,Action pushToMyTrip = null)
        {
           
            InitializeComponent();

            Title = title;

            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            ViewModel.IsFromFloCash = isFromFloCash;
            if(pushToMyTrip != null)
            {
                this.pushToMyTrip = pushToMyTrip;
            }
            if (ussdPayOption != null)
            {
                ViewModel.IsPayWithUSSDAllowed = true;
                ViewModel.BankUSSDPayOption = ussdPayOption;
            }

            // Instruction HTML is local, so busy is cleared right away. A null htmlContent leaves
            // an empty HtmlWebViewSource.
            if (isPaymentInstruction)
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
                ViewModel.ToolBarIcon = "home_selected";
                ViewModel.IsInstruction = isPaymentInstruction;
                ViewModel.pnr = pnr;
                ViewModel.InstructionTitle = $"{DallaVex.Shared.Resources.YourReservationCodeIs} {pnr}";
                var paymentInstructionsHtmlSource = new HtmlWebViewSource();
                if (htmlContent != null)
                {
                    // The test is a plain substring check. "<p>Hi</p>" becomes
                    // "<html><body><p>Hi</p></body></html>", while any content that contains
                    // "html" anywhere is used as it is.
                    if (!htmlContent.Contains("html"))
                    {
                        paymentInstructionsHtmlSource.Html = $"<html><body>{htmlContent}</body></html>";
                    }
                    else
                    {
                        paymentInstructionsHtmlSource.Html = htmlContent;
                    }

                }

                PaymentInstructionWebView.Source = paymentInstructionsHtmlSource;
            }
            else if (htmlContent != null && url == null)
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
                ViewModel.ToolBarIcon = "home_selected";
                // A failure while clearing cookies, including a missing platform implementation,
                // is only logged, and the HTML still loads.
                try
                {
                   DependencyService.Get<IClearCookies>().Clear();
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
                var htmlSource = new HtmlWebViewSource();
                if (!htmlContent.Contains("html"))
                {
                    htmlSource.Html = $"<html><body>{htmlContent}</body></html>";
                }
                else
                {
                    htmlSource.Html = htmlContent;
                }

                ContentWebView.Source = htmlSource;

            }
            else
            {
                // The string is converted implicitly to a URL web view source. Busy stays set
                // until webOnEndNavigating runs.
                ContentWebView.Source = url;
                
                if (!string.IsNullOrEmpty(pnr) && ViewModel.IsFromFloCash)
                {
                    ViewModel.InstructionTitle = $"{DallaVex.Shared.Resources.YourReservationCodeIs} {pnr}";
                }
                // The toolbar icon changes only for FloCash and otherwise keeps its current value.
                ViewModel.ToolBarIcon = ViewModel.IsFromFloCash? "home_selected": ViewModel.ToolBarIcon;
            }

            // Tapping CloseLabel only hides the instruction layout and leaves the page open.
            var closeTapGesture = new TapGestureRecognizer();
            closeTapGesture.Tapped += (source, eventArgs) =>
            {
                CloseInstructionStackLayout.IsVisible = false;


            };
            CloseLabel.GestureRecognizers.Add(closeTapGesture);

        }

        

        /// <summary>
        /// Runs on the main thread. The toast appears only if the clipboard reports text after the
        /// code has been set.
        /// </summary>
        void BtnCopyClickAsync(object sender, EventArgs e)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {

               await Clipboard.SetTextAsync(ViewModel.pnr);

                if (Clipboard.HasText)
                {
                    var clipBoardResult = await Clipboard.GetTextAsync();

                    DallaVex.Shared.Resources.PNRIsCopied.ToToast(ToastNotificationType.Info);
                }

               
            });
        }
        public void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // On iOS the flags are not raised here, so only the values set in the constructor
            // apply there.
            if (Device.RuntimePlatform != Device.iOS)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
        }

        /// <summary>
        /// Clears busy after every completed navigation on every platform.
        /// </summary>
        public void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;
        }
        /// <summary>
        /// Answering No leaves the page open. Yes calls pushToMyTrip when one was given, and
        /// otherwise pops to the root page.
        /// </summary>
        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var popBack = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.AreYouSure, DallaVex.Shared.Resources.AreYouSureYourBookingProcessIsFinshed, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
            if (!popBack)
                return;
            else if (popBack && pushToMyTrip != null)
            {
                pushToMyTrip();
            }
            else
                await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        /// <summary>
        /// Opens the bank USSD page with the option that was stored when the constructor received
        /// one.
        /// </summary>
        public async void OnPayWithUSSDCommand(object sender, EventArgs e)
        {
            var bankPage = new BankUSSDPaymentPage(ViewModel.BankUSSDPayOption)
            {
                BarBackgroundColor = Color.White
            };
            await PageService.GetPageServiceInstance.OnPushAsync(bankPage);
        }

        /// <summary>
        /// Removes the first toolbar item, if there is one, so that this simpler view shows one
        /// item fewer. Any failure while building the page is logged and not thrown.
        /// </summary>
        public WebViewerPage(string url, string title)
        {
            try
            {
                InitializeComponent();
                Title = title;
                ViewModel.IsFromFloCash = false;
                ViewModel.IsInstruction = false;
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                ContentWebView.Source = url;

                if (ToolbarItems != null && ToolbarItems.Count > 0)
                {
                    ToolbarItems.RemoveAt(0);
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
