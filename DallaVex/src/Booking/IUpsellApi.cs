/*
 * Declares a Refit client for upsell. One call posts the cookie data request and returns an
 * UpsellResponse, and the other posts a PostUpSellRequest. Both send the Authorization header.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IUpsellApi
    {
        [Post("/flightancillaries-upsellapi/V1.0/api/UpSell/GetUpSell")]
        Task<UpsellResponse> SearchForUpsell([Body] CookieSabreDataRequest CookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightancillaries-upsellapi/V1.0/api/UpSell/PostUpSell")]
        Task<PostUpSellResponse> PostUpSell([Body] PostUpSellRequest searchRequest, [Header("Authorization")] string authorization);
    }
}
