/*
 * Code-behind that prepares the view model whenever the page appears, clears list selections at
 * once, and asks for confirmation before returning to the root page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirportServicesPaxListPage : AirportServicesPaxListPageXaml
    {
        public AirportServicesPaxListPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on each appearance, so coming back to this page prepares the view model again.
            ViewModel.PrepareViewModel();
        }

        void CollectionView_SelectionChanged(System.Object sender, SelectionChangedEventArgs e)
        {
            var collectionView = (CollectionView)sender;
            // Clearing the selection lets the same item be chosen again.
            collectionView.SelectedItem = null;
        }

        private async void CloseButton_Clicked(System.Object sender, System.EventArgs args)
        {
            var result = await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToNavigateToHomePage, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
            // Only a Yes answer returns true; No leaves the page open.
            if (result)
                await Navigation.PopToRootAsync();
        }
    }
}
