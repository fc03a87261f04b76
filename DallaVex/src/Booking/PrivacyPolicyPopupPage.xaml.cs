/*
 * Shows a privacy-consent popup whose choices are written straight to the shared Settings.Current
 * store. Accepting the policy records agreement, lets a background tap close the popup, and swaps
 * the visible layout through the view model. The two switches save notification and analytics
 * preferences as they toggle. Pressing back before agreeing closes the popup and exits the
 * application.
 */
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPopupPage
    {
        PrivacyPolicyPopupViewModel ViewModel;
        /// <summary>
        /// Resolved once per page as the global instance; the null-conditional call in the
        /// analytics handler skips it when nothing is registered.
        /// </summary>
        IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>(DependencyFetchTarget.GlobalInstance);
        public PrivacyPolicyPopupPage()
        {
            InitializeComponent();
            this.BindingContext = ViewModel = new PrivacyPolicyPopupViewModel();
            // Background taps cannot dismiss the popup until the policy is accepted, which turns
            // this back on.
            this.CloseWhenBackgroundIsClicked = false;
        }

        #region OverrideMethod

        protected override bool OnBackButtonPressed()
        {
            // Both branches pop the popup and return true, so the default back handling never
            // runs; only the not-yet-agreed branch also exits the application.
            if (Settings.Current.IsPrivacyPolicyAgreed == false)
            {
                PopupNavigation.Instance.PopAsync();
                DependencyService.Get<IAppVersionProvider>().ExitApplication();
                return true;
            }
            else
            {
                PopupNavigation.Instance.PopAsync();
                return true;
            }
        }
        #endregion OverrideMethod
        private void NotificationSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            var IsSwitchToggled = e.Value;
            try
            {
                // Switch on stores 1 and switch off stores 0 in this integer setting.
                if (IsSwitchToggled)
                {
                    Settings.Current.IsNotificationNotEnabled = 1;
                }
                else
                {
                    Settings.Current.IsNotificationNotEnabled = 0;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, e);
            }
        }
        private void AnalyticsSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            var IsSwitchToggled = e.Value;
            try
            {
                if (IsSwitchToggled)
                {
                    Settings.Current.IsAnalyticsEnabled = true;
                }
                else
                {
                    Settings.Current.IsAnalyticsEnabled = false;
                }
                // Runs after the new analytics value has been stored.
                oraclceDMP?.EnableAndDisableAnalytics();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, e);
            }
        }

        private void SaveSelection_Clicked(object sender, System.EventArgs e)
        {
            PopupNavigation.Instance.PopAsync();
        }

        #region EventHandler
        private void AcceptPrivacyPolicy_Clicked(object sender, System.EventArgs e)
        {
            Settings.Current.IsPrivacyPolicyAgreed = true;
            this.CloseWhenBackgroundIsClicked = true;
            // These view model flags are bound through BindingContext and swap the accept section
            // for the save-selection section.
            ViewModel.AcceptAprivacyPolicyLayout = false;
            ViewModel.SaveSelectionLayout = true;
        }
        #endregion EventHandler
    }
}
