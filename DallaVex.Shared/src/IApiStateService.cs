/*
 * Holds one IStateApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiStateService
    {
        IStateApi Speculative { get; }

        IStateApi UserInitiated { get; }
        IStateApi Background { get; }

    }
}
