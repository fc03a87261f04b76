/*
 * Holds one ISeatBlockApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiSeatBlockService
    {
        ISeatBlockApi Speculative { get; }

        ISeatBlockApi UserInitiated { get; }
        ISeatBlockApi Background { get; }

    }
}
