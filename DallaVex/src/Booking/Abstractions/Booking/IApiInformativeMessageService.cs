/*
 * Exposes the informative message API through three properties, Speculative, UserInitiated and
 * Background, to pick between.
 */
namespace DallaVex.Booking.Abstractions.Booking
{
    public interface IApiInformativeMessageService
    {
        IInformativeMessageApi Speculative { get; }

        IInformativeMessageApi UserInitiated { get; }

        IInformativeMessageApi Background { get; }
    }
}
