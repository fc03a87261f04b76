/*
 * Request holding a payment-required flag, an untyped payment object, a hold option id and cookie
 * data.
 */
using DallaVex.Shared;
namespace DallaVex.Booking.Models.Payment
{
    public class GetPNPLOptionsRequest
    {
        public bool paymentRequired { get; set; }
        public object payment { get; set; }
        public string holdOptionId { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }
}
