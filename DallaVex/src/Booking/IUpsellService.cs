/*
 * Declares priority-aware upsell calls; UpdateForUpsell takes the PostUpSellRequest that
 * IUpsellApi.PostUpSell sends.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IUpsellService
    {
        Task<UpsellResponse> SearchForUpsell(Priority priority, CookieSabreDataRequest searchRequest, string authorization);
        Task<PostUpSellResponse> UpdateForUpsell(Priority priority, PostUpSellRequest searchRequest, string authorization);
    }
}
