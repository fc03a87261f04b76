/*
 * Declares priority-aware async wrappers for the refund calls: initialization by PNR,
 * cancellation, confirmation and refund passenger contact. Each takes the authorization value as
 * its last argument.
 */
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.Models.CancelAndRefund.Confirmation;
using DallaVex.Booking.Models.CancelAndRefund.FareRule;
using DallaVex.Booking.Models.CancelAndRefund.Init;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.CancelAndRefund
{
    public interface ICancelAndRefundService
    {
        /// <summary>
        /// Priority comes first; the remaining arguments keep the order of
        /// ICancelAndRefundApi.Initialization, PNR then authorization.
        /// </summary>
        Task<CancelAndRefundInitResponse> InitializationAsync(Priority priority, string pnr, string authorization);
        Task<CancelAndRefundCancelResponse> CancellationAsync(Priority priority, CancelAndRefundCancelRequest cancelAndRefundCancelRequest, string authorization);
        Task<CancelAndRefundConfirmResponse> ConfirmationAsync(Priority priority, CancelAndRefundConfirmRequest cancelAndRefundConfirmRequest, string authorization);
        Task<RefundPaxContactResponse> RefundPaxContactAsync(Priority priority, RefundPaxContactRequest refundPaxContactRequest, string authorization);
    }
}
