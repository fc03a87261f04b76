/*
 * Wallet button setup: the service adds a priority, and because isMembershipCard has no path
 * placeholder, Refit sends it as a query parameter.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;
using DallaVex.Shared.Models.User.WalletCardDownload;

namespace DallaVex.Shared
{
    public interface IGPayWalletButtonService
    {
        Task<GPayWalletResponse> PrepareAddToWalletButtonAsync(Priority priority, bool isMembershipCard);
    }

    [Headers("Accept: application/json")]
    public interface IGPayWalletButtonApi
    {
        [Get("/V1.0/api/GeoLocation/CountrySearch")]
        Task<GPayWalletResponse> PrepareGPayAddToWalletButton(bool isMembershipCard);
    }
}
