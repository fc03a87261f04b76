/*
 * Groups three loyalty-program API clients matching the Speculative, UserInitiated and Background
 * Fusillade priority levels.
 */
namespace DallaVex.Abstractions.LoyalityProgram
{
    public interface IApiStarAllianceLoyalityPrograms
    {
        IStarAllianceLoyalityProgramsApi Speculative { get; }
        IStarAllianceLoyalityProgramsApi UserInitiated { get; }
        IStarAllianceLoyalityProgramsApi Background { get; }
    }
}
