/*
 * Web view page for a seat-block offer. It picks the URL to load from a SeatBlocksResponse and
 * reports back through a callback. The constructor stores the Action<bool> on the view model, sets
 * the text direction and a translucent background, and loads a URL only when redirectInfo is
 * non-null. The navigation handlers toggle the busy flags. When a page under Keys.MicroServiceUrl
 * that also contains the check-in address finishes loading, the callback is invoked with true.
 */
using System;
using Xamarin.Forms.Xaml;
namespace DallaVex.Shared
{
    public partial class SeatBlockWebViewPage : SeatBlockWebViewPageXaml
    {

        public SeatBlockWebViewPage(Action<bool> seatBlockconfig, SeatBlocksResponse redirectInfo)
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
            this.BackgroundColor = new Xamarin.Forms.Color(0, 0, 0, 0.4);
            // Stored on the view model so the end-of-navigation handler can reach it later.
            ViewModel.SeatBlockConfig = seatBlockconfig;
            if (redirectInfo != null)
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                // URL choice works in order. Status OK with an offer URL loads offerUrl. Status
                // MODIFY with a modify URL loads modifyUrl. Any other case falls back to offerUrl
                // if it is present. For example, MODIFY with modifyUrl null but offerUrl set
                // reaches the last branch and loads the offer page. With no usable URL, the source
                // stays unset.
                if (redirectInfo != null && redirectInfo.responseStatus == PlusGradeResponseStatus.OK && redirectInfo?.offerUrl != null)
                {
                    seatBlockWebView.Source = new Uri(redirectInfo?.offerUrl);
                }
                else if (redirectInfo?.responseStatus == PlusGradeResponseStatus.MODIFY && redirectInfo?.modifyUrl != null)
                {
                    seatBlockWebView.Source = new Uri(redirectInfo?.modifyUrl);
                }
                else if (redirectInfo?.offerUrl != null)
                {
                    seatBlockWebView.Source = new Uri(redirectInfo?.offerUrl);
                }
            }
        }

        public void webOnNavigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            // On iOS, navigations do not raise busy; on every other platform each navigation does.
            if (Xamarin.Forms.Device.RuntimePlatform != "iOS")
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
        }

        public void webOnEndNavigating(object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;

            // The URL must be non-null, absolute and contain the microservice base before the
            // check-in test runs. Relative or malformed URLs are ignored.
            if (e.Url != null && Uri.IsWellFormedUriString(e.Url, UriKind.Absolute) && e.Url.Contains(Keys.MicroServiceUrl))
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
                // The lower-cased URL is compared, so differences in letter case still match. The
                // callback receives true each time such a page finishes loading.
                if (e.Url.ToLower().Contains("https://checkin.airline.example/"))
                {
                    ViewModel.SeatBlockConfig?.Invoke(true);
                }
            }

        }
    }
}
