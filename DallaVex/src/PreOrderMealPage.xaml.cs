/*
 * Resets the shared pre-order meal state whenever the page is shown, and asks the user to confirm
 * before leaving the booking flow for the root page.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class PreOrderMealPage : PreOrderMealPageXaml
    {
        public PreOrderMealPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // New empty objects replace the shared response and saved request every time the
                // page appears, including when returning to it, so earlier selections are dropped.
                PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = new MealResponse();
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave = new PreOrderRequest();
            }
            catch (Exception ex)
            {
                // Failures are logged under this page's type name and not rethrown.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var isPreOderCancel = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, Shared.Resources.Yes, Shared.Resources.No);
            if (isPreOderCancel)
            {
                // Pops every page above the root, not just this one.
                await Navigation.PopToRootAsync();
            }
            else
            {
                return;
            }
        }
    }
}
