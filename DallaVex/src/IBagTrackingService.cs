/*
 * Declares an internal service, seen only in its assembly, that fetches bag tracking at a
 * priority.
 */
using Fusillade;

namespace DallaVex
{
    interface IBagTrackingService
    {
        System.Threading.Tasks.Task<BagTrackResponse> GetBagTracking(Priority priority, StarBagTrackRequest starBagTrackRequest, string authorization);
    }
}
