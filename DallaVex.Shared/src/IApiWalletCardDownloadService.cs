/*
 * Holds one IWalletCardDownloadApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiWalletCardDownloadService
    {
        IWalletCardDownloadApi Speculative { get; }

        IWalletCardDownloadApi UserInitiated { get; }
        IWalletCardDownloadApi Background { get; }

    }
}
