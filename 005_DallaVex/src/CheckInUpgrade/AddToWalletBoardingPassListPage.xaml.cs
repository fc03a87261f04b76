using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Shared;
using DallaVex.Shared.Models.User.WalletCardDownload;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The wallet passes made for the boarding passes (CK BoardingPass/Card): one row per pass
    /// link; tapping one hands it to the wallet or opens it.
    /// </summary>
    public partial class AddToWalletBoardingPassListPage : AddToWalletBoardingPassListPageXaml
    {
        public AddToWalletBoardingPassListPage(BoardingPassCardDownloadRespones walletResponse, bool saveToWallet)
        {
            ViewModel.SaveToAndroidWallet = saveToWallet;
            var items = new ObservableCollection<BoardingPassData>();
            var saved = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInfoList;
            int index = 0;
            if (walletResponse?.boardingPasses != null)
            {
                foreach (var pass in walletResponse.boardingPasses)
                {
                    if (pass?.links == null)
                        continue;
                    foreach (var link in pass.links)
                    {
                        var passenger = saved != null && index < saved.Count ? saved[index] : null;
                        items.Add(new BoardingPassData
                        {
                            FullName = passenger != null ? string.Format("{0}/{1}", passenger.LastName, passenger.FirstName) : (index + 1).ToString(),
                            Url = link.url,
                            iOSUrl = link.iosUrl,
                            DownloadLink = link.DownloadLink
                        });
                        index++;
                    }
                }
            }
            ViewModel.AddToWalletItems = items;
            InitializeComponent();
        }
    }

    public partial class AddToWalletBoardingPassListPageXaml : BaseContentPage<AddToWalletBoardingPassListViewModel> { }
}
