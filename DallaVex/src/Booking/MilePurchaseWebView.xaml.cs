using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    /// <summary>
    /// Missing from the sources: shows the buy, gift or transfer miles web page the eligibility
    /// answer names; busy until the page has loaded.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MilePurchaseWebView : MilePurchaseWebViewXaml
    {
        public MilePurchaseWebView(string url)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(url))
            {
                MilePurchaseWebViewId.Source = url;
            }
        }

        void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName);
            }
        }
    }

    public class MilePurchaseWebViewXaml : BaseContentPage<MilePurchaseWebViewViewModel>
    {
    }
}
