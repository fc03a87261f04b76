/*
 * Loyalty program list: the service adds a Fusillade priority, and IFrequentFlyerProgramApi is the
 * Refit GET whose path fixes memoryCachRefresh=true in the query string.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IFrequentFlyerProgramService
    {
        Task<FrequentFlyerProgramsResponse> GetFrequentFlyerProgramsAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IFrequentFlyerProgramApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/LoyalityProgram/GetLoyalityPrograms?memoryCachRefresh=true")]
        Task<FrequentFlyerProgramsResponse> GetFrequentFlyerPrograms([Header("Authorization")] string authorization);
    }
}
