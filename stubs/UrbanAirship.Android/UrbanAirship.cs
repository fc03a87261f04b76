// Stand-in for the Urban Airship Android SDK binding (UrbanAirship, UrbanAirship.Push,
// UrbanAirship.Analytics, UrbanAirship.Actions): plain, no push service behind it.
// TakeOff makes the shared UAirship with a channel id of this installation; analytics keep what is
// tracked (Analytics.Screens, Analytics.Events). A host delivers a push the way the SDK's
// broadcasts do: build an Intent with AirshipReceiver.ActionPushReceived / ActionNotificationOpened
// / ActionNotificationDismissed and the push extras (AirshipReceiver.CreatePushIntent helps), and
// hand it to the app's receiver's OnReceive(context, intent).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.OS;

namespace UrbanAirship
{
    public class AirshipConfigOptions : Java.Lang.Object
    {
        public bool InProduction { get; private set; }
        public string DevelopmentAppKey { get; private set; }
        public string DevelopmentAppSecret { get; private set; }
        public string ProductionAppKey { get; private set; }
        public string ProductionAppSecret { get; private set; }
        public int NotificationIcon { get; private set; }
        public string FcmSenderId { get; private set; }
        public string AppKey => InProduction ? ProductionAppKey : DevelopmentAppKey;
        public string AppSecret => InProduction ? ProductionAppSecret : DevelopmentAppSecret;

        public class Builder : Java.Lang.Object
        {
            readonly AirshipConfigOptions o = new AirshipConfigOptions();
            public Builder SetInProduction(bool value) { o.InProduction = value; return this; }
            public Builder SetDevelopmentAppKey(string value) { o.DevelopmentAppKey = value; return this; }
            public Builder SetDevelopmentAppSecret(string value) { o.DevelopmentAppSecret = value; return this; }
            public Builder SetProductionAppKey(string value) { o.ProductionAppKey = value; return this; }
            public Builder SetProductionAppSecret(string value) { o.ProductionAppSecret = value; return this; }
            public Builder SetNotificationIcon(int value) { o.NotificationIcon = value; return this; }
            public Builder SetFcmSenderId(string value) { o.FcmSenderId = value; return this; }
            public AirshipConfigOptions Build()
            {
                if (string.IsNullOrEmpty(o.AppKey) || string.IsNullOrEmpty(o.AppSecret))
                    throw new Java.Lang.IllegalArgumentException("Application configuration is invalid: app key and secret are required");
                return o;
            }
        }
    }

    public class UAirship : Java.Lang.Object
    {
        static UAirship shared;
        UAirship(Application application, AirshipConfigOptions options) { Application = application; AirshipConfigOptions = options; }
        public Application Application { get; }
        public AirshipConfigOptions AirshipConfigOptions { get; }
        public UrbanAirship.Push.PushManager PushManager { get; } = new UrbanAirship.Push.PushManager();
        public UrbanAirship.Analytics.Analytics Analytics { get; } = new UrbanAirship.Analytics.Analytics();
        public static bool IsFlying => shared != null;

        public static void TakeOff(Application application, AirshipConfigOptions options, Action<UAirship> readyCallback)
        {
            if (shared == null) shared = new UAirship(application, options);
            // The callback runs synchronously here, before TakeOff returns, whereas the SDK calls
            // it once takeoff completes, which can be later. A second TakeOff keeps the first
            // UAirship and its options, and still hands it to the new callback.
            readyCallback?.Invoke(shared);
        }
        public static void TakeOff(Application application, AirshipConfigOptions options) => TakeOff(application, options, null);

        public static UAirship Shared()
        {
            if (shared == null) throw new Java.Lang.IllegalStateException("Take off must be called before shared()");
            return shared;
        }
    }

    /// <summary>Receives the SDK's push broadcasts and calls the matching On... method.</summary>
    public abstract class AirshipReceiver : BroadcastReceiver
    {
        public const string ActionChannelUpdated = "com.urbanairship.push.CHANNEL_UPDATED";
        public const string ActionPushReceived = "com.urbanairship.push.RECEIVED";
        public const string ActionNotificationOpened = "com.urbanairship.push.OPENED";
        public const string ActionNotificationDismissed = "com.urbanairship.push.DISMISSED";
        public const string ExtraNotificationId = "com.urbanairship.push.NOTIFICATION_ID";
        public const string ExtraNotificationButtonId = "com.urbanairship.push.EXTRA_NOTIFICATION_BUTTON_ID";
        public const string ExtraChannelId = "com.urbanairship.push.EXTRA_CHANNEL_ID";
        public const string ExtraChannelCreated = "com.urbanairship.push.EXTRA_CHANNEL_CREATE_REQUEST";
        public const string ExtraError = "com.urbanairship.push.EXTRA_ERROR";

