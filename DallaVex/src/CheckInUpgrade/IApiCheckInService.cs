/*
 * Exposes one ICheckInApi client per Fusillade request priority level.
 */
namespace DallaVex.CheckInUpgrade
{
    public interface IApiCheckInService
    {
        ICheckInApi Speculative { get; }
        ICheckInApi UserInitiated { get; }
        ICheckInApi Background { get; }
    }
}
