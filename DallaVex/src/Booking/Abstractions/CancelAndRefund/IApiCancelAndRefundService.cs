/*
 * Exposes the cancel and refund API through three properties, Speculative, UserInitiated and
 * Background.
 */
using DallaVex.Booking.Abstractions.Booking;

namespace DallaVex.Booking.Abstractions.CancelAndRefund
{
    public interface IApiCancelAndRefundService
    {
        ICancelAndRefundApi Speculative { get; }

        ICancelAndRefundApi UserInitiated { get; }

        ICancelAndRefundApi Background { get; }
    }
}
