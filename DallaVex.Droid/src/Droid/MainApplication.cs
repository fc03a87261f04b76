/*
 * Starts the app process by hooking up current-activity tracking, starting the Airship push SDK,
 * and saving and registering the push channel id. Lifecycle callbacks then keep the current
 * activity up to date and report each started activity as a screen view. A startup error is logged
 * and swallowed, so later startup steps are skipped but the app keeps running.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.OS;
using DallaVex.Shared;
using Plugin.CurrentActivity;
using UrbanAirship;

namespace DallaVex.Droid
{
    [Application]
    public class MainApplication : global::Android.App.Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Set by the constructor; getInstance returns null until the runtime has created the
        /// application.
        /// </summary>
        private static MainApplication instance;

        /// <summary>
        /// The runtime uses this handle-based constructor to create the managed application object.
        /// </summary>
        public MainApplication(IntPtr handle, global::Android.Runtime.JniHandleOwnership transer)
            : base(handle, transer)
        {
            instance = this;
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        public static MainApplication getInstance()
        {
            return instance;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            try
            {
                CrossCurrentActivity.Current.Init(this);
                // Registering this object makes the On* methods below run for every activity in
                // the process.
                RegisterActivityLifecycleCallbacks(this);

                var config = new AirshipConfigOptions.Builder()
                    .SetInProduction(true)
                    .SetDevelopmentAppKey("YOUR_DEVELOPMENT_APP_KEY")
                    .SetDevelopmentAppSecret("YOUR_DEVELOPMENT_APP_SECRET")
                    .SetProductionAppKey("YOUR_PRODUCTION_APP_KEY")
                    .SetProductionAppSecret("YOUR_PRODUCTION_APP_SECRET")
                    .SetNotificationIcon(Resource.Drawable.ic_launcher_transparent)
                    .SetFcmSenderId("YOUR_FCM_SENDER_ID")
                    .Build();

                // The callback turns on user notifications once takeoff has finished.
                UAirship.TakeOff(this, config, airship =>
                {
                    airship.PushManager.UserNotificationsEnabled = true;      
                });

                // The channel id is saved to shared settings before it is passed to device
                // registration.
                var channelId = UAirship.Shared().PushManager.ChannelId;
                Settings.Current.ChannelId = channelId;
                UrbanAirshipReceiver.RegisterDevice(channelId);
            }
            catch (Exception e)
            {
                // The log is tagged with this class's full type name.
                Utility.ErrorLog(e, GetType().FullName);
            }

        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            // Matches the registration done in OnCreate.
            this.UnregisterActivityLifecycleCallbacks(this);

        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Created, started and resumed all point the plugin at this activity, so it tracks the
            // latest one to come forward.
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;

        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;

            // The screen name is the activity's simple Java class name.
            UAirship
                .Shared()
                .Analytics
                .TrackScreen(activity.Class.SimpleName);
        }

        public void OnActivityStopped(Activity activity)
        {
        }
    }

}
