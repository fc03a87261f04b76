/*
 * Defines the Refit client that GETs Star Alliance tier levels from the master-data service,
 * sending the authorization string as the Authorization header.
 */
using DallaVex.Models.Lounge_Finder;
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Abstractions.LoyalityProgram
{
    public interface IStarAllianceLoyalityProgramsApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/LoyalityProgram/StarAllianceTierLevels")]
        Task<StarAllianceProgramRS> StarAllianceLoyalityPrograms(Priority priority, [Header("Authorization")]string authorization);
    }
}
