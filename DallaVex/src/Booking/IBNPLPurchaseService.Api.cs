/*
 * Declares the BNPL service calls. Each takes a Fusillade Priority first, then the same request
 * object and authorization string as the matching IBNPLPurchaseApi method, and returns the same
 * response type.
 */
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models.Booking;
using Fusillade;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IBNPLPurchaseService
    {
        Task<GetPNRBNPLResponse> GetPNRForBNPLAsync(Priority priority, GetPNRBNPLRequest PNR, string authorization);

        Task<PaymentOptionResponse> GetPaymentOptionBNPLAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization);

        Task<PurchaseResponse> PurchaseBNPLAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);

        Task<TravelBankResponse> GetTravelBankBNPLPaymentOption(Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization);

        /// <summary>
        /// Has the same parameter and response types as IBNPLPurchaseApi.IATAPurchase.
        /// </summary>
        Task<PurchaseResponse> IATAPurchaseBNPLAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);
    }
}
