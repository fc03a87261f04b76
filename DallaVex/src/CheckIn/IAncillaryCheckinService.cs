/*
 * Mirrors the five IAncillaryCheckinApi calls and adds a Fusillade Priority to each, so an
 * implementation can send the request through a client matching that priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.CheckIn
{
    public interface IAncillaryCheckinService
    {
        Task<AncillaryOfferResponse> GetAncillaryOffer(Priority priority, AncillaryOfferRequest ancillaryOfferRequest, string authorization);
        Task<AncillaryBookResponse> BookAncillary(Priority priority, AncillaryBookRequest ancillaryBookRequest, string authorization);
        Task<PaymentOptionResponseCheckin> GetPaymentOption(Priority priority, string authorization);
        Task<PurchaseResponseCheckin> Purchase(Priority priority, PurchaseRequestCheckin purchaseRequestCheckin, string authorization);
        Task<PurchaseResponseCheckin> PurchaseSecond(Priority priority, Pay3DSRequest purchaseRequestCheckin, string authorization);
    }
}
