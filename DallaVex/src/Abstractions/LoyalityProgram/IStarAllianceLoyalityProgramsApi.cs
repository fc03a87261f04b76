/*
 * Declares a Refit client that fetches loyalty program memberships with a GET and reads the JSON
 * reply as a list of tier levels.
 */
using DallaVex.Models.Lounge_Finder;
using Fusillade;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Abstractions.LoyalityProgram
{
    [Headers("Accept: application/json")]
    public interface IStarAllianceLoyalityProgramsApi
    {
        /// <summary>
        /// The authorization string is sent as the Authorization header.
        /// </summary>
        [Get("/otherflight-starapi/V1.0/api/FrequentFlyerprogram/getmemberships")]
        Task<StarAllianceProgramRS> StarAllianceLoyalityPrograms(Priority priority, [Header("Authorization")] string authorization);
    }
}
