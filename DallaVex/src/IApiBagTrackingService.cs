/*
 * Groups three bag tracking clients, one each for speculative, user-initiated and background
 * priority.
 */
using Fusillade;

namespace DallaVex
{
    public interface IApiBagTrackingService
    {
        IBagTrackingApi Speculative { get; }
        IBagTrackingApi UserInitiated { get; }
        IBagTrackingApi Background { get; }
    }
}
