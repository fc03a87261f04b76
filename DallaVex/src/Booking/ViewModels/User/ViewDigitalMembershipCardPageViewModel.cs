/*
 * Backs a membership-card page with three commands: close with confirmation, save the card as a
 * wallet pass, or save the card image to the gallery. The wallet command builds a pass request
 * from the signed-in member's profile in Settings.Current, sends it through the wallet download
 * service, then either opens the returned pass link or downloads the pass file. The gallery
 * command downloads the image behind ImageSource. Both download paths finish in OnFileDownloaded,
 * which is subscribed in the constructor and turns the outcome into a toast. IsBusy is shared
 * between the commands and that handler.
 */
using DallaVex.Shared;
using DallaVex.Shared.Models;
using DallaVex.Shared.Models.User.WalletCardDownload;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.User
{
    public class ViewDigitalMembershipCardPageViewModel : BaseViewModel
    {
        public ViewMembershipCardResponse viewMembershipCardResponse;
        /// <summary>
        /// Built in the constructor around the API-backed implementation; every pass request goes
        /// through it.
        /// </summary>
        private IWalletCardDownloadService _WalletDownloadService;
        /// <summary>
        /// Resolved from the platform's DependencyService when the view model is created; both
        /// download paths use it, and its OnFileDownloaded event reports their results.
        /// </summary>
        IFileSystem Download = DependencyService.Get<IFileSystem>();
        public ImageSource _imageSourceLocation;
        public int DeviceId;
        public string DeviceType;

        /// <summary>
        /// Each flag drives a pair of button visibilities: the first property exposes it as is and
        /// its partner exposes the negation.
        /// </summary>
        public bool _saveToGPayButton;
        public bool _saveToWallet;

        public ViewDigitalMembershipCardPageViewModel()
        {
            _WalletDownloadService = new WalletCardDownloadService(new ApiWalletCardDownloadService());

            // Subscribed once per instance, so downloads started by either command report back
            // through OnFileDownloaded.
            Download.OnFileDownloaded += OnFileDownloaded;

            AddToMobileWalletPassFileCommand = new Command(async () => await AddToMobileWalletPassFile());

            AddToMobileGalleryImageCommand = new Command(async () => await AddToMobileGalleryImageFile());

            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
        }

        public ImageSource ImageSource
        {
            get { return _imageSourceLocation; }
        }

        public bool SaveToGPayButton
        {
            get => _saveToGPayButton;
            set => SetPropertyChanged(ref _saveToGPayButton, value);
        }
        public bool SaveToGalleryButton
        {
            // Reads the inverse of the GPay flag, so the two buttons are never visible together.
            get => !_saveToGPayButton;
            set => SetPropertyChanged(ref _saveToGPayButton, value);
        }

        public bool SaveToWallet
        {
            get => _saveToWallet;
            set => SetPropertyChanged(ref _saveToWallet, value);
        }
        public bool SaveToGallery
        {
            // Reads the inverse of the wallet flag, so exactly one of SaveToWallet and
            // SaveToGallery reads true.
            get => !_saveToWallet;
            set => SetPropertyChanged(ref _saveToWallet, value);
        }

        public ICommand AddToMobileWalletPassFileCommand { get; private set; }
        public ICommand AddToMobileGalleryImageCommand { get; private set; }

        public ICommand OnCloseButtonClickedCommand { get; private set; }

        private async void CloseButton_Clicked()
        {
            // Stops on "No"; only an explicit "Yes" pops the navigation stack back to its root
            // page.
            bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
            if (!result)
                return;

            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        async Task AddToMobileWalletPassFile()
        {
            // Returns at once while another operation holds IsBusy, for example a gallery download
            // still waiting for its completion event.
            if (IsBusy)
                return;

            try
            {
                // Check if there is Internet connection
                if (!CrossConnectivity.Current.IsConnected)
                {
                    // If there is no Internet connection show a dialog to tell the user to turn on Internet and try again
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The HUD object lives for the whole request and is disposed when the block exits,
                // including when an exception reaches the catch below.
                using (new HUD())
                {
                    MembershipCardResponse membershipCardResponse;
                    TierName tierName = new TierName { value = Settings.Current?.CurrentTierLevel };

                    ProjectInfo projectInfo = new ProjectInfo
                    {
                        Firstname = Settings.Current?.FirstName,
                        SurName = Settings.Current?.LastName,
                        MiddleName = Settings.Current?.MiddleName,
                        ProjectType = UrbanAirshipPassTemplate.SelroRiaProjectType,
                        projectName = UrbanAirshipPassTemplate.SelroRiaProjectName,
                        TierName = tierName,
                    };

                    // Picks the card template by tier, case-sensitively. For example, "Gold"
                    // selects GoldiOSName, while "gold", null or an unknown tier falls through to
                    // the Welcome card.
                    switch (tierName.value)
                    {
                        case "Blue":
                            projectInfo.Name = UrbanAirshipMembershipCardList.BlueiOSName;
                            break;
                        case "Welcome":
                            projectInfo.Name = UrbanAirshipMembershipCardList.WelcomeiOSName;
                            break;
                        case "Silver":
                            projectInfo.Name = UrbanAirshipMembershipCardList.SliveriOSName;
                            break;
                        case "Platinum":
                            projectInfo.Name = UrbanAirshipMembershipCardList.PlatinumiOSName;
                            break;
                        case "Gold":
                            projectInfo.Name = UrbanAirshipMembershipCardList.GoldiOSName;
                            break;
                        default:
                            projectInfo.Name = UrbanAirshipMembershipCardList.WelcomeiOSName;
                            break;
                    }

                    MemberId memberId = new MemberId { value = Settings.Current?.FlyerID };

                    MemberName memberName = new MemberName();
                    // Builds "LAST/FIRST/MIDDLE" in upper case and puts a single space in any
                    // missing part. A member with no middle name gets "LAST/FIRST/ ".
                    memberName.value = (Settings.Current?.LastName?.ToUpper() ?? " ") + "/" + (Settings.Current?.FirstName?.ToUpper() ?? " ") + "/" + (Settings.Current?.MiddleName?.ToUpper() ?? " ");

                    ProgramName programName = new ProgramName { value = Settings.Current?.CurrentTierLevel };
                    // Joins the first three characters with everything from index 8 onward. For a
                    // 12-character value "ABCDEFGHIJKL" the result is "ABC" + "IJKL" = "ABCIJKL".
                    // A value shorter than 8 keeps the default single space, giving "ABC ".
                    string value6 = Settings.Current?.MilesExpirationDate?.Substring(0, 3) ?? "";
                    string value7 = " ";
                    if (Settings.Current?.MilesExpirationDate?.Length >= 8)
                    {
                        value7 = Settings.Current?.MilesExpirationDate?.Substring(8) ?? "";
                    }
                    ExpirationDateOfCard expirationDateOfCard = new ExpirationDateOfCard { value = value6 + value7 };
                    ExpirationDate expirationDate = new ExpirationDate { value = Settings.Current?.MilesExpirationDate };
                    ProgramPoints programPoints = new ProgramPoints { value = Settings.Current.StatusMiles };
                    string valueemiles = "";
                    // Each expiring-miles entry is followed by a comma and three spaces, the last
                    // one included. Two entries A and B become "A,   B,   ", and an empty or null
                    // list leaves the value empty.
                    if (Settings.Current?.MilesToExpire != null && Settings.Current?.MilesToExpire?.Count > 0)
                        foreach (var item in (Settings.Current?.MilesToExpire))
                        {
                            valueemiles += item + ",   ";
                        }

                    ExpiringMiles expiringMiles = new ExpiringMiles { value = valueemiles };
                    // If Settings.Current is null, AddComma receives null and returns null, so the
                    // field reads just " Miles".
                    AwardMiles awardMiles = new AwardMiles { value = AddComma(Settings.Current?.AwardMiles.ToString()) + " Miles" };
                    StatusMiles statusMiles = new StatusMiles { value = AddComma(Settings.Current?.StatusMiles.ToString()) + " Miles" };
                    QualifingSegments qualifingSegments = new QualifingSegments { value = Settings.Current?.CurrentQalfiyingSegment.ToString() };

                    Fields fields = new Fields
                    {
                        MemberId = memberId,
                        MemberName = memberName,
                        ProgramName = programName,
                        expirationDateOnCard = expirationDate,
                        ExpirationDateOfCard = expirationDateOfCard,
                        ProgramPoints = programPoints,
                        expiringMiles = expiringMiles,
                        awardMiles = awardMiles,
                        statusMiles = statusMiles,
                        qualifingSegments = qualifingSegments,
                    };

                    Payload payload = new Payload
                    {
                        fields = fields
                    };

                    // The service receives a pass count of 50 and a personalized flag sent as the
                    // literal string "true".
                    RequestModel requestModel = new RequestModel
                    {
                        availablePasses = 50,
                        isPersonalized = "true",
                        payload = payload
                    };

                    MembershipRequest membershipRequest = new MembershipRequest()
                    {
                        projectInfo = projectInfo,
                        RequestModel = requestModel
                    };

                    // Sends the assembled request at user-initiated priority. A null response
                    // falls to the error toast below.
                    membershipCardResponse = await _WalletDownloadService.AddMembershipCardToMobileWalletPassFileAsync(Fusillade.Priority.UserInitiated, membershipRequest, "Bearer OAUTH-TOKEN");

                    if (membershipCardResponse != null)
                    {
                        // Accepts a Completed status only when a url is present, but accepts
                        // PartialRefresh whether or not a url came back. Any other status shows
                        // the error toast.
                        if ((membershipCardResponse?.url != null && membershipCardResponse?.statusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Completed)) || membershipCardResponse?.statusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.PartialRefresh))
                        {
                            // Opens iosUrl as a pkpass link only when it is non-blank and the app
                            // runs on Android. In every other case the url is downloaded as a file
                            // instead.
                            if (!(string.IsNullOrEmpty(membershipCardResponse?.iosUrl) || string.IsNullOrWhiteSpace(membershipCardResponse?.iosUrl) || Device.RuntimePlatform != Device.Android))
                            {
                                var url = await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(membershipCardResponse?.iosUrl, "application/vnd.apple.pkpass");
                                if (!url) 
                                {
                                    // Shown when no installed app handled the pass link. On "Yes"
                                    // the fallback DownloadLink is opened, as long as it is not
                                    // blank.
                                    var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.Information, DallaVex.Shared.Resources.ThereAreNoInstalledAppsOnYourDeviceToStoreThisFile, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
                                    if (result)
                                    {
                                        if (!(string.IsNullOrEmpty(membershipCardResponse?.DownloadLink) || string.IsNullOrWhiteSpace(membershipCardResponse?.DownloadLink)))
                                        {
                                            await DependencyService.Get<IUrlHandler>().OpenAppFromUrl(membershipCardResponse?.DownloadLink, null);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                List<string> urlFile = new List<string>();

                                // Uri validation for image path
                                if (Uri.TryCreate(membershipCardResponse?.url, UriKind.Absolute, out Uri uriResult))
                                {
                                    if (!string.IsNullOrEmpty(uriResult?.AbsoluteUri))
                                    {
                                        urlFile.Add(membershipCardResponse?.url);
                                        // Sends a one-item list plus its count. The result arrives
                                        // later through OnFileDownloaded, not from this call.
                                        Download.DownloadWalletFile(urlFile, urlFile.Count);
                                    }
                                    else
                                        AppUserFreindlyMessage.NullValueMessage();
                                }
                                else
                                    AppUserFreindlyMessage.NullValueMessage();
                            }
                            
                        }
                        else
                        {
                            Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
                        }
                    }
                    else
                    {
                        Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error);
                // Any exception during request building, the call or the link handling ends here
                // with a generic toast and a log entry.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Inserts thousands separators into a digit string. Inputs shorter than three characters
        /// or starting with '0' come back unchanged, null returns null, and an exception is logged
        /// and also returns null.
        /// </summary>
        public string AddComma(string text)
        {
            try
            {
                if (text != null)
                {
                    if (text?.Length < 3)
                    {
                        return text;
                    }

                    if (text[0] != '0')
                    {
                        int num = 0;
                        // Scans from the right end and inserts a comma before every third
                        // character. Each insert lands to the left of the positions still to be
                        // visited, so their indices stay valid. Tracing "1234567": at left 5 it
                        // becomes "1234,567", and at left 2 it becomes "1,234,567".
                        for (int left = text.Length; left > 1; left--)
                        {
                            num++;
                            if (num == 3)
                            {
                                text = text.Insert(left - 1, ",");
                                num = 0;
                            }
                        }

                        return text;
                    }

                    return text;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return null;
        }

        private async System.Threading.Tasks.Task AddToMobileGalleryImageFile()
        {
            if (IsBusy)
                return;

            try
            {
                // Set before the download starts and only cleared here on no connection or an
                // exception. A successful start leaves IsBusy set until OnFileDownloaded clears
                // it.
                IsBusy = true;

                using (new HUD())
                {
                    // Check if there is Internet connection
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        // If there is no Internet connection show a dialog to tell the user to turn on Internet and try again
                        AppUserFreindlyMessage.NetworErrorMessage();
                        IsBusy = false;
                        return;
                    }
                    // Drops the first four characters of the image source's string form to get the
                    // download address. A string shorter than four throws, and the catch below
                    // logs it.
                    string url = $"{_imageSourceLocation}".Substring(4);

                    // ConfigureAwait(false) lets the remainder continue off the UI context, and
                    // only the HUD disposal follows it.
                    await Download.DownloadFileAsync(url, Keys.SelroRiaMebershipCardFolder).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Raised by the file system service for both the gallery download and the wallet-file
        /// download. It maps the reported outcome to a toast and releases IsBusy.
        /// </summary>
        private void OnFileDownloaded(object sender, DownloadEventArgs e)
        {
            using (new HUD())
            {
                try
                {
                    IsBusy = true;

                    // A saved file takes priority over any error text. An ErrorMessage that
                    // matches none of the three known strings produces no toast.
                    if (e.FileSaved)
                    {
                        Resources.SuccessfullySavedin.ToToast();
                    }
                    else if (e.ErrorMessage == "ErrorWhileCreatingDirectory")
                    {
                        Resources.ErrorWhileCreatingDirectory.ToToast(ToastNotificationType.Warning);
                    }
                    else if (e.ErrorMessage == "FileDownloadFailed")
                    {
                        Resources.FileDownloadFailed.ToToast(ToastNotificationType.Warning);
                    }
                    else if (e.ErrorMessage == "ErrorOccuredWhileDownloading")
                    {
                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast();
                    }

                    // Clears the busy flag so either command can run again. If a toast throws
                    // first, the flag stays set and the exception is only logged.
                    IsBusy = false;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            }
        }
    }
}
