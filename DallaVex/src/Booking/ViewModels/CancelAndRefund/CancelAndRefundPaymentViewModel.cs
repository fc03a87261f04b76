/*
 * Runs the refund step of a cancellation. CancelAndRefundPaymentDisplay reads the refund summary
 * from the quote already held by the base class. ContinueCommand then confirms the cancellation
 * under a busy scope and a HUD. A successful cancellation with an applicable refund logs the
 * refund, and a failure with a message shows an alert.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    /// <summary>
    /// The refund step of a cancellation: shows the amount the quote (Cancellation/Cancellation)
    /// gives back, and Continue confirms the cancellation (Confirm/Confirm); once cancelled the
    /// refund is logged with the passenger's contact (PaxContact).
    /// </summary>
    public class CancelAndRefundPaymentViewModel : CancelAndRefundConfirmationViewModel
    {
        bool refundIsApplicable;
        public bool RefundIsApplicable
        {
            get { return refundIsApplicable; }
            // Raises the change on every assignment, even when the value is unchanged.
            set { refundIsApplicable = value; SetPropertyChanged(nameof(RefundIsApplicable)); }
        }

        string lastName;
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; SetPropertyChanged(nameof(LastName)); }
        }

        public ICommand ContinueCommand { get; private set; }

        public CancelAndRefundPaymentViewModel()
        {
            ContinueCommand = new Command(async () => await ContinueButton_Clicked());
        }

        /// <summary>
        /// Reads the refund summary of the quote into RefundSummary and PriceCurrency.
        /// </summary>
        public Task CancelAndRefundPaymentDisplay()
        {
            try
            {
                // Matches the label "REFUND_SUMMARY" exactly and case-sensitively, then takes the
                // first price of the first group.
                var summary = CancelAndRefundCancelResponse?.totalRefund?.subElements?.FirstOrDefault(s => s.label == "REFUND_SUMMARY")?.price?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                // Without a summary, RefundSummary and PriceCurrency keep their earlier values.
                if (summary != null)
                {
                    PriceCurrency = summary.currency;
                    // Two decimals in the current culture: 120.5 with "EUR" gives "120.50 EUR"
                    // under a dot-decimal culture.
                    RefundSummary = string.Format("{0:0.00} {1}", summary.amount, summary.currency);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
            // The work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        async Task ContinueButton_Clicked()
        {
            // A tap that arrives while the view model is busy is ignored.
            if (IsBusy)
                return;
            using (new Busy(this))
            {
                // The HUD covers only the confirmation call, not the logging or the alert that
                // follow.
                using (new HUD())
                {
                    await CancelAndRefundConfirmation();
                }
                if (IsCancelSuccess)
                {
                    // The whole totalRefund object is logged as JSON together with the PNR and
                    // Authentication.
                    if (RefundIsApplicable)
                        await LogRefund.LogCancelAndRefund(PNR, Authentication, JsonConvert.SerializeObject(CancelAndRefundCancelResponse?.totalRefund));
                }
                else if (MessageIsNotNull)
                {
                    // The alert has an empty title and shows the message returned by the
                    // confirmation.
                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", Message, DallaVex.Shared.Resources.Ok);
                }
            }
        }
    }
}
