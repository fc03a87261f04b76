/*
 * Shows an upgrade offer's web page over a translucent black background and reports back through a
 * callback once the browser reaches a check-in address. The constructor sets the layout direction
 * from the app language, stores the callback on the view model and picks the starting URL from the
 * response. The two handlers have the WebView navigation event signatures: they raise the busy
 * state on the first navigation only and clear it after each completed one.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlusGradeWebViewPage : PlusGradeWebViewPageXaml
    {
        /// <summary>
        /// Counts navigations so that only the first Navigating event turns the busy indicator on;
        /// later navigations inside the page show no indicator.
        /// </summary>
        private int count = 0;
        public PlusGradeWebViewPage(Action<bool> plusGradeconfig,PlusGradeResponse plusGradeResponse)
        {
            try
            {
                InitializeComponent();
                // Arabic lays the page out right to left; every other language, or no settings at
                // all, gives left to right.
                if (Settings.Current?.Language == Language.Arabic.GetName())
                {
                    FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection = FlowDirection.LeftToRight;
                }

                // The callback is kept on the view model so that webview_Navigated can call it
                // later.
                ViewModel.PlusGradeConfig=plusGradeconfig;

                // Black with alpha 0.4, which is 40 percent opacity.
                BackgroundColor = new Color(0, 0, 0, 0.4);

                // Back first steps through the web view's own history and leaves the page only
                // when there is nothing to go back to.
                Shell.SetBackButtonBehavior(this, new BackButtonBehavior
                {
                    IconOverride = ImageSource.FromFile("back.png"),
                    Command = new Command(() =>
                    {
                        if (WebViewId.CanGoBack)
                        {
                            WebViewId.GoBack();
                        }
                        else
                        {
                            Shell.Current.Navigation.PopAsync(true);
                        }
                    }),
                });
                // A status of OK with an offerUrl loads the offer, and MODIFY with a modifyUrl
                // loads the modify page. Any other case falls back to offerUrl, so a MODIFY
                // response without a modifyUrl still opens the offer address.
                if (plusGradeResponse != null && plusGradeResponse.responseStatus == PlusGradeResponseStatus.OK &&
                    plusGradeResponse?.offerUrl != null)
                {
                    WebViewId.Source = new System.Uri(plusGradeResponse?.offerUrl);
                }
                else if (plusGradeResponse?.responseStatus == PlusGradeResponseStatus.MODIFY &&
                         plusGradeResponse?.modifyUrl != null)
                {
                    WebViewId.Source = new System.Uri(plusGradeResponse?.modifyUrl);
                }
                else
                {
                    WebViewId.Source = new System.Uri(plusGradeResponse?.offerUrl);
                }
            }
            catch (System.Exception ex)
            {
                // new Uri throws on a null or malformed string; such an exception ends up here and
                // is only logged, so the page is still built.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        void webview_Navigated(object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            try
            {
                // Only well-formed absolute URLs that contain the microservice base address are
                // checked against the check-in address.
                if (e.Url != null && System.Uri.IsWellFormedUriString(e.Url, System.UriKind.Absolute)
                                  && e.Url.Contains(Keys.MicroServiceUrl))
                {
                    ViewModel.IsBusy = false;
                    ViewModel.IsNotBusy = true;
                    
                    // Lower-casing makes the check-in address match whatever the letter case of
                    // the URL.
                    if (e.Url.ToLower().Contains("https://checkin.airline.example/"))
                    {
                        // Passes true to the caller; the null-conditional call skips a missing
                        // callback. It runs again on every later navigation that matches.
                        ViewModel.PlusGradeConfig?.Invoke(true);
                    }
                }
                // Busy is cleared after every completed navigation, whether or not it matched
                // above.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (System.Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            };
        }
        
        void webview_Navigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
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
            catch (System.Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public class PlusGradeWebViewPageXaml:BaseContentPage<ViewModels.PlusGradeWebViewViewModel>
    {
    }
}
