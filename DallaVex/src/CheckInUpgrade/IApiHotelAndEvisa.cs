/*
 * Exposes one IHotelAndEvisaApi client per Fusillade request priority level.
 */
namespace DallaVex.CheckInUpgrade
{
    public interface IApiHotelAndEvisa
    {
        IHotelAndEvisaApi Speculative { get; }
        IHotelAndEvisaApi UserInitiated { get; }
        IHotelAndEvisaApi Background { get; }
    }
}
