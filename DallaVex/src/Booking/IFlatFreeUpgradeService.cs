/*
 * Upgrade-offer operations that mirror IFlatFreeUpgradeApi, one method per route, each adding a
 * Fusillade Priority ahead of the request and token.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IFlatFreeUpgradeService
    {
        /// <summary>
        /// Counterpart of the GetUpgradeOffers GET route; the request parameter is named pnr but is
        /// a FlightUpgradeRequest.
        /// </summary>
        Task<GetUpgradeOfferResponse> GetPNRDetailAsync(Priority priority, FlightUpgradeRequest pnr, string authorization);

        Task<AddUpgradeOfferResponse> AddUpgradeOffersAsync(Priority priority, AddUpgradeOfferRequest addUpgradeOfferRequest, string authorization);

        Task<PaymentOptionResponse> GetPaymentOptionsAsync(Priority priority, AddUpgradeOfferRequest cookieSabreDataRequest, string authorization);

        Task<GetAwardOptionResponse> GetAwardOptionDetailAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<PurchaseResponse> PurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);
    }
}
