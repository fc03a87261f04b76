/*
 * Groups three clients for the same Timatic API, one each for speculative, user-initiated and
 * background priority.
 */
using Refit;

namespace DallaVex.Booking
{
    public interface ITimaticInformationApiService
    {
        ITimaticInformationApi Speculative { get; }
        ITimaticInformationApi UserInitiated { get; }
        ITimaticInformationApi Background { get; }
    }
}
