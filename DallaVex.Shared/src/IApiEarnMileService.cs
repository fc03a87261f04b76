/*
 * Holds the mile-calculator Refit client once for each Fusillade priority.
 */
namespace DallaVex.Shared
{
    public interface IApiEarnMileService
    {
        IEarnMileApi Speculative { get; }

        IEarnMileApi UserInitiated { get; }
        IEarnMileApi Background { get; }

    }
}
