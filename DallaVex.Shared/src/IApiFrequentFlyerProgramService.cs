/*
 * Holds the loyalty-program Refit client once for each Fusillade priority: speculative,
 * user-initiated and background.
 */
namespace DallaVex.Shared
{
    public interface IApiFrequentFlyerProgramService
    {
        IFrequentFlyerProgramApi Speculative { get; }

        IFrequentFlyerProgramApi UserInitiated { get; }
        IFrequentFlyerProgramApi Background { get; }

    }
}
