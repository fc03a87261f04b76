/*
 * Declares a Refit client that posts a bag tracking request to the alliance API and reads the
 * tracking reply as JSON.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex
{
    [Headers("Accept: application/json")]
    public interface IBagTrackingApi
    {
        [Post("/otherflight-starapi/V1.0/api/Bag/Track")]
        System.Threading.Tasks.Task<BagTrackResponse> GetBagTrackingAsync(StarBagTrackRequest starBagTrackRequest, [Header("Authorization")] string authorization);
    }
}
