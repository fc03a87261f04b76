/*
 * Shows a terms-and-conditions page over a 40%-opaque black backdrop and loads the given address
 * into either the PDF view or the plain web view. The constructor sets the layout direction, picks
 * which view is visible and starts loading, while the navigation handlers toggle the view model's
 * paired busy flags.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class AncillaryTermsAndConditionsWebView : AncillaryTermsAndConditionsWebViewXaml
    {
        public AncillaryTermsAndConditionsWebView(string redirectURL, bool isPDF)
        {
            InitializeComponent();

            try
            {
                // A null Settings.Current makes the comparison false, so the page falls back to
                // left-to-right.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    this.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = FlowDirection.LeftToRight;
                }

                this.BackgroundColor = new Color(0,0,0,0.4);
                // Busy is raised before loading, and IsNotBusy is always kept as its opposite; if
                // redirectURL is null or empty nothing is loaded and both flags stay as set here.
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;

                if (!string.IsNullOrEmpty(redirectURL))
                {
                    if (isPDF)
                    {
                        pdfView.IsVisible = true;
                        ancillaryTermsAndConditionsWebView.IsVisible = false;

                        // On Android the address goes into the bindable Uri property and busy
                        // stays raised until a navigation handler clears it; on other platforms it
                        // becomes the WebView source and busy is cleared at once.
                        if (Device.RuntimePlatform == "Android")
                        {
                            pdfView.Uri = redirectURL;
                        }
                        else
                        {
                            pdfView.Source = redirectURL;
                            ViewModel.IsBusy = false;
                            ViewModel.IsNotBusy = true;
                        }
                    }
                    else
                    {
                        pdfView.IsVisible = false;
                        ancillaryTermsAndConditionsWebView.IsVisible = true;
                        // new Uri throws for a relative or malformed address; the catch below logs
                        // it and leaves the web view without a source.
                        ancillaryTermsAndConditionsWebView.Source = new Uri(redirectURL);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        public void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Starting a navigation does not raise busy on iOS, so there busy is raised only by
            // the constructor.
            if(Device.RuntimePlatform != "iOS")
            {
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
            }
        }
        public void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            ViewModel.IsBusy = false;
            ViewModel.IsNotBusy = true;
        }
    }

    public class AncillaryTermsAndConditionsWebViewXaml : BaseContentPage<AncillaryTermsAndConditionsViewModel>
    {
    }

    public class PDFView : WebView
    {
        /// <summary>
        /// Gets or sets the Url
        /// </summary>
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        /// <summary>
        /// BindableProperty for the Url
        /// </summary>
        public static readonly BindableProperty UriProperty = BindableProperty.Create("Uri", typeof(string), typeof(PDFView), null, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets whether the Url is Pdf
        /// </summary>
        public bool IsPDF
        {
            get { return (bool)GetValue(IsPDFProperty); }
            set { SetValue(IsPDFProperty, value); }
        }

        /// <summary>
        /// BindableProperty for the IsPDF
        /// </summary>
        public static readonly BindableProperty IsPDFProperty = BindableProperty.Create("IsPDF", typeof(bool), typeof(PDFView), false, BindingMode.TwoWay);
    }
}
