/*
 * Shows the web view whose link comes from the URL passed in, set on a GlobalCallCenterViewModel
 * that acts as the binding context. Layout flows right to left only for the Language.bn setting.
 * Leaving the page points the web view at "about:page".
 */
using System;
using DallaVex.ViewModels;
using DallaVex.Shared;

namespace DallaVex.UI.Page
{
    public partial class GlobalCallCenterPage : Xamarin.Forms.ContentPage
    {
        public GlobalCallCenterPage(string url)
        {
            try
            {
                InitializeComponent();
                var completeData = new GlobalCallCenterViewModel();
                BindingContext = completeData;
                completeData.GlobalCallCenterLink = url;
                // The width is copied once from the main page, so it is not updated if that page
                // later resizes.
                CallCenterWebView.WidthRequest = Xamarin.Forms.Application.Current.MainPage.Width;
                // Settings.Current is null-checked, so a missing settings object gives
                // left-to-right layout.
                if ( DallaVex.Shared.Settings.Current?.Language == Enum.GetName(typeof(Language), Language.bn))
                {
                    this.FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                }
            }
            catch (Exception ex)
            {
                // Any constructor failure, including a null MainPage, is logged and not rethrown.
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // The source is replaced before the base call, so the loaded page is dropped every
            // time the view disappears.
            CallCenterWebView.Source = "about:page";
            base.OnDisappearing();
        }
    }
}
