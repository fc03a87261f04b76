// Stand-in for Mono.Android's Android.App (Application, Activity, AlertDialog, PendingIntent,
// AlarmManager, ActivityManager, the manifest attributes): plain .NET, no Java behind it.
//
// HOW A HOST PLAYS ANDROID WITH THESE TYPES
//  1. Application: create the app's [Application] class (e.g. Activator.CreateInstance(type,
//     IntPtr.Zero, JniHandleOwnership.DoNotTransfer)); its constructor makes it Application.Context.
//     Then call app.OnCreate().
//  2. Activities: create the activity class (parameterless constructor), then
//     activity.Attach(app, intent) and drive it with the public Perform* methods:
//     PerformCreate(bundle), PerformStart(), PerformResume(), PerformPause(), PerformStop(),
//     PerformDestroy(), PerformNewIntent(intent), PerformActivityResult(requestCode, result, data),
//     and the public OnBackPressed() / OnRequestPermissionsResult(...). Each base lifecycle method
//     tells the Application's IActivityLifecycleCallbacks, as on the phone.
//  3. StartActivity / StartActivityForResult (on any Context) do not start anything: they put an
//     Activity.StartRequest (Caller, Intent, RequestCode, Options) on the static queue
//     Activity.Started and raise Activity.StartRequested. Intent.ComponentType is the activity class
//     (null for implicit intents such as ACTION_VIEW of a URL: the host shows or ignores those).
//  4. Finish(): IsFinishing becomes true and the activity is put on Activity.Finished; SetResult
//     stores ResultCode/ResultData for the host to hand to the caller's PerformActivityResult.
//     JavaSystem-style process exit is not simulated here.
//  5. Posted work (Handler.Post, RunOnUiThread from another thread, Toast timers) waits on
//     Android.OS.Looper.MainLooper; the host runs it with Looper.MainLooper.RunPending().
//  6. What is on screen for a host to print besides Forms: Android.Widget.Toast.Shown (toasts),
//     AlertDialog.Showing (open native dialogs, answer with dialog.Click(DialogButtonType)).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        internal static Application Current;
        static Application fallback;

        /// <summary>The application context: the app's Application object once it is created.</summary>
        public static new Context Context => Current ?? (fallback ?? (fallback = new Application(false)));

        Application(bool register) { }
        public Application() { Current = this; }
        public Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { Current = this; }

        public override Context ApplicationContext => this;
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }

        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (callbacks) callbacks.Add(callback); }
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (callbacks) callbacks.Remove(callback); }
        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] list;
            lock (callbacks) list = callbacks.ToArray();
            foreach (var c in list) call(c);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Activity : ContextThemeWrapper, LayoutInflater.IFactory2
    {
        /// <summary>One StartActivity call, waiting for the host.</summary>
        public sealed class StartRequest
        {
            public Context Caller { get; internal set; }
            public Intent Intent { get; internal set; }
            /// <summary>-1 for StartActivity, the request code for StartActivityForResult.</summary>
            public int RequestCode { get; internal set; }
            public Bundle Options { get; internal set; }
            public override string ToString() => Intent + " from " + Caller?.GetType().Name + " (request " + RequestCode + ")";
        }

        public static readonly ConcurrentQueue<StartRequest> Started = new ConcurrentQueue<StartRequest>();
        public static event Action<StartRequest> StartRequested;
        public static readonly ConcurrentQueue<Activity> Finished = new ConcurrentQueue<Activity>();
        /// <summary>SendBroadcast calls (Context.SendBroadcast), for a host that delivers them.</summary>
        public static event Action<Context, Intent> BroadcastSent;

        internal static void Request(Context caller, Intent intent, int requestCode, Bundle options)
        {
            if (intent == null) throw new Java.Lang.NullPointerException("intent");
            var request = new StartRequest { Caller = caller, Intent = intent, RequestCode = requestCode, Options = options };
            Started.Enqueue(request);
            StartRequested?.Invoke(request);
        }
        internal static void Broadcast(Context caller, Intent intent) => BroadcastSent?.Invoke(caller, intent);

        public Activity() { }
        public Activity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>Host side: ties the activity to its application and the intent that started it.</summary>
        public void Attach(Application application, Intent intent)
        {
            Application = application;
            Intent = intent ?? new Intent(application ?? Android.App.Application.Context, GetType());
        }

        public Application Application { get; private set; }
        public virtual Intent Intent { get; set; }
        public override Context ApplicationContext => (Context)Application ?? Android.App.Application.Context;
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public Result ResultCode { get; private set; } = Result.Canceled;
        public Intent ResultData { get; private set; }
        public virtual string Title { get; set; }
        /// <summary>
        /// Always null here, whereas Android gives the activity's action bar when its theme has
        /// one, so code that uses ActionBar without a null check fails in this stub.
        /// </summary>
        public virtual ActionBar ActionBar => null;
        public virtual FragmentManager FragmentManager { get; } = new FragmentManager();
        Window window;
        public virtual Window Window => window ?? (window = new Window(this));
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        /// <summary>
        /// Always null here; Android returns the focused view of the window.
        /// </summary>
        public virtual View CurrentFocus => null;
        /// <summary>
        /// Always the system class loader here, while on Android an activity returns the loader of
        /// the app's own code.
        /// </summary>
        public Java.Lang.ClassLoader ClassLoader => Java.Lang.ClassLoader.SystemClassLoader;
        public override Android.Content.Res.Resources.Theme Theme => theme ?? (theme = Resources.NewTheme());
        Android.Content.Res.Resources.Theme theme;

        Application App => Application ?? Android.App.Application.Current;

        // lifecycle: the virtuals the app overrides
        protected virtual void OnCreate(Bundle savedInstanceState) => App?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => App?.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnRestart() { }
        protected virtual void OnResume() => App?.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() => App?.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => App?.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() => App?.Dispatch(c => c.OnActivityDestroyed(this));
        protected virtual void OnSaveInstanceState(Bundle outState) => App?.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent ev) => false;

        // LayoutInflater.IFactory2: null lets the inflater create the view itself
        public virtual View OnCreateView(string name, Context context, Android.Util.IAttributeSet attrs) => null;
        public virtual View OnCreateView(View parent, string name, Context context, Android.Util.IAttributeSet attrs) => OnCreateView(name, context, attrs);

        // host side: drive the lifecycle
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformRestart() { OnRestart(); OnStart(); }
        public void PerformResume() { OnResume(); OnPostResume(); if (contentView != null) contentView.DispatchAttachedToWindow(); }
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformDestroy() { IsDestroyed = true; OnDestroy(); }
        public void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        // content
        View contentView;
        /// <summary>The view set by SetContentView (host side: what the activity shows natively).</summary>
        public View ContentView => contentView;
        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));
        public virtual void SetContentView(View view) { contentView = view; if (Window != null) Window.Content = view; }
        public virtual View FindViewById(int id) => contentView?.FindViewById(id);
        public virtual T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        // navigation
        public override void StartActivity(Intent intent) => Request(this, intent, -1, null);
        public virtual void StartActivity(Intent intent, Bundle options) => Request(this, intent, -1, options);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Request(this, intent, requestCode, null);
        public virtual void StartActivityForResult(Type type, int requestCode) => Request(this, new Intent(this, type), requestCode, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => Request(this, intent, requestCode, options);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Finished.Enqueue(this);
        }
        /// <summary>
        /// Both finish only this activity here; Android's FinishAffinity also finishes the
        /// activities below it with the same affinity, and FinishAndRemoveTask also removes its
        /// task.
        /// </summary>
        public virtual void FinishAffinity() => Finish();
        public virtual void FinishAndRemoveTask() => Finish();
        public virtual void MoveTaskToBack(bool nonRoot) { }
        /// <summary>
        /// Does nothing here; Android destroys and recreates the activity, running its lifecycle
        /// again.
        /// </summary>
        public virtual void Recreate() { }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }
        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        /// <summary>
        /// Every permission is granted here without a prompt, and the answer comes only after the
        /// host runs Looper.MainLooper.RunPending; on Android the user is asked and may deny.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Android.Content.PM.Permission.Granted).ToArray()));
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;
    }

    public class FragmentManager : Java.Lang.Object { }

    public class ActionBar : Java.Lang.Object
    {
        public virtual void SetIcon(Android.Graphics.Drawables.Drawable icon) { Icon = icon; }
        /// <summary>
        /// The resource id is ignored here; Android shows that drawable as the icon.
        /// </summary>
        public virtual void SetIcon(int resId) { }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public virtual string Title { get; set; }
        public virtual void Hide() { IsShowing = false; }
        public virtual void Show() { IsShowing = true; }
        public bool IsShowing { get; private set; } = true;
        public virtual void SetDisplayHomeAsUpEnabled(bool enabled) { }
    }

    public enum DialogButtonType { Negative = -2, Neutral = -3, Positive = -1 }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// Ignored here; Android then cancels the dialog on a touch outside its window.
        /// </summary>
        public virtual void SetCanceledOnTouchOutside(bool cancel) { }
        public virtual void Show() { IsShowing = true; lock (AlertDialog.showing) AlertDialog.showing.Add(this); }
        public virtual void Dismiss() { IsShowing = false; lock (AlertDialog.showing) AlertDialog.showing.Remove(this); }
        /// <summary>
        /// Hide dismisses the dialog and removes it from Showing here, whereas Android keeps the
        /// dialog and only hides its window.
        /// </summary>
        public virtual void Hide() => Dismiss();
        public virtual void Cancel() { if (Cancelable || IsShowing) Dismiss(); }
        public virtual void SetTitle(string title) => Title = title;
        public string Title { get; protected set; }
        public virtual void SetContentView(View view) => ContentView = view;
        public View ContentView { get; private set; }
        /// <summary>
        /// Always null here, unlike Android, where a dialog has its own window.
        /// </summary>
        public virtual Window Window => null;
    }

    public class AlertDialog : Dialog
    {
        internal static readonly List<Dialog> showing = new List<Dialog>();
        /// <summary>Dialogs now on screen (host side: print them, answer with Click).</summary>
        public static IReadOnlyList<Dialog> Showing { get { lock (showing) return showing.ToArray(); } }

        internal readonly Dictionary<DialogButtonType, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();
        public AlertDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public virtual void SetMessage(string message) => Message = message;
        public IEnumerable<(DialogButtonType type, string text)> Buttons => buttons.Select(b => (b.Key, b.Value.text));
        /// <summary>Host side: the user taps a button; the dialog closes and its listener runs.</summary>
        public void Click(DialogButtonType which)
        {
            Dismiss();
            if (buttons.TryGetValue(which, out var b)) b.handler?.Invoke(this, new DialogClickEventArgs((int)which));
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            /// <summary>
            /// The theme resource is ignored here; Android styles the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { dialog.SetContentView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtonType.Positive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtonType.Negative] = (text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtonType.Neutral] = (text, handler); return this; }
            /// <summary>
            /// Create returns the same dialog every time here, whereas Android builds a new dialog
            /// on each Create or Show call, so showing twice from one builder lists the dialog in
            /// Showing twice.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000, Mutable = 0x02000000 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags, string kind)
        { Context = context; RequestCode = requestCode; Intent = intent; Flags = flags; Kind = kind; }
        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }
        public string Kind { get; }
        /// <summary>
        /// The flags are stored but never acted on here, and each call makes a new object; on
        /// Android, matching intents and request codes give back the same PendingIntent,
        /// UpdateCurrent replaces its extras and NoCreate returns null when none exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "activity");
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "broadcast");
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "service");
        /// <summary>Fires the intent the way it was made for.</summary>
        public void Send()
        {
            // A service PendingIntent does nothing when sent here, unlike Android, which starts
            // the service.
            if (Kind == "activity") Activity.Request(Context, Intent, -1, null);
            else if (Kind == "broadcast") Context.SendBroadcast(Intent);
        }
        /// <summary>
        /// Does nothing here; on Android a cancelled PendingIntent can no longer be sent.
        /// </summary>
        public void Cancel() { }
    }

    public enum AlarmType { Rtc = 1, RtcWakeup = 0, ElapsedRealtime = 3, ElapsedRealtimeWakeup = 2 }

    public class AlarmManager : Java.Lang.Object
    {
        /// <summary>Alarms set (host side: fire them with PendingIntent.Send when their time comes).</summary>
        public readonly List<(AlarmType type, long triggerAtMillis, PendingIntent operation)> Alarms = new List<(AlarmType, long, PendingIntent)>();
        /// <summary>
        /// Each Set adds another entry here; Android first cancels an alarm already set for an
        /// equal PendingIntent, and Set, unlike SetExact, may fire late there.
        /// </summary>
        public virtual void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) { lock (Alarms) Alarms.Add((type, triggerAtMillis, operation)); }
        public virtual void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);
        /// <summary>
        /// Matches alarms by reference here, whereas Android cancels any alarm whose PendingIntent
        /// has an intent equal under Intent.filterEquals.
        /// </summary>
        public virtual void Cancel(PendingIntent operation) { lock (Alarms) Alarms.RemoveAll(a => a.operation == operation); }
    }

    public enum Importance { Foreground = 100, ForegroundService = 125, Visible = 200, Service = 300, Cached = 400, Gone = 1000 }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>Whether the app is in front: true while any activity is resumed (the host sets it as it drives the lifecycle).</summary>
        public static bool AppInForeground { get; set; } = true;

        public static void GetMyMemoryState(RunningAppProcessInfo outState)
        {
            outState.Importance = AppInForeground ? Importance.Foreground : Importance.Cached;
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
            public string ProcessName { get; set; }
        }
    }

    // manifest attributes (read by the build on the phone; kept here so the code compiles and a host can read them)
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; } = true;
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool HardwareAccelerated { get; set; }
        public string ParentActivity { get; set; }
        public string TaskAffinity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool HardwareAccelerated { get; set; }
        public bool LargeHeap { get; set; }
        public bool UsesCleartextTraffic { get; set; }
        public string NetworkSecurityConfig { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute() { }
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; } = true;
    }
}

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataScheme { get; set; }
        public string DataPath { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataPathPattern { get; set; }
        public string DataMimeType { get; set; }
        public string DataPort { get; set; }
        public string[] DataHosts { get; set; }
        public string[] DataSchemes { get; set; }
        public bool AutoVerify { get; set; }
        public int Priority { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }
}
