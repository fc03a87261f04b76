/*
 * Platform hook that adds a pass to the wallet and returns a bool.
 */
namespace DallaVex.Shared
{
    public interface IAppleWalletUtilities
    {
        bool AddPassIntoWallet();
    }
}
