/*
 * Carries a waiver code and Sabre cookie data for the cancel step of cancel-and-refund.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class CancelAndRefundCancelRequest
    {
        public string waiverCode { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }
}
