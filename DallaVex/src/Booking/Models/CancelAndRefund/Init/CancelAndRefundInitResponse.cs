/*
 * Result of starting cancel-and-refund: OperationResult plus whether a refund applies, the booking
 * record, and the cookie data for later steps.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund.Init
{
    public class CancelAndRefundInitResponse : OperationResult
    {
        public bool RefundIsApplicable { get; set; }
        public Pnr pnr { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }
}
