/*
 * Mile calculators: the service pairs each Refit call on IEarnMileApi with a Fusillade priority.
 * One call posts an earn request and the other a spend request to the loyalty API, and each sends
 * an Authorization header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IEarnMileService
    {
        Task<EarnMileFinalResponse> GetEarnMileAsync(Priority priority, EarnMileRequest earnMileRequest, [Header("Authorization")] string authorization);
        Task<SpendMilesFinalResponse> GetSpendMileAsync(Priority priority, SpendMilesRequest spendMileRequest, [Header("Authorization")] string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IEarnMileApi
    {
        [Post("/loyality-profileapi/api/EarnMiles/EarnMilesCalculator")]
        Task<EarnMileFinalResponse> GetEarnMileAsync(EarnMileRequest earnMileRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// The spend call returns SpendMilesFinalResponse, and both calls share the interface's
        /// JSON Accept header.
        /// </summary>
        [Post("/loyality-profileapi/api/SpendMiles/SpendMilesCalculator")]
        Task<SpendMilesFinalResponse> GetSpendMileAsync(SpendMilesRequest spendMileRequest, [Header("Authorization")] string authorization);
    }
}
