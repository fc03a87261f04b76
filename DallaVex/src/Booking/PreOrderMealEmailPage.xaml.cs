/*
 * Shows the pre-order email step. The constructor passes the saved pre-order request to the view
 * model only when one is given, so a null argument leaves the view model's own value in place, and
 * it records whether the flow started from a ticket. Closing asks for confirmation before
 * returning to the navigation root.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOrderMealEmailPage : PreOrderMealEmailPageXaml
    {
        public PreOrderMealEmailPage(PreOrderRequest preOrderRequestSave, bool isFromTicket = false)
        {
            InitializeComponent();
            if (preOrderRequestSave != null)
            {
                ViewModel.PreOrderRequestSave = preOrderRequestSave;
            }
            ViewModel.IsFromTicket = isFromTicket;
        }

        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var answer = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisBooking, null,
                Shared.Resources.Yes, Shared.Resources.No);
            if (!answer) return;

            await Navigation.PopToRootAsync();
        }
    }

    public class PreOrderMealEmailPageXaml : BaseContentPage<PreOrderMealEmailViewModel>
    {

    }
}
