/*
 * Service form of the restriction lookup, adding a Fusillade Priority before the authorization
 * string.
 */
using Fusillade;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    public interface ITravelRestrictionService
    {
        Task<TravelRestrictionResponse> GetTravelRestrictionAsync(Priority priority, [Header("Authorization")] string authorization);
    }
}
