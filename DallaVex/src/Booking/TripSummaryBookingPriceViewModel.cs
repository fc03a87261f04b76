/*
 * Holds a fare breakdown collection for binding, plus a close command that asks the user to
 * confirm cancelling before popping navigation back to the root page.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class TripSummaryBookingPriceViewModel : BaseViewModel
    {
        private ObservableCollection<FareBreakDown> totalFareBreakDown;
        public ICommand CloseButtonClicked { get; private set; }

        public ObservableCollection<FareBreakDown> TotalFareBreakDown
        {
            get { return totalFareBreakDown; }
            set { totalFareBreakDown = value; SetPropertyChanged(nameof(TotalFareBreakDown)); }
        }

        public TripSummaryBookingPriceViewModel()
        {
            // Command takes an Action here, so this async lambda runs fire-and-forget from the
            // command's side.
            CloseButtonClicked = new Command(async () => await CloseButton_Clicked());
        }

        private async Task CloseButton_Clicked()
        {
            var isConfirm = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThis,message:null,ok:Resources .Yes,cancel:Resources.No);
            // Choosing No returns early and leaves the current page in place.
            if (!isConfirm) return;
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
