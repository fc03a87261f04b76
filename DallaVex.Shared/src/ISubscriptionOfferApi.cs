/*
 * Refit POST whose request goes out through the Query attribute, so its properties become
 * query-string values rather than a body; Authorization is forwarded.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface ISubscriptionOfferApi
    {
        [Post("/_masterdatasvc-masterdata/v1.0/api/Subscription/Add")]
        Task<SubscriptionOffersResponse> GetSubscriptionOffer([Query] SubscriptionOfferRequest seatBlockRequest, [Header("Authorization")] string authorization);
    }
}