        /// <summary>Host side: a push broadcast as the SDK sends it. alert/title/actions (JSON object of action name to value) and extras.</summary>
        public static Intent CreatePushIntent(string action, string alert, string title = null, string actionsJson = null, IDictionary<string, string> extras = null, int notificationId = 1000)
        {
            var intent = new Intent(action);
            intent.PutExtra(UrbanAirship.Push.PushMessage.ExtraAlert, alert);
            if (title != null) intent.PutExtra(UrbanAirship.Push.PushMessage.ExtraTitle, title);
            if (actionsJson != null) intent.PutExtra(UrbanAirship.Push.PushMessage.ExtraActions, actionsJson);
            if (extras != null) foreach (var kv in extras) intent.PutExtra(kv.Key, kv.Value);
            intent.PutExtra(ExtraNotificationId, notificationId);
            return intent;
        }

        /// <summary>Host side: whether the receiver handled the last opened notification (false: the SDK opens the app's launch activity).</summary>
        public static bool LastOpenedHandled { get; private set; }

        public override void OnReceive(Context context, Intent intent)
        {
            var message = new UrbanAirship.Push.PushMessage(intent.Extras ?? new Bundle());
            var info = new NotificationInfo(message, intent.GetIntExtra(ExtraNotificationId, -1));
            switch (intent.Action)
            {
                case ActionPushReceived:
                    OnPushReceived(context, message, intent.HasExtra(ExtraNotificationId));
                    if (intent.HasExtra(ExtraNotificationId)) OnNotificationPosted(context, info);
                    break;
                case ActionNotificationOpened:
                    var button = intent.GetStringExtra(ExtraNotificationButtonId);
                    // Every button is reported as a foreground button here, whereas the SDK reads
                    // that from the broadcast.
                    LastOpenedHandled = button != null ? OnNotificationOpened(context, info, new ActionButtonInfo(button, true)) : OnNotificationOpened(context, info);
                    break;
                case ActionNotificationDismissed:
                    OnNotificationDismissed(context, info);
                    break;
                case ActionChannelUpdated:
                    var channel = intent.GetStringExtra(ExtraChannelId);
                    if (intent.HasExtra(ExtraError) || channel == null) OnChannelRegistrationFailed(context);
                    else if (intent.GetBooleanExtra(ExtraChannelCreated, false)) OnChannelCreated(context, channel);
                    else OnChannelUpdated(context, channel);
                    break;
            }
        }

        protected virtual void OnChannelCreated(Context context, string channelId) { }
        protected virtual void OnChannelUpdated(Context context, string channelId) { }
        protected virtual void OnChannelRegistrationFailed(Context context) { }
        protected virtual void OnPushReceived(Context context, UrbanAirship.Push.PushMessage message, bool notificationPosted) { }
        protected virtual void OnNotificationPosted(Context context, NotificationInfo notificationInfo) { }
        protected virtual bool OnNotificationOpened(Context context, NotificationInfo notificationInfo) => false;
        protected virtual bool OnNotificationOpened(Context context, NotificationInfo notificationInfo, ActionButtonInfo actionButtonInfo) => false;
        protected virtual void OnNotificationDismissed(Context context, NotificationInfo notificationInfo) { }

        public class NotificationInfo : Java.Lang.Object
        {
            public NotificationInfo(UrbanAirship.Push.PushMessage message, int notificationId) { Message = message; NotificationId = notificationId; }
            public UrbanAirship.Push.PushMessage Message { get; }
            public int NotificationId { get; }
            public string NotificationTag => null;
        }

        public class ActionButtonInfo : Java.Lang.Object
        {
            public ActionButtonInfo(string buttonId, bool isForeground) { ButtonId = buttonId; IsForeground = isForeground; }
            public string ButtonId { get; }
            public bool IsForeground { get; }
        }
    }
}

namespace UrbanAirship.Actions
{
    /// <summary>An action's argument: a JSON value.</summary>
    public class ActionValue : Java.Lang.Object
    {
        readonly JsonElement? value;
        public ActionValue(JsonElement? value) { this.value = value; }
        public bool IsNull => value == null || value.Value.ValueKind == JsonValueKind.Null;
        public string String => value?.ValueKind == JsonValueKind.String ? value.Value.GetString() : null;
        public string GetString(string defaultValue) => String ?? defaultValue;
        public override string ToString() => value?.ToString();
    }
}

namespace UrbanAirship.Push
{
    public class PushManager : Java.Lang.Object
    {
        public bool UserNotificationsEnabled { get; set; }
        public bool PushEnabled { get; set; } = true;
        /// <summary>This installation's channel id.</summary>
        public string ChannelId { get; } = Guid.NewGuid().ToString();
        public bool IsOptIn => UserNotificationsEnabled && PushEnabled;
    }

