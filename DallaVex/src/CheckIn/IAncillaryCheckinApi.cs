/*
 * Refit interface for the check-in ancillary and payment endpoints. Refit builds the
 * implementation, which serializes each [Body] argument as the request body and sends the
 * authorization string as the Authorization header. Only the payment-option call is a GET with no
 * body.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.CheckIn
{
    /// <summary>
    /// Applies to all five methods, so every request asks for JSON back.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface IAncillaryCheckinApi
    {
        [Post("/flightcheckin-checkinapi/V1.0/api/Ancillary/Offer")]
        Task<AncillaryOfferResponse> GetAncillaryOffer([Body] AncillaryOfferRequest ancillaryOfferRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/Ancillary/Book")]
        Task<AncillaryBookResponse> BookAncillary([Body] AncillaryBookRequest ancillaryBookRequest, [Header("Authorization")] string authorization);

        [Get("/flightcheckin-checkinapi/V1.0/api/Payment/Option")]
        Task<PaymentOptionResponseCheckin> GetPaymentOption([Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/Payment/Purchase")]
        Task<PurchaseResponseCheckin> Purchase([Body] PurchaseRequestCheckin purchaseRequestCheckin, [Header("Authorization")] string authorization);

        /// <summary>
        /// Takes a Pay3DSRequest body instead of a PurchaseRequestCheckin but returns the same
        /// response type as Purchase.
        /// </summary>
        [Post("/flightcheckin-checkinapi/V1.0/api/Payment/Purchase2nd")]
        Task<PurchaseResponseCheckin> PurchaseSecond([Body] Pay3DSRequest purchaseRequestCheckin, [Header("Authorization")] string authorization);
    }
}
