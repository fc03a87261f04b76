/*
 * Exposes one IAncillaryCheckinApi client per Fusillade request priority level.
 */
namespace DallaVex.CheckIn
{
    public interface IApiAncillaryCheckinService
    {
        IAncillaryCheckinApi Speculative { get; }
        IAncillaryCheckinApi UserInitiated { get; }
        IAncillaryCheckinApi Background { get; }
    }
}
