/*
 * Declares the async call that fetches Star Alliance tier levels at a chosen Fusillade priority,
 * given an authorization value.
 */
using DallaVex.Models.Lounge_Finder;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Abstractions.LoyalityProgram
{
    public interface IStarAllianceLoyalityPrograms
    {
        Task<StarAllianceProgramRS> StarAllianceLoyalityProgramsAsync(Priority priority, string authorization);
    }
}
