// Stand-in for Mono.Android's Android.OS (Bundle, Build, Handler, Looper, Environment):
// plain .NET, no Java behind it. Posted work waits on Looper.MainLooper until the host calls
// Looper.MainLooper.RunPending() (see Android/App.cs).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20,
        Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33,
        UpsideDownCake = 34, VanillaIceCream = 35
    }

    public static class Build
    {
        /// <summary>
        /// These are the fixed values of one device, whatever the host runs on; Android reads them
        /// from the phone.
        /// </summary>
        public static string Manufacturer => "Google";
        public static string Model => "Pixel 7";
        public static string Brand => "google";
        public static string Device => "panther";
        public static string Product => "panther";
        public static string Hardware => "panther";
        public static string Serial => "unknown";
        public static string Tags => "release-keys";
        public static string Fingerprint => "google/panther/panther:14/UQ1A.240105.004/11206848:user/release-keys";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
            public static string Release => "14";
            public static string Sdk => "34";
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) PutAll(b); }
        public void PutAll(Bundle b) { foreach (var kv in b.map) map[kv.Key] = kv.Value; }
        public int Size() => map.Count;
        public bool IsEmpty => map.Count == 0;
        public ICollection<string> KeySet() => map.Keys;
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public void Remove(string key) => map.Remove(key);
        public void Clear() => map.Clear();
        public object Get(string key) => map.TryGetValue(key, out var v) ? v : null;
        T Read<T>(string key, T def) => map.TryGetValue(key, out var v) && v is T t ? t : def;
        public void PutString(string key, string value) => map[key] = value;
        public void PutInt(string key, int value) => map[key] = value;
        public void PutLong(string key, long value) => map[key] = value;
        public void PutBoolean(string key, bool value) => map[key] = value;
        public void PutDouble(string key, double value) => map[key] = value;
        public void PutFloat(string key, float value) => map[key] = value;
        public void PutBundle(string key, Bundle value) => map[key] = value;
        public void PutStringArray(string key, string[] value) => map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => map[key] = value;
        public void PutParcelableArray(string key, IParcelable[] value) => map[key] = value;
        public void PutParcelable(string key, IParcelable value) => map[key] = value;
        public string GetString(string key) => Read<string>(key, null);
        public string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public int GetInt(string key) => Read(key, 0);
        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);
        public long GetLong(string key) => Read(key, 0L);
        public long GetLong(string key, long defaultValue) => Read(key, defaultValue);
        public bool GetBoolean(string key) => Read(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
        public double GetDouble(string key) => Read(key, 0d);
        public double GetDouble(string key, double defaultValue) => Read(key, defaultValue);
        public float GetFloat(string key) => Read(key, 0f);
        public Bundle GetBundle(string key) => Read<Bundle>(key, null);
        public string[] GetStringArray(string key) => Read<string[]>(key, null);
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
        public IParcelable GetParcelable(string key) => Read<IParcelable>(key, null);
        public override string ToString() => "Bundle[" + string.Join(", ", map) + "]";
    }

    public sealed class Looper : Java.Lang.Object
    {
        static Looper main;
        /// <summary>The UI thread's looper; its thread is the first thread to ask for it (or PrepareMainLooper's).</summary>
        public static Looper MainLooper { get { if (main == null) Interlocked.CompareExchange(ref main, new Looper(), null); return main; } }
        /// <summary>
        /// Gives null on every thread but the UI one, since Prepare below creates no looper; on
        /// Android, Prepare gives the calling thread its own looper.
        /// </summary>
        public static Looper MyLooper() => MainLooper.IsCurrentThread ? MainLooper : null;
        public static void PrepareMainLooper() { main = new Looper(); }
        public static void Prepare() { }

        readonly Queue<(long due, Action action)> queue = new Queue<(long, Action)>();
        Looper() { Thread = Thread.CurrentThread; }
        public Thread Thread { get; private set; }
        /// <summary>Host side: make the calling thread the UI thread.</summary>
        public void BindToCurrentThread() => Thread = Thread.CurrentThread;
        public bool IsCurrentThread => Thread == Thread.CurrentThread;
        public int PendingCount { get { lock (queue) return queue.Count; } }

        internal void Post(Action action, long delayMillis = 0)
        {
            lock (queue) queue.Enqueue((System.Environment.TickCount64 + delayMillis, action));
            Posted?.Invoke();
        }
        /// <summary>Raised when work is posted, so a host can wake up and run it.</summary>
        public event Action Posted;

        /// <summary>Host side: runs the work whose time has come, in order; returns how many ran.</summary>
        public int RunPending()
        {
            int ran = 0;
            List<(long, Action)> later = new List<(long, Action)>();
            try
            {
                while (true)
                {
                    (long due, Action action) item;
                    lock (queue)
                    {
                        if (queue.Count == 0) break;
                        item = queue.Dequeue();
                    }
                    if (item.due > System.Environment.TickCount64) { later.Add(item); continue; }
                    ran++;
                    item.action();
                }
            }
            finally
            {
                // Work set aside for later goes back even when a posted action throws.
                lock (queue) foreach (var l in later) queue.Enqueue(l);
            }
            return ran;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        /// <summary>
        /// Always uses the main looper; on Android this constructor takes the calling thread's
        /// looper and throws if it has none.
        /// </summary>
        public Handler() { looper = Looper.MainLooper; }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        public Looper Looper => looper;
        public bool Post(Action action) { looper.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable runnable) { looper.Post(runnable.Run); return true; }
        public bool PostDelayed(Action action, long delayMillis) { looper.Post(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis) { looper.Post(runnable.Run, delayMillis); return true; }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDocuments = "Documents";
        public const string MediaMounted = "mounted";
        static string Root { get { var p = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-sdcard"); System.IO.Directory.CreateDirectory(p); return p; } }
        /// <summary>The phone's shared storage: a folder under the temp directory.</summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Root);
        /// <summary>
        /// Always mounted, and DataDirectory below points to the same temp folder as shared
        /// storage, unlike Android's separate data directory.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(Root, type ?? ""));
        public static Java.IO.File DataDirectory => new Java.IO.File(Root);
    }

    public interface IParcelable { }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>
        /// Does nothing; on Android it kills the given process.
        /// </summary>
        public static void KillProcess(int pid) { }
    }
}
