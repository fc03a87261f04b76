/*
 * Shows a contact web page inside a WebView on a half-transparent black backdrop, with layout
 * direction following the saved language. The Shell back button first steps back through the
 * WebView's own history and pops the page only once there is nothing left to go back to. Busy
 * flags on the view model are raised while the page loads and cleared when the WebView reports it
 * has navigated.
 */
using System;
using Xamarin.Forms;

#pragma warning restore 1591

namespace DallaVex.Shared
{
    public partial class ContactUsWebViewPage : ContactUsWebViewPageXaml
    {
        /// <summary>
        /// Counts Navigating events; only the first one sets the busy flags, so later navigations
        /// inside the page do not show the busy state again.
        /// </summary>
        int count;
        public ContactUsWebViewPage()
        {
            try
            {
                InitializeComponent();

                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    this.FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                }

                // Zero red, green and blue with alpha 0.4 gives black at 40% opacity.
                this.BackgroundColor = new Color(0, 0, 0, 0.4);

                Shell.SetBackButtonBehavior(this, new BackButtonBehavior
                {
                    IconOverride = ImageSource.FromFile("back.png"),
                    Command = new Command(() =>
                    {
                        if (WebViewIds.CanGoBack)
                        {
                            WebViewIds.GoBack();
                        }
                        else
                        {
                            Shell.Current.Navigation.PopAsync();
                        }
                    }
                    )
                });

                // Busy is set before the source is assigned so the loading state shows from the
                // start, and IsNotBusy is kept as the inverse by hand.
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                WebViewIds.Source = "https://www.airline.example/services/help-and-contact/worldwide-contacts";
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }


        void webview_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                if (count == 0)
                {
                    count++;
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

    public class ContactUsWebViewPageXaml : BaseContentPage<ContactUsWebViewViewModel>
    {
    }
}
