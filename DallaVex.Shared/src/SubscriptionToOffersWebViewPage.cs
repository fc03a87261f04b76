/*
 * Web view page that opens a subscription page, either at a caller-given address or at a fixed
 * default, and uses the view model's busy flags while loading. The constructor sets the text
 * direction from the stored language and raises busy before setting the source. Navigating raises
 * busy only on its first call, while Navigated clears it after every load.
 */
using System;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class SubscriptionToOffersWebViewPage : SubscriptionToOffersWebViewPageXaml
    {
        /// <summary>
        /// Number of Navigating events that have raised busy; it never goes above 1.
        /// </summary>
        private int count = 0;
        public SubscriptionToOffersWebViewPage(string redirectURI = null)
        {
            try
            {
                InitializeComponent();
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                }
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                
                // Only a null redirectURI selects the default subscription address. Any other
                // value is loaded as given.
                WebViewId.Source = redirectURI != null ? redirectURI : "https://www.airline.example/aa/services/help-and-contact/subscription";
            }
            catch (Exception ex)
            {
                // Errors are logged under this type's full name and swallowed, leaving the page
                // open.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
        void webview_Navigated(object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            try
            {
                // Runs after each completed load, so busy is also cleared for navigations that
                // never raised it.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        void webview_Navigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            try
            {
                // count moves from 0 to 1 on the first navigation. Later navigations inside the
                // page show no busy indicator.
                if (count == 0)
                {
                    count = count + 1;
                    ViewModel.IsBusy = true;
                    ViewModel.IsNotBusy = false;
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
