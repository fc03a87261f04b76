/*
 * Refit posts for wallet files: a boarding pass card and a membership card, each from its own
 * service, plus a boarding pass image. Both boarding pass calls take the same
 * BoardingPassCardDownloadRequest and differ only in route and response type. No parameter has a
 * Body attribute, and Authorization is forwarded.
 */
using DallaVex.Shared.Models.User.WalletCardDownload;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IWalletCardDownloadApi
    {
        [Post("/flightcheckin-checkinapi/V1.0/api/BoardingPass/Card")]
        Task<BoardingPassCardDownloadRespones> AddBoardingPassToMobileWalletPassFileAsync(BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, [Header("Authorization")] string authorization);
        
        [Post("/loyality-profileapi/V1.0/api/Membership/Card")]
        Task<MembershipCardResponse> AddToMembershipCardMobileWalletPassFileAsync(MembershipRequest membershipRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/BoardingPass/Custom")]
        Task<BoardingPassImageResopnse> AddBoardingPassToMobileImageAsync(BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, [Header("Authorization")] string authorization);
    }
}
