/*
 * Hosts the list of passengers who can pre-order a meal. The constructor passes the booking
 * reference, the ticket flag and the menu response to the view model, then starts the view model's
 * preparation in the background. Each time the page reappears, the view model is refreshed if the
 * shared save request holds passenger entries. Closing asks for confirmation before returning to
 * the navigation root.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DallaVex.Booking.PreOrderMealGlobalVariables;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOrderEligiblePaxPage : PreOrderEligiblePaxPageXaml
    {
        public PreOrderEligiblePaxPage(MealResponse preOrderMealMenuResponse, string pNR, bool isFromTicket = false)
        {
            InitializeComponent();
            ViewModel.PNR = pNR;
            ViewModel.IsFromTicket = isFromTicket;
            ViewModel.PreOrderMealMenuResponse = preOrderMealMenuResponse;
            // Runs on a thread-pool task without awaiting, so the constructor returns before
            // preparation finishes; the three properties above are assigned before the task
            // starts.
            Task.Run(async()=>await ViewModel.PrepareViewModel());
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                if (PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq != null
                && PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq.Count > 0)
                {
                    Task.Run(async () => await ViewModel.OnAppearingPrepare());
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }

        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var answer = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisBooking, null,
                Shared.Resources.Yes, Shared.Resources.No);
            if (!answer) return;

            await Navigation.PopToRootAsync();
        }
    }

    public class PreOrderEligiblePaxPageXaml : BaseContentPage<PreOrderEligiblePaxViewModel>
    {

    }
}
