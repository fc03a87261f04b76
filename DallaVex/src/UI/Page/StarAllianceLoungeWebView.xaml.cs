using Xamarin.Forms;

namespace DallaVex.UI.Page
{
    /// <summary>
    /// The Star Alliance lounge finder in a web view (the Shell's StarAllianceLoungeWebView route).
    /// </summary>
    public partial class StarAllianceLoungeWebView : StarAllianceLoungeWebViewXaml
    {
        public StarAllianceLoungeWebView()
        {
            InitializeComponent();
        }

        void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
        }
    }
}
