/*
 * Holds one wallet-button Refit client for each Fusillade priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiGPayWalletButtonService
    {
        IGPayWalletButtonApi Speculative { get; }

        IGPayWalletButtonApi UserInitiated { get; }
        IGPayWalletButtonApi Background { get; }

    }
}
