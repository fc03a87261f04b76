/*
 * Settings screen code-behind that turns switch and tap events into values stored on
 * Settings.Current and keeps its view model in step. Each constructor fetches the global
 * IOraclceDMP instance, loads the XAML and runs Initialize, logging any exception instead of
 * throwing. The language setting is prepared each time the page appears. The switch handlers share
 * a pattern: the first on-event after load, flagged by a view model property, returns early if the
 * stored setting is already on, so binding the saved state does not repeat side effects.
 * Notification changes subscribe or unsubscribe the device, and analytics changes are passed on to
 * IOraclceDMP.
 */
using System;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class SettingsPage : SettingsPageXaml
    {
        /// <summary>
        /// Global instance looked up in each constructor; it may be null, which is why the
        /// analytics handlers check it before use.
        /// </summary>
        private IOraclceDMP oraclceDMP;

        public SettingsPage(bool? showCustomNotifLocalLanguage)
        {
            oraclceDMP = DependencyService.Get<IOraclceDMP>(DependencyFetchTarget.GlobalInstance);
            try
            {
                if(Device.RuntimePlatform == "Android")
                {
                    ViewModel.PlatformAndroid = true;
                }
                // Only presence is tested, so passing false enables the option just as true does;
                // null leaves it unset.
                if (showCustomNotifLocalLanguage.HasValue) 
                {
                    ViewModel.ShowCustomNotifLocalLanguage = true;
                }
                InitializeComponent();
                Initialize();
            }
            catch (Exception ex)
            {
                // The log tag is the type's full name plus its short name, for example
                // DallaVex.SettingsPage.SettingsPage.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        public SettingsPage()
        {
            oraclceDMP = DependencyService.Get<IOraclceDMP>(DependencyFetchTarget.GlobalInstance);
            try
            {
                InitializeComponent();
                Initialize();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Only defers to the base; both constructors call it right after InitializeComponent.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so returning to the page prepares the
            // language setting again.
            ViewModel.PrepareLanguageSetting();
        }

        void NotificationSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            bool isSwitchOn = e.Value;

            try
            {
                if (isSwitchOn)
                {
                    // The first on-event after load may come from binding the stored state; if the
                    // stored value is already nonzero, the device is treated as subscribed and no
                    // request is sent.
                    if (ViewModel.IsPageLoadedNotification)
                    {                        
                        ViewModel.IsPageLoadedNotification = false;
                        if (Settings.Current.IsNotificationNotEnabled != 0)
                        {
                            return;
                        }
                    }
                    // In this handler, 1 is written when the switch is on and 0 when it is off.
                    Settings.Current.IsNotificationNotEnabled = 1;
                    // The task is discarded, so the handler returns before the request finishes
                    // and only synchronous exceptions reach the catch below.
                    _ = new PushNotificationService(new ApiPushNotificationService()).SubscribeDeviceForPushNotificationAsync(Fusillade.Priority.UserInitiated, PushNotificationDevice(), "Bearer OAUTH-TOKEN");
                }
                else
                {
                    Settings.Current.IsNotificationNotEnabled = 0;
                    _ = new PushNotificationService(new ApiPushNotificationService()).UnsubscribeDeviceForPushNotificationAsync(Fusillade.Priority.UserInitiated, PushNotificationDevice(), "Bearer OAUTH-TOKEN");
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", e);
            }
        }

        /// <summary>
        /// Builds the request from the stored channel id and language; any platform other than iOS
        /// is reported as Android.
        /// </summary>
        static PushNotificationRequest PushNotificationDevice() => new PushNotificationRequest
        {
            DeviceId = Settings.Current.ChannelId, Language = Settings.Current.Language,
            Platform = Device.RuntimePlatform == Device.iOS ? Shared.AppPlatform.IOS : Shared.AppPlatform.Android,
        };

        void AnalyticsSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            bool isSwitchOn = e.Value;

            try
            {
                if (isSwitchOn)
                {
                    if (ViewModel.IsPageLoadedAnalytics)
                    {
                        ViewModel.IsPageLoadedAnalytics = false;
                        if (Settings.Current.IsAnalyticsEnabled == true)
                        {
                            return;
                        }
                    }
                    Settings.Current.IsAnalyticsEnabled = true;
                }
                else
                {
                    Settings.Current.IsAnalyticsEnabled = false;
                }
                // Skipped when no instance was registered; otherwise IOraclceDMP is told only
                // after the stored flag has changed.
                if (oraclceDMP != null)
                {
                    oraclceDMP.EnableAndDisableAnalytics();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", e);
            }
        }

        /// <summary>
        /// Flips the stored flag whatever the switch shows, with no page-load guard and no
        /// try/catch, then informs IOraclceDMP the same way the toggle handler does.
        /// </summary>
        void AnalyticsSwitch_Tapped(object sender, EventArgs e)
        {
            if (Settings.Current.IsAnalyticsEnabled == true)
            {
                Settings.Current.IsAnalyticsEnabled = false;
            }
            else
            {
                Settings.Current.IsAnalyticsEnabled = true;
            }
            if (oraclceDMP != null)
            {
                oraclceDMP.EnableAndDisableAnalytics();
            }
        }

        void LocalCalendarSetting_Toggled(object sender, ToggledEventArgs e)
        {
            bool isSwitchOn = e.Value;

            try
            {
                if (isSwitchOn)
                {
                    if (ViewModel.IsPageLoadedLanguage)                    
                    {
                        ViewModel.IsPageLoadedLanguage = false;
                        // When the stored setting is already on, only the view model flag is
                        // restored and ShowDateTimeInEthiopianCalendar is left as it was.
                        if (Settings.Current.IsSettingEnabledToShowInEthiopianCalendar == true)
                        {
                            ViewModel.IsLocalCalendarSettingEnabled = true;
                            return;
                        }
                    }
                    // On each user change, both calendar settings and the view model flag are set
                    // to the same value.
                    Settings.Current.ShowDateTimeInEthiopianCalendar = true;
                    Settings.Current.IsSettingEnabledToShowInEthiopianCalendar = true;
                    ViewModel.IsLocalCalendarSettingEnabled = true;
                }
                else
                {
                    Settings.Current.ShowDateTimeInEthiopianCalendar = false;
                    Settings.Current.IsSettingEnabledToShowInEthiopianCalendar = false;
                    ViewModel.IsLocalCalendarSettingEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", e);
            }
        }

        void BtnCopyClickAsync(object sender, EventArgs e)
        {
            // Clipboard access and the toast run on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {

                Xamarin.Essentials.Clipboard.SetTextAsync(ViewModel.RiskifiedSessionId);
                // The toast appears only if the clipboard reports text; the value read back is not
                // used.
                if (Xamarin.Essentials.Clipboard.HasText)
                {
                    await Xamarin.Essentials.Clipboard.GetTextAsync();
                    Shared.Extensions.ToToast("Riskified Session Id coped");
                }
            });
        }
    }

    /// <summary>
    /// Non-generic base binding SettingsPage to SettingsViewModel through BaseContentPage; the
    /// partial SettingsPage above derives from it.
    /// </summary>
    public class SettingsPageXaml : BaseContentPage<SettingsViewModel>
    {
        public SettingsPageXaml()
        {
        }
    }
}
