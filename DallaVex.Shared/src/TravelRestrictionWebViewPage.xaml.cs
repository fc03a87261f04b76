/*
 * Page that shows a travel-restriction web page in a WebView and falls back to a fixed address
 * when no URL is given. It shows the busy indicator only while the first navigation loads.
 */
namespace DallaVex.Shared
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TravelRestrictionWebViewPage : TravelRestrictionWebViewXaml
    {
        #region Private Fields

        /// <summary>
        /// Counts navigations that have started; only the first one turns the busy indicator on.
        /// </summary>
        private int count = 0;

        #endregion

        #region Constructor

        public TravelRestrictionWebViewPage(string redirectUrl)
        {
            this.InitializeComponent();
            try
            {
                // Arabic gets a right-to-left layout; every other language gets left-to-right.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    this.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = FlowDirection.LeftToRight;
                }

                // An invalid URL makes the Uri constructor throw; the exception is logged and the
                // page is left with no source.
                this.WebViewId.Source = new Uri(redirectUrl != null ? redirectUrl : "https://www.gov.uk/guidance/travel-advice-novel-coronavirus#xd_co_f=MmM0MThhZDZmYTczMWZmNDhhYjE2MDA0MTA2MzkyODI=~");
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Runs after each navigation ends and always clears the busy state, so redirects do not
        /// leave the indicator spinning.
        /// </summary>
        private void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                this.ViewModel.IsBusy = false;
                this.ViewModel.IsNotBusy = true;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Only the first navigation sets busy, so later link taps and redirects load without the
        /// indicator.
        /// </summary>
        private void webview_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                if (this.count == 0)
                {
                    this.count++;
                    this.ViewModel.IsBusy = true;
                    this.ViewModel.IsNotBusy = false;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        #endregion
    }
}
