/*
 * Backs the privacy-policy popup: it loads the analytics and notification switches from Settings,
 * chooses which layout to show based on whether the privacy policy has been agreed, and offers
 * commands that close the popup and then open the privacy policy or the terms and conditions page
 * modally. Both commands need a network connection and show the standard network error otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class PrivacyPolicyPopupViewModel : BaseViewModel
    {
        bool isAnalyticsEnabled;
        /// <summary>
        /// Backing store for IsNotificationEnabled, declared as a private auto-property rather than
        /// as a field.
        /// </summary>
        bool isNotificationEnabled { get; set; }
        bool _acceptAprivacyPolicyLayout, _saveSelectionLayout;

        public bool IsAnalyticsEnabled
        {
            get => isAnalyticsEnabled;

            set
            {
                isAnalyticsEnabled = value;
                SetPropertyChanged();
            }
        }

        public bool IsNotificationEnabled
        {
            get => isNotificationEnabled;

            set
            {
                isNotificationEnabled = value;
                SetPropertyChanged();
            }
        }

        public bool AcceptAprivacyPolicyLayout
        {
            get => _acceptAprivacyPolicyLayout;
            set
            {
                _acceptAprivacyPolicyLayout = value;
                SetPropertyChanged();
            }
        }

        public bool SaveSelectionLayout
        {
            get => _saveSelectionLayout;
            set
            {
                _saveSelectionLayout = value;
                SetPropertyChanged();
            }
        }

        public ICommand PrivacyPolicyCommand { get; private set; }

        public ICommand TermAndConditionCommand { get; private set; }

        public ICommand DesplayInfoCommand { get; private set; }

        public PrivacyPolicyPopupViewModel()
        {
            // The stored setting is numeric; the switch is on only when it equals 1, and any other
            // value, including 0, leaves it off.
            IsNotificationEnabled = Settings.Current.IsNotificationNotEnabled == 1;
            IsAnalyticsEnabled = Settings.Current.IsAnalyticsEnabled;

            PrivacyPolicyCommand = new Command(async () => await PrivacyPolicyButton_Tapped());
            TermAndConditionCommand = new Command(async () => await TermsAndConditions_Tapped());

            // Only the not-yet-agreed case sets the layout flags; when the policy is already
            // agreed, both keep their default value of false.
            if (!Settings.Current.IsPrivacyPolicyAgreed)
            {
                AcceptAprivacyPolicyLayout = true;
                SaveSelectionLayout = false;
            }
        }

        async Task PrivacyPolicyButton_Tapped()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // The popup is closed, with animation, before the modal page is pushed, so it is
            // already gone when the new page opens.
            await PopupNavigation.Instance.PopAsync(true);
            await PageService.GetPageServiceInstance.OnPushModalAsync(new PrivacyPolicyPage(true));

        }
        async Task TermsAndConditions_Tapped()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            await PopupNavigation.Instance.PopAsync(true);
            await PageService.GetPageServiceInstance.OnPushModalAsync(new TermsAndConditionsPage());
        }
    }
}
