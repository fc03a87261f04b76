/*
 * Carries a confirm flag and the Sabre cookie data for the cancel-and-refund confirmation step.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class CancelAndRefundConfirmRequest
    {
        public bool confirm { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }
}
