/*
 * Shows a waiting label during the first web navigation and hides it when a navigation finishes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Covid19_UpdatePage : ContentPage
    {
        /// <summary>
        /// Rises from 0 to 1 only, so later navigations never show the label again.
        /// </summary>
        int count = 0;
        public Covid19_UpdatePage()
        {
            InitializeComponent();
        }

        void Covid19_Navigated(System.Object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            // Runs on every completed navigation, including the first.
            lblWating.IsVisible = false;
        }

        void Covid19_Navigating(System.Object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            if (count == 0)
            {
                count = count + 1;
                lblWating.IsVisible = true;
            }
        }
    }
}
