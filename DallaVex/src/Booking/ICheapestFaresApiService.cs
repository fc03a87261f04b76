/*
 * Exposes one ICheapestFaresListApi client per Fusillade priority: Speculative, UserInitiated and
 * Background.
 */
namespace DallaVex.Booking
{
    public interface ICheapestFaresApiService
    {
        ICheapestFaresListApi Speculative { get; }
        ICheapestFaresListApi UserInitiated { get; }
        ICheapestFaresListApi Background { get; }
    }
}
