using System.Collections.Generic;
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
            // The wallet answers one pass per checked-in passenger flight, in the booking's order: the
            // names are those of the boarding passes in the reply the boarding pass page shows.
            var saved = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?
                .SelectMany(p => p?.PassengerSegments?.PassengerSegment ?? new List<PassengerSegment>()).SelectMany(s => s?.PassengerFlight ?? new List<PassengerFlight>())
                .Where(f => f?.BoardingPass != null).Select(f => f.BoardingPass.PersonName).ToList();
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
                            FullName = passenger != null ? string.Format("{0}/{1}", passenger.Last, passenger.First) : (index + 1).ToString(),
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
