/*
 * Code-behind for a page listing services for one passenger: the constructor gives the passenger
 * to the view model before preparing it, list selections are cleared straight away, and closing
 * asks for confirmation before returning to the root page.
 */
#pragma warning disable IDE1006 // Naming Styles
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AvailableServicesPage : AvailableServicesPageXaml
    {
        public AvailableServicesPage(ServicePassengerList passenger)
        {
            InitializeComponent();

            ViewModel.SelectedPassenger = passenger;

            ViewModel.PrepareViewModel();
        }

        /// <summary>
        /// Clearing the selection means no item stays highlighted and the same item can be picked
        /// again.
        /// </summary>
        void CollectionView_SelectionChanged(System.Object sender, Xamarin.Forms.SelectionChangedEventArgs e)
        {
            ((CollectionView)sender).SelectedItem = null;
        }

        async void CloseButton_Clicked(System.Object sender, System.EventArgs args)
        {
            var answer = await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToNavigateToHomePage, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);

            // Declining leaves the navigation stack as it is.
            if (!answer)
            {
                return;
            }

            await Navigation.PopToRootAsync();
        }
    }
}
