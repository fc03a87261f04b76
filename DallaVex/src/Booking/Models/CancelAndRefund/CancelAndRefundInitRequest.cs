/*
 * Starts cancel-and-refund by carrying only the booking reference (PNR) string.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class CancelAndRefundInitRequest
    {
        public string pnr { get; set; }
    }
}