    public class PushMessage : Java.Lang.Object
    {
        public const string ExtraAlert = "com.urbanairship.push.ALERT";
        public const string ExtraTitle = "com.urbanairship.title";
        public const string ExtraActions = "com.urbanairship.actions";
        public const string ExtraSendId = "com.urbanairship.push.PUSH_ID";

        readonly Bundle bundle;
        public PushMessage(Bundle pushBundle) { bundle = pushBundle ?? new Bundle(); }
        public Bundle PushBundle => bundle;
        public string Alert => bundle.GetString(ExtraAlert);
        public string Title => bundle.GetString(ExtraTitle);
        public string SendId => bundle.GetString(ExtraSendId);
        public string GetExtra(string key) => bundle.Get(key)?.ToString();
        public string GetExtra(string key, string defaultValue) => GetExtra(key) ?? defaultValue;

        /// <summary>The push's actions (name to value), from its actions JSON.</summary>
        public IDictionary<string, UrbanAirship.Actions.ActionValue> Actions
        {
            get
            {
                var result = new Dictionary<string, UrbanAirship.Actions.ActionValue>();
                var json = bundle.GetString(ExtraActions);
                if (string.IsNullOrEmpty(json)) return result;
                try
                {
                    using (var doc = JsonDocument.Parse(json))
                        foreach (var p in doc.RootElement.EnumerateObject())
                            result[p.Name] = new UrbanAirship.Actions.ActionValue(p.Value.Clone());
                }
                catch (JsonException) { }
                return result;
            }
        }
    }
}

namespace UrbanAirship.Analytics
{
    public class Analytics : Java.Lang.Object
    {
        public bool Enabled { get; set; } = true;
        public bool AutoTrackAdvertisingIdEnabled { get; set; }
        public readonly List<string> Screens = new List<string>();
        public readonly List<CustomEvent> Events = new List<CustomEvent>();
        public readonly Dictionary<string, string> AssociatedIdentifiers = new Dictionary<string, string>();

        public void TrackScreen(string screen) { if (Enabled) lock (Screens) Screens.Add(screen); }
        public void AddEvent(CustomEvent e) { if (Enabled) lock (Events) Events.Add(e); }
        public AssociatedIdentifiersEditor EditAssociatedIdentifiers() => new AssociatedIdentifiersEditor(this);
    }

    public class AssociatedIdentifiersEditor : Java.Lang.Object
    {
        readonly Analytics owner;
        readonly Dictionary<string, string> pending = new Dictionary<string, string>();
        internal AssociatedIdentifiersEditor(Analytics owner) { this.owner = owner; }
        public AssociatedIdentifiersEditor AddIdentifier(string key, string value) { pending[key] = value; return this; }
        public AssociatedIdentifiersEditor RemoveIdentifier(string key) { pending[key] = null; return this; }
        public void Apply()
        {
            lock (owner.AssociatedIdentifiers)
                foreach (var kv in pending)
                    if (kv.Value == null) owner.AssociatedIdentifiers.Remove(kv.Key); else owner.AssociatedIdentifiers[kv.Key] = kv.Value;
        }
    }

    public class CustomEvent : Java.Lang.Object
    {
        CustomEvent(string name, double? value, IDictionary<string, object> properties) { EventName = name; EventValue = value; Properties = properties; }
        public string EventName { get; }
        public double? EventValue { get; }
        public IDictionary<string, object> Properties { get; }

        public static Builder NewBuilder(string eventName) => new Builder(eventName);
        /// <summary>Adds the event to the shared UAirship's analytics.</summary>
        public CustomEvent Track() { UAirship.Shared().Analytics.AddEvent(this); return this; }

        public class Builder : Java.Lang.Object
        {
            readonly string name;
            double? value;
            readonly Dictionary<string, object> properties = new Dictionary<string, object>();
            public Builder(string eventName)
            {
                if (string.IsNullOrEmpty(eventName) || eventName.Length > 255) throw new Java.Lang.IllegalArgumentException("Event name must not be null, empty, or larger than 255 characters.");
                name = eventName;
            }
            public Builder SetEventValue(double v) { value = v; return this; }
            public Builder SetEventValue(int v) { value = v; return this; }
            public Builder AddProperty(string key, string v) { properties[key] = v; return this; }
            public Builder AddProperty(string key, int v) { properties[key] = v; return this; }
            public Builder AddProperty(string key, long v) { properties[key] = v; return this; }
            public Builder AddProperty(string key, double v) { properties[key] = v; return this; }
            public Builder AddProperty(string key, bool v) { properties[key] = v; return this; }
            /// <summary>
            /// Properties are copied, so later AddProperty calls on the same Builder leave events
            /// already built unchanged. The event name is checked, but values and property counts
            /// are not checked, unlike in the SDK.
            /// </summary>
            public CustomEvent Build() => new CustomEvent(name, value, new Dictionary<string, object>(properties));
        }
    }
}
