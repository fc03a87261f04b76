/*
 * Holds the PNR-initialization Refit client once for each Fusillade priority.
 */
namespace DallaVex.Shared
{
    public interface IApiMyReservationService
    {
        IMyReservationApi Speculative { get; }

        IMyReservationApi UserInitiated { get; }
        IMyReservationApi Background { get; }

    }
}
