/*
 * Refit interface for the BNPL flow: fetching a PNR, payment options and a travel bank option,
 * plus two purchase calls. Every call is a POST with a JSON Accept header and the caller's
 * Authorization header.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IBNPLPurchaseApi
    {
        /// <summary>
        /// Unlike the two [Body] calls below, this call and the next two pass their request without
        /// an attribute, which leaves its placement to Refit's defaults.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Booking/GetPNRBNPL")]
        Task<GetPNRBNPLResponse> GetPNRForBNPL(GetPNRBNPLRequest PNR, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V2.0/api/PaymentOption/GetPaymentOptionBNPL")]
        Task<PaymentOptionResponse> GetPaymentOptionBNPL(PaymentOptionRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V2.0/api/Purchase/PurchaseBNPL")]
        Task<PurchaseResponse> PurchaseBNPL(PurchaseRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/PaymentOption/GetTravelBankBNPLPaymentOption")]
        Task<TravelBankResponse> GetTravelBankBNPLPaymentOption([Body] TravelBankLoginRequest travelBankLoginRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Posts under a different service path from the other calls, but returns the same
        /// PurchaseResponse type as PurchaseBNPL.
        /// </summary>
        [Post("/iatapayapi-iatapayapi/v1.0/api/IATAPay/purchase")]
        Task<PurchaseResponse> IATAPurchase([Body] PurchaseRequest purchaseRequest, [Header("Authorization")] string authorization);
    }
}
