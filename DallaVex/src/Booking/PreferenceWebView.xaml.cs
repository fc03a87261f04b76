/*
 * Hosts a web page in a Shell page and shows a busy state only while the first page loads. The
 * constructor sets the layout direction from the saved language and replaces the back button so it
 * steps back through web history before leaving the page. It then sets the source, and the
 * navigation handlers toggle the view model's busy flags. Exceptions are logged, not rethrown.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreferenceWebView : PreferenceWebViewXaml
    {
        /// <summary>
        /// Only the first Navigating event sets busy, because this becomes 1 then and is never
        /// reset.
        /// </summary>
        int count;
        public PreferenceWebView()
        {
            InitializeComponent();
            try
            {
                // A null Settings.Current gives null here, so the page falls back to
                // left-to-right.
                if (DallaVex.Shared.Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    this.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = FlowDirection.LeftToRight;
                }
                BackgroundColor = new Color(0, 0, 0, 0.4);
                Shell.SetBackButtonBehavior(this, new BackButtonBehavior
                {
                    IconOverride = ImageSource.FromFile("back.png"),
                    Command = new Command(() =>
                    {
                        // When there is no web history left, the back command pops this page
                        // instead.
                        if (WebViewId.CanGoBack)
                        {
                            WebViewId.GoBack();
                        }
                        else
                        {
                            Shell.Current.Navigation.PopAsync();
                        }
                    })
                });
                WebViewId.Source = new Uri("https://www.airline.example/privacy-policy");
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName);
            }
        }

        void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                // Runs after every navigation, so busy is cleared whether or not Navigating set
                // it.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName);
            }
        }

        void webview_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                if (count == 0)
                {
                    count += 1;
                    ViewModel.IsBusy = true;
                    ViewModel.IsNotBusy = false;
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName);
            }

        }
    }
}
