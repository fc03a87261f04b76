/*
 * Shows the free baggage allowance web page in a WebView, laid out right-to-left when the saved
 * language setting is ar, with a custom back icon. The view model's busy flags give a loading
 * state: the first navigation start sets them, and every finished navigation clears them. Errors
 * during setup and in the handlers are logged, not thrown.
 */
using DallaVex.Shared;
using System;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class BaggageAllowanceWebViewPage : BaggageAllowanceWebViewXaml
    {
        /// <summary>
        /// Navigation starts seen so far; only zero versus nonzero matters, so busy is raised once
        /// per page instance.
        /// </summary>
        int count = 0;

        public BaggageAllowanceWebViewPage()
        {
            InitializeComponent();
			
            try
            {
                // Setting Flow direction of a page depending on the language flow.. 

                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.ar))
                    FlowDirection = FlowDirection.RightToLeft;
                else
                    FlowDirection = FlowDirection.LeftToRight;


                // Black at 40% opacity, so whatever is behind the page shows through.
                this.BackgroundColor = new Color(0, 0, 0, 0.4);
                Xamarin.Forms.Shell.SetBackButtonBehavior(this, new Xamarin.Forms.BackButtonBehavior
                {
                    IconOverride = Xamarin.Forms.ImageSource.FromFile("back.png")

                });

                // Set source url for the web view page
                if (Uri.TryCreate("https://www.airline.example/aa/information/baggage-information/free-baggage-allowance", UriKind.RelativeOrAbsolute, out var uri))
                {
                    baggageAllowanceWebView.Source = uri ?? new Uri("https://www.airline.example/aa/information/baggage-information/free-baggage-allowance");
                }
            }
            catch (Exception ex1)
            {
                Utility.ErrorLog(ex1, GetType().FullName);
            }
        }
        // Action on webview navigated 
        void webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (Exception ex1)
            {
                Utility.ErrorLog(ex1, GetType().FullName);
            }
        }

        // Action on webview navigating
        void webview_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                // Later navigations, such as link taps inside the page, skip this, so the
                // indicator shows only for the first load while Navigated still clears it.
                if (count == 0)
                {
                    count++;

                    ViewModel.IsBusy = true;
                    ViewModel.IsNotBusy = false;
                }
            }
            catch (Exception ex1)
            {
                Utility.ErrorLog(ex1, GetType().FullName);
            }
        }

    }
}
