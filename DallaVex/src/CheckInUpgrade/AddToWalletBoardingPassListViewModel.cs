/*
 * View model for a modal list of boarding passes that can be added to a wallet. Selecting an item
 * runs a handler that branches on platform. On Android with SaveToAndroidWallet set, it asks the
 * platform IUrlHandler to open the item's iOSUrl as a pass file, and offers the DownloadLink if no
 * installed app accepts it. In every other case it opens the item's Url in the system browser.
 * Cancel pops the modal.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class AddToWalletBoardingPassListViewModel : BaseViewModel
    {
        private ObservableCollection<BoardingPassData> addToWalletItem;

        public ICommand OnListViewItemSelectedCommand { get; private set; }
        public ICommand OnCancelCommand { get; private set; }
        public bool SaveToAndroidWallet { get; set; }

        /// <summary>
        /// Replacing the whole collection raises a change notification so the bound list rebinds;
        /// adding or removing items is reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<BoardingPassData> AddToWalletItems
        {
            get { return addToWalletItem; }
            set
            {
                addToWalletItem = value;
                SetPropertyChanged(nameof(AddToWalletItems));
            }
        }

        public AddToWalletBoardingPassListViewModel()
        {
            OnListViewItemSelectedCommand = new Command<BoardingPassData>((seletedLink) =>
            {
                ListViewItem_Selected(seletedLink);
            });

            OnCancelCommand = new Command(() =>
            {
                CancelButton_Clicked();
            });
        }

        /// <summary>
        /// A null selection fails at the Url read below. The catch turns that, and any other
        /// failure, into an error toast plus a log entry.
        /// </summary>
        async void ListViewItem_Selected(BoardingPassData AdaptiveLinkUrl)
        {
            try
            {
                if (!string.IsNullOrEmpty(AdaptiveLinkUrl?.iOSUrl))
                {
                    if (!string.IsNullOrWhiteSpace(AdaptiveLinkUrl?.iOSUrl) && Device.RuntimePlatform == "Android" && SaveToAndroidWallet) // ios url has the applewallet file
                    {
                        // The handler returns false when no app accepts the pass MIME type, and
                        // only then is the user asked about the download.
                        if (!await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(AdaptiveLinkUrl?.iOSUrl, "application/vnd.apple.pkpass"))
                        {
                            // The alert resolves true for Yes, and only then is the DownloadLink
                            // opened, with no MIME type.
                            if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Information, Resources.ThereAreNoInstalledAppsOnYourDeviceToStoreThisFile, Resources.Yes, Resources.No))
                            {
                                if (!string.IsNullOrEmpty(AdaptiveLinkUrl?.DownloadLink) && !string.IsNullOrWhiteSpace(AdaptiveLinkUrl?.DownloadLink))
                                {
                                    await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(AdaptiveLinkUrl.DownloadLink, null);
                                }
                            }
                        }
                        // Returning here means the Android wallet path never falls through to the
                        // plain Url, even when the user answers No.
                        return;
                    }
                }
                // Reached on iOS, when SaveToAndroidWallet is false, or when iOSUrl is empty.
                if (!string.IsNullOrEmpty(AdaptiveLinkUrl.Url) && System.Uri.TryCreate(AdaptiveLinkUrl.Url, System.UriKind.RelativeOrAbsolute, out var uri))
                {
                    Device.OpenUri(uri ?? new System.Uri(AdaptiveLinkUrl.Url));
                }
            }
            
            catch (System.Exception ex)
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        async void CancelButton_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }
    }
}
