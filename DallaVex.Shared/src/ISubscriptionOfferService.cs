/*
 * Service form of the subscription call, adding a Fusillade Priority.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface ISubscriptionOfferService
    {
        Task<SubscriptionOffersResponse> GetSubscriptionOfferAsync(Priority priority, SubscriptionOfferRequest seatBlock, string authorization);
    }
}
