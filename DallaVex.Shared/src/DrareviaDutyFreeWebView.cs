/*
 * Hosts a page that loads a fixed duty-free site in a web view and uses the view model's busy
 * flags while loading. The constructor first sets the text direction from the saved language. It
 * then installs a back button that steps through the web history before leaving the page, marks
 * the view model busy and sets the source. The Navigating handler raises busy only once per page
 * instance, tracked by count, and the Navigated handler clears it after every load.
 */
using System;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class DrareviaDutyFreeWebView : DrareviaDutyFreeWebViewXaml
    {
        /// <summary>
        /// Counts handled Navigating events. Only the value 0 matters, so busy is raised for the
        /// first navigation alone.
        /// </summary>
        private int count = 0;
        public DrareviaDutyFreeWebView()
        {
            try
            {
                InitializeComponent();
                // If Settings.Current is null the comparison is false and the page stays
                // left-to-right. Only the Arabic enum name switches to right-to-left.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                }
                // Black at 40% alpha behind the page content.
                this.BackgroundColor = new Xamarin.Forms.Color(0, 0, 0, 0.4);
                Xamarin.Forms.Shell.SetBackButtonBehavior(this, new Xamarin.Forms.BackButtonBehavior
                {
                    IconOverride = Xamarin.Forms.ImageSource.FromFile("back.png"),
                    Command = new Xamarin.Forms.Command(() =>
                    {
                        // Back first walks the web view's own history. Only when nothing is left
                        // does it pop this page off the Shell navigation stack, with animation.
                        if (WebViewID.CanGoBack)
                        {
                            WebViewID.GoBack();
                        }
                        else
                            Xamarin.Forms.Shell.Current.Navigation.PopAsync(true);
                    })
                });
                // Busy is set before Source, so the indicator is already up when the first
                // Navigating event arrives. IsNotBusy is always set to the inverse of IsBusy.
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                WebViewID.Source = "https://dutyfree.airline.example/";
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged under this type's full name and swallowed, so
                // the page still opens, possibly only partly set up.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        void webview_Navigated(object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            try
            {
                // Clears busy after every completed load, including later navigations that never
                // raised it.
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
                // On the first navigation count goes from 0 to 1 and busy is raised. After that
                // this branch is skipped, so later link clicks show no busy state.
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
