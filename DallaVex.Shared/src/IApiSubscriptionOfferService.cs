/*
 * Holds one ISubscriptionOfferApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiSubscriptionOfferService
    {
        ISubscriptionOfferApi Speculative { get; }

        ISubscriptionOfferApi UserInitiated { get; }
        ISubscriptionOfferApi Background { get; }

    }
}
