/*
 * Payment request pairing a payment id, remark and consent flag with cookie data and a
 * GarraLinInitializePaymentReq setup object.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.Payment.SDK
{
    public class TelveRiaSDKPaymentRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        public string PaymentId { get; set; }
        public string Remark { get; set; }
        public bool IsConsentOn { get; set; }
        public GarraLinInitializePaymentReq Initializepayment { get; set; }
    }
}
