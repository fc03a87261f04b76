/*
 * Refit GET of country travel restrictions from master data, with the Authorization header
 * forwarded.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface ITravelRestrictionApi
    {
        [Get("/_masterdatasvc-masterdata/v1.0/api/Country/TravelRestrictions")]
        Task<TravelRestrictionResponse> GetTravelRestrictionAsync([Header("Authorization")] string authorization);
    }
}
