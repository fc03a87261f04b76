/*
 * Exposes three Star Alliance lounge-finder API clients, one for each Fusillade request priority
 * level.
 */
namespace DallaVex.Abstractions.Lounge_Finder
{
    public interface IApiStarAlianceLoungeFinderService
    {
        IStarAllianceLoungeFinderApi Speculative { get; }
        IStarAllianceLoungeFinderApi UserInitiated { get; }
        IStarAllianceLoungeFinderApi Background { get; }
    }
}
