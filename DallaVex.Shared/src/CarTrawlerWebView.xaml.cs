/*
 * Hosts a web view that opens a booking page whose address depends on where in the app the page
 * was opened from. It mirrors the web view's navigation in the view model's busy flags.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class CarTrawlerWebView : CarTrawlerWebViewPageXaml
    {
        /// <summary>
        /// The parameterless constructor loads the same address as the BookingWidget touch point.
        /// </summary>
        public CarTrawlerWebView()
        {
            InitializeComponent();

            try
            {
                carTrawlerWebView.Source = new Uri("https://cars.cartrawler.com/example-partner/transfers?clientId=CLIENT_ID_BOOKING#/search");
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, nameof(CarTrawlerWebView));
            }
        }

        public CarTrawlerWebView(CarTrawlerTouchPoint trawlerTouchPoint)
        {
            InitializeComponent();

            try
            {
                // A touch point other than these three leaves the web view without a source; any
                // exception while setting it is logged under the class name.
                if(trawlerTouchPoint == CarTrawlerTouchPoint.BookingWidget)
                {
                    carTrawlerWebView.Source = new Uri("https://cars.cartrawler.com/example-partner/transfers?clientId=CLIENT_ID_BOOKING#/search");
                }
                else if (trawlerTouchPoint == CarTrawlerTouchPoint.MYB)
                {
                    carTrawlerWebView.Source = new Uri("https://cars.cartrawler.com/example-partner/transfers?clientId=CLIENT_ID_MYB#/search");
                }
                else if (trawlerTouchPoint == CarTrawlerTouchPoint.ConfirmationPage)
                {
                    carTrawlerWebView.Source = new Uri("https://cars.cartrawler.com/example-partner/transfers?clientId=CLIENT_ID_CONFIRMATION#/search");
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, nameof(CarTrawlerWebView));
            }
        }

        /// <summary>
        /// Unlike the terms page, busy is raised here on every platform when navigation starts, and
        /// it is cleared when navigation ends.
        /// </summary>
        public void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
        }

        public void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;
        }
    }

    public class CarTrawlerWebViewPageXaml : BaseContentPage<CarTrawlerWebViewViewModel>
    {
    }
}
