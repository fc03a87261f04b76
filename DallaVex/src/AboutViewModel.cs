/*
 * Backs an about screen by building display strings for the welcome text and the app version. When
 * shared about-state has flagged a recommended update, it also copies that state's download path,
 * message and target version so the view can offer an upgrade. The constructor wires three
 * commands, and each checks network connectivity before acting: two push pages through the shared
 * page service and one opens the download URI. Setup runs inside a try block that logs failures
 * instead of throwing, so properties after a failing step stay unset.
 */
using DallaVex.Models.Other;
using DallaVex.Shared;
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
    public class AboutViewModel : BaseViewModel
    {
        private string appVersion;
        private string upgradeMessage;
        private string welcomeMessage;
        private string updateToVersion;
        private string appDownloadPath;

        /// <summary>
        /// Holds the value exposed by IsRecommendForUpdate; assigning this directly raises no
        /// change notification, so the view only sees updates made through IsRecommendForUpdate.
        /// </summary>
        public bool isRecommendForUpdate { get; set; }

        public string AppVersion
        {
            get { return appVersion; }
            set
            {
                appVersion = value;
                SetPropertyChanged();//raise the property changed event
            }
        }

        public string UpgradeMessage
        {
            get { return upgradeMessage; }
            set
            {
                upgradeMessage = value;
                SetPropertyChanged();//raise the property changed event
            }
        }

        public string UpdateToVersion
        {
            get { return updateToVersion; }
            set
            {
                updateToVersion = value;
                SetPropertyChanged();//raise the property changed event
            }
        }

        /// <summary>
        ///     Public and mutable property. getter and setter both exist
        /// </summary>
        public string AppDownloadPath
        {
            get { return appDownloadPath; }
            set
            {
                appDownloadPath = value;
                SetPropertyChanged();//raise the property changed event
            }
        }

        /// <summary>
        ///     Public and mutable property. getter and setter both exist
        /// </summary>
        public string WelcomeMessage
        {
            get { return welcomeMessage; }
            set
            {
                welcomeMessage = value;
                SetPropertyChanged();//raise the property changed event
            }
        }

        public bool IsRecommendForUpdate
        {
            get { return isRecommendForUpdate; }
            set
            {
                isRecommendForUpdate = value;
                SetPropertyChanged();//raise the property changed event
            }
        }


        public ICommand OnPrivacyPolicyCommand { get; private set; }
		public ICommand OnTermsAndConditionsCommand { get; private set; }
      public ICommand UpdateToLatestVersionCommand { get; set; }

		ILiveChat GetChat = DependencyService.Get<ILiveChat>();
        /// <summary>
        /// Constructor responsible in intializing the input elements
        /// </summary>
        public AboutViewModel()
        {

            try
            {
                OnTermsAndConditionsCommand = new Command(async () => await TermsAndConditions_Tapped());
                OnPrivacyPolicyCommand = new Command(async () => await PrivacyPolicyButton_Clicked());
              UpdateToLatestVersionCommand = new Command(async () => await UpdateToLatestVersionButton_Clicked());

                // Only the two platform names are matched; on any other platform WelcomeMessage
                // stays null.
                if (Device.RuntimePlatform == "Android")
                {
                    WelcomeMessage = Resources.WelcomeToRaldaVelAppForAndroid;
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    WelcomeMessage = Resources.WelcomeToRaldaVelAppForiOS;
                }

                // If the provider reports version "1.2" and build "34", the result is the label
                // followed by " 1.2 (34)". If no provider is registered, the null-conditional
                // parts concatenate as empty text, giving the label followed by "  ()".
                AppVersion = Resources.AppVersion + " " + DependencyService.Get<IAppVersionProvider>()?.AppVersion + " (" + DependencyService.Get<IAppVersionProvider>()?.AppBuild + ")";






				// The shared response fields are read only when the global flag is set; otherwise
				// all three update properties stay null and IsRecommendForUpdate keeps its default
				// false.
				if (AboutGlobalVariables.GetGlobalVariablesInstance.IsRecommendForUpdate)
				{
					AppDownloadPath = AboutGlobalVariables.GetGlobalVariablesInstance.appVersionResponse?.AppPath;
					UpgradeMessage = AboutGlobalVariables.GetGlobalVariablesInstance.appVersionResponse?.UpgaradeMessage;
					// UpdateToVersion is set only when a version string exists, so a missing
					// version leaves it null and blocks the flag below.
					if (AboutGlobalVariables.GetGlobalVariablesInstance?.appVersionResponse?.AppVersion != null)
					{
						UpdateToVersion = Resources.UpgradeTo + " " + AboutGlobalVariables.GetGlobalVariablesInstance.appVersionResponse?.AppVersion;
					}
					// The view's update option is enabled only when path, message and target
					// version are all present; any one null keeps it hidden.
					if (AppDownloadPath != null && UpgradeMessage != null && UpdateToVersion != null)
					{
						IsRecommendForUpdate = true;
					}
				}


			}
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        private async Task UpdateToLatestVersionButton_Clicked()
        {
            // When offline, the user gets the network message and no URI is opened.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

			if (AppDownloadPath != null)
			{
				Uri uri;

				// RelativeOrAbsolute lets TryCreate accept a relative string as well as a full
				// URL; if parsing fails, the tap does nothing.
				if (AppDownloadPath != null && Uri.TryCreate(AppDownloadPath, UriKind.RelativeOrAbsolute, out uri))
				{
					Device.OpenUri(uri ?? new Uri(AppDownloadPath));
				}
			}
        }

        private async Task PrivacyPolicyButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // The page is built fresh on each tap and pushed onto the shared navigation stack.
            var privacyPolicyPage = new DallaVex.Booking.PrivacyPolicyPage(false);
			await PageService.GetPageServiceInstance.OnPushAsync(privacyPolicyPage);
        }

		/// <summary>
		/// Terms and conditions button tapped.
		/// </summary>
		private async Task TermsAndConditions_Tapped()
		{
			if (!CrossConnectivity.Current.IsConnected)
			{
				AppUserFreindlyMessage.NetworErrorMessage();
				return;
			}
            var termsAndConditionsPage = new TermsAndConditionsPage();
			await PageService.GetPageServiceInstance.OnPushAsync(termsAndConditionsPage);
		}
    }
}
