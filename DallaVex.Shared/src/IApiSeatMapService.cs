/*
 * Holds one ISeatMapApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiSeatMapService
    {
        ISeatMapApi Speculative { get; }

        ISeatMapApi UserInitiated { get; }
        ISeatMapApi Background { get; }

    }
}
