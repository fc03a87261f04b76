// Stand-in for Mono.Android's Android.Content (Context, ContextWrapper, Intent, ComponentName,
// ContentResolver, ContentValues, ISharedPreferences, BroadcastReceiver, IDialogInterface):
// plain .NET, no Java behind it.
//
// How a host follows the app (see Android/App.cs for the whole story): every StartActivity /
// StartActivityForResult made through any Context is queued in Android.App.Activity.Started;
// the host reads the queued Intent (Intent.ComponentType names the activity class) and drives
// the lifecycle of the activity it creates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Content
{
    /// <summary>
    /// Mimics the Android.Content classes in memory: intents, preferences and content rows live in
    /// process dictionaries, and media files go under the temp directory.
    /// </summary>
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string WindowService = "window";
        public const string ClipboardService = "clipboard";
        public const string LayoutInflaterService = "layout_inflater";

        public Context() { }
        public Context(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

        Android.Content.Res.Resources resources;
        public virtual Android.Content.Res.Resources Resources => resources ?? (resources = new Android.Content.Res.Resources());
        public virtual Android.Content.Res.AssetManager Assets => Resources.Assets;
        public virtual Android.Content.Res.Resources.Theme Theme => Resources.DefaultTheme;
        public virtual ContentResolver ContentResolver => ContentResolver.Shared;
        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Shared;
        public virtual string PackageName => Android.Content.PM.PackageManager.Shared.ManifestPackage;
        /// <summary>
        /// With no Application.Current this returns the context itself, where Android always hands
        /// back the application's context.
        /// </summary>
        public virtual Context ApplicationContext => (Context)Android.App.Application.Current ?? this;
        public virtual string GetString(int resId) => Resources.GetString(resId);

        static readonly Dictionary<string, object> services = new Dictionary<string, object>();
        /// <summary>
        /// Only alarm and activity give a service here, one instance shared by every context; any
        /// other name, such as connectivity or notification, gives null, unlike Android.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    switch (name)
                    {
                        case AlarmService: service = new Android.App.AlarmManager(); break;
                        case ActivityService: service = new Android.App.ActivityManager(); break;
                        default: return null;
                    }
                    services[name] = service;
                }
                return (Java.Lang.Object)service;
            }
        }

        /// <summary>
        /// The mode is ignored and values stay in memory for the process, unlike Android, which
        /// saves each named store to storage.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        /// <summary>Queues the request in Activity.Started for the host to follow.</summary>
        public virtual void StartActivity(Intent intent) => Android.App.Activity.Request(this, intent, -1, null);
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SendBroadcast(Intent intent) => Android.App.Activity.Broadcast(this, intent);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        public ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public Context BaseContext { get; protected set; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, Type type) { PackageName = context?.PackageName; ClassName = type.FullName; ComponentType = type; }
        public string PackageName { get; }
        public string ClassName { get; }
        public Type ComponentType { get; }
        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, MultipleTask = 0x08000000,
        ClearTop = 0x04000000, ForwardResult = 0x02000000, ReorderToFront = 0x00020000, ClearTask = 0x00008000,
        GrantReadUriPermission = 0x00000001, GrantWriteUriPermission = 0x00000002
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        /// <summary>
        /// Package and ChooserTarget are not copied, unlike Android's copy constructor, which keeps
        /// the package.
        /// </summary>
        public Intent(Intent other)
        {
            Action = other.Action; Data = other.Data; Type = other.Type; Component = other.Component; Flags = other.Flags;
            Extras = other.Extras == null ? null : new Android.OS.Bundle(other.Extras);
            categories.AddRange(other.categories);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ComponentName Component { get; set; }
        /// <summary>The activity class this intent names, or null for an implicit intent.</summary>
        public Type ComponentType => Component?.ComponentType;
        public ActivityFlags Flags { get; set; }
        public Android.OS.Bundle Extras { get; private set; }
        readonly List<string> categories = new List<string>();
        /// <summary>
        /// Duplicate categories are kept, whereas Android holds them as a set.
        /// </summary>
        public ICollection<string> Categories => categories;

        Android.OS.Bundle EnsureExtras() => Extras ?? (Extras = new Android.OS.Bundle());
        public virtual Intent PutExtra(string name, string value) { EnsureExtras().PutString(name, value); return this; }
        public virtual Intent PutExtra(string name, bool value) { EnsureExtras().PutBoolean(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) { EnsureExtras().PutInt(name, value); return this; }
        public virtual Intent PutExtra(string name, long value) { EnsureExtras().PutLong(name, value); return this; }
        public virtual Intent PutExtra(string name, double value) { EnsureExtras().PutDouble(name, value); return this; }
        public virtual Intent PutExtras(Android.OS.Bundle extras) { EnsureExtras().PutAll(extras); return this; }
        public virtual string GetStringExtra(string name) => Extras?.GetString(name);
        public virtual bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
        public virtual int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
        public virtual long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.GetLong(name, defaultValue);
        public virtual bool HasExtra(string name) => Extras?.ContainsKey(name) == true;
        public virtual Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public virtual Intent AddCategory(string category) { categories.Add(category); return this; }
        public virtual Intent SetAction(string action) { Action = action; return this; }
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public virtual Intent SetType(string type) { Type = type; Data = null; return this; }
        public virtual Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public virtual Intent SetPackage(string package) { Package = package; return this; }
        public string Package { get; set; }
        /// <summary>
        /// The target is kept in ChooserTarget rather than in the chooser's extras as Android does,
        /// so it is not found among Extras.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent("android.intent.action.CHOOSER").PutExtra("android.intent.extra.TITLE", title).Attach(target);
        Intent Attach(Intent target) { ChooserTarget = target; return this; }
        public Intent ChooserTarget { get; private set; }
        public override string ToString() => "Intent { act=" + Action + " dat=" + Data + " cmp=" + Component?.ClassName + " }";
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public void AddAction(string action) => actions.Add(action);
        public bool HasAction(string action) => actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public ContentValues() { }
        public ContentValues(ContentValues from) { foreach (var kv in from.values) values[kv.Key] = kv.Value; }
        public void Put(string key, string value) => values[key] = value;
        public void Put(string key, int value) => values[key] = value;
        public void Put(string key, long value) => values[key] = value;
        public void Put(string key, bool value) => values[key] = value;
        public void Put(string key, double value) => values[key] = value;
        public void Put(string key, float value) => values[key] = value;
        public void Put(string key, byte[] value) => values[key] = value;
        public void PutNull(string key) => values[key] = null;
        public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        public string GetAsString(string key) => Get(key)?.ToString();
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void Remove(string key) => values.Remove(key);
        public void Clear() => values.Clear();
        public int Size() => values.Count;
        public ICollection<string> KeySet() => values.Keys;
    }

    /// <summary>Content provider access: MediaStore inserts are kept as files under a media folder in the temp directory.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Shared = new ContentResolver();
        public static string MediaRoot => Path.Combine(Path.GetTempPath(), "android-content");
        readonly Dictionary<string, ContentValues> rows = new Dictionary<string, ContentValues>();
        int next;

        public virtual Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            if (uri == null) return null;
            lock (rows)
            {
                var id = ++next;
                var row = Android.Net.Uri.Parse(uri.ToString().TrimEnd('/') + "/" + id);
                rows[row.ToString()] = new ContentValues(values ?? new ContentValues());
                return row;
            }
        }

        string FileFor(Android.Net.Uri uri)
        {
            if (uri.Scheme == "file") return uri.Path;
            ContentValues row;
            lock (rows) rows.TryGetValue(uri.ToString(), out row);
            var name = row?.GetAsString("_display_name") ?? uri.LastPathSegment;
            var dir = Path.Combine(MediaRoot, (uri.Authority ?? "") + "/" + string.Join("/", uri.PathSegments.Take(Math.Max(0, uri.PathSegments.Count - 1))));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        public virtual Stream OpenOutputStream(Android.Net.Uri uri) => uri == null ? null : File.Create(FileFor(uri));
        public virtual Stream OpenInputStream(Android.Net.Uri uri) => uri == null ? null : File.OpenRead(FileFor(uri));
        /// <summary>
        /// where and selectionArgs are ignored; it returns 1 only when the backing file existed and
        /// was deleted.
        /// </summary>
        public virtual int Delete(Android.Net.Uri uri, string where, string[] selectionArgs)
        {
            var file = FileFor(uri);
            lock (rows) rows.Remove(uri.ToString());
            if (!File.Exists(file)) return 0;
            File.Delete(file);
            return 1;
        }
        public virtual string GetType(Android.Net.Uri uri)
        {
            lock (rows) return rows.TryGetValue(uri.ToString(), out var row) ? row.GetAsString("mime_type") : null;
        }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>Preferences kept in memory for the life of the process, one store per name.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> stores = new Dictionary<string, SharedPreferences>();
        internal static SharedPreferences Get(string name)
        {
            lock (stores)
            {
                if (!stores.TryGetValue(name ?? "", out var store))
                    stores[name ?? ""] = store = new SharedPreferences();
                return store;
            }
        }

        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        /// <summary>
        /// A value of another type gives the default, where Android throws ClassCastException.
        /// </summary>
        T Read<T>(string key, T def) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public string GetString(string key, string defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public long GetLong(string key, long defValue) => Read(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        public float GetFloat(string key, float defValue) => Read(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> pending = new Dictionary<string, object>();
            readonly List<string> removed = new List<string>();
            bool clear;
            public Editor(SharedPreferences owner) { this.owner = owner; }
            /// <summary>
            /// A null value is stored as is, so Contains reports the key; Android treats a null
            /// string as a remove.
            /// </summary>
            ISharedPreferencesEditor Put(string key, object value) { pending[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { removed.Add(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Removes run before all puts, so a Put of a key wins over its Remove whatever the
            /// call order, where Android lets the later call win; the result is always true.
            /// </summary>
            public bool Commit()
            {
                lock (owner.values)
                {
                    if (clear) owner.values.Clear();
                    foreach (var key in removed) owner.values.Remove(key);
                    foreach (var kv in pending) owner.values[kv.Key] = kv.Value;
                }
                return true;
            }
            /// <summary>
            /// Writes at once on the calling thread.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
