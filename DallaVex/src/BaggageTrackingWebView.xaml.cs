using DallaVex.Shared;
using System;
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// The airline's baggage tracing page in a web view, busy until the page has loaded.
    /// </summary>
    public partial class BaggageTrackingWebView : BaggageTrackingWebViewXaml
    {
        public BaggageTrackingWebView()
        {
            InitializeComponent();
            try
            {
                baggageTrackingWebView.Source = new Uri("https://www.airline.example/aa/information/baggage-information/baggage-tracing");
            }
            catch (Exception ex1)
            {
                Utility.ErrorLog(ex1, GetType().FullName);
            }
        }

        void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;
        }
    }
}
