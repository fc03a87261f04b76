/*
 * Shows fare rules for the selected booking and runs the view model's prepare command after
 * setting whether the page was opened from booking.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class SelectedBookingFareRulePage : SelectedBookingFareRuleXaml
    {
        public SelectedBookingFareRulePage(bool isFromBooking)
        {
            InitializeComponent();

            ViewModel.IsFromBooking = isFromBooking;
            ViewModel.OnPrepareViewModelCommand.Execute(null);

            SegmentFareRulesListView.ItemSelected += (source, args) =>
            {
                // Clearing the selection raises ItemSelected again with a null item; this check
                // stops that second call, and no row stays highlighted.
                if(SegmentFareRulesListView.SelectedItem != null)
                {
                    SegmentFareRulesListView.SelectedItem = null;
                }
            };
        }
    }

    public class SelectedBookingFareRuleXaml : BaseContentPage<SelectedBookingFareRuleViewModel>
    {

    }
}
