/*
 * Exposes one ISeatMapApi client per Fusillade request priority level.
 */
namespace DallaVex.CheckInUpgrade
{
    public interface IApiSeatMapService
    {
        ISeatMapApi Speculative { get; }
        ISeatMapApi UserInitiated { get; }
        ISeatMapApi Background { get; }
    }
}
