/*
 * Service form of the wallet calls, each adding a Fusillade Priority. Names differ from the API's:
 * AddBoardingPassToMobileGalleryAsync returns the same image response type as
 * AddBoardingPassToMobileImageAsync.
 */
using DallaVex.Shared.Models.User.WalletCardDownload;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IWalletCardDownloadService
    {
        Task<BoardingPassCardDownloadRespones> AddBoardingPassToMobileWalletPassFileAsync(Priority priority, BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, string authorization);
        Task<MembershipCardResponse> AddMembershipCardToMobileWalletPassFileAsync(Priority priority, MembershipRequest membershipRequest, string authorization);

        Task<BoardingPassImageResopnse> AddBoardingPassToMobileGalleryAsync(Priority priority, BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, string authorization);
    }
}
