using DallaVex.Booking.ViewModels.CancelAndRefund;
using DallaVex.Shared;

namespace DallaVex.Booking.UI.Pages.CancelAndRefund
{
    /// <summary>
    /// The refund terms of the booking being cancelled (original fare, fees, amount refunded).
    /// </summary>
    public partial class CancelAndRefundFareRulesPage : CancelAndRefundFareRulesPageXaml
    {
        public CancelAndRefundFareRulesPage()
        {
            InitializeComponent();
        }
    }

    public class CancelAndRefundFareRulesPageXaml : BaseContentPage<CancelAndRefundFareRulesViewModel> { }
}
