/*
 * Refit client for upgrade offers: reading and adding offers, payment and award options, and
 * purchase. Every call sends the token as the Authorization header and asks for JSON.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IFlatFreeUpgradeApi
    {
        /// <summary>
        /// This is the only GET here, so Refit turns the FlightUpgradeRequest's non-null public
        /// properties into query string parameters instead of sending a body.
        /// </summary>
        [Get("/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgrade/GetUpgradeOffers")]
        Task<GetUpgradeOfferResponse> GetPNRDetail(
    FlightUpgradeRequest flightUpgradeRequest,
    [Header("Authorization")] string authorization);

        [Post("/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgrade/AddUpgradeOffers")]
        Task<AddUpgradeOfferResponse> AddUpgradeOffers(
[Body]AddUpgradeOfferRequest addUpgradeOfferRequest,
[Header("Authorization")] string authorization);

        /// <summary>
        /// Takes an AddUpgradeOfferRequest, the same type AddUpgradeOffers posts, under the
        /// parameter name cookieSabreDataRequest.
        /// </summary>
        [Post("/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgradePurchase/GetPaymentOptions")]
        Task<PaymentOptionResponse> GetPaymentOptions([Body]AddUpgradeOfferRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgradePurchase/GetAwardOption")]
        Task<GetAwardOptionResponse> GetAwardOptionDetail([Body]CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightupgrade-flightupgradeapi/V1.0/api/FlightUpgradePurchase/Purchase")]
        Task<PurchaseResponse> Purchase([Body]PurchaseRequest purchaseRequest, [Header("Authorization")] string authorization);

    }
}
