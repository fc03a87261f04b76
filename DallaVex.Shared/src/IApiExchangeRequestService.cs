/*
 * Holds one exchange-request Refit client for each Fusillade priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiExchangeRequestService
    {
        IExchangeRequestApi Speculative { get; }

        IExchangeRequestApi UserInitiated { get; }
        IExchangeRequestApi Background { get; }

    }
}
