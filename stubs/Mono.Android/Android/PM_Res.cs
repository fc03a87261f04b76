// Stand-in for Mono.Android's Android.Content.PM and Android.Content.Res (PackageManager, PackageInfo,
// manifest enums, Resources, DisplayMetrics, Theme, AssetManager): plain .NET, no Java behind it.
// The package name and version come from AndroidManifest.xml in the program's folder when the app
// puts it there (DallaVex.Droid copies its manifest to the output), as the phone reads them from the
// installed package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128,
        ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192, FontScale = 1073741824
    }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorPortrait = 7, FullSensor = 10, Locked = 14 }
    [Flags]
    public enum PackageInfoFlags { Activities = 1, Signatures = 64, MetaData = 128, Permissions = 4096 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode => VersionCode;
        public long FirstInstallTime { get; set; }
        public long LastUpdateTime { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Shared = new PackageManager();
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureTelephony = "android.hardware.telephony";

        XDocument manifest;
        bool read;
        XDocument Manifest
        {
            get
            {
                if (!read)
                {
                    read = true;
                    var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
                    if (File.Exists(path)) manifest = XDocument.Load(path);
                }
                return manifest;
            }
        }
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        internal string ManifestPackage => Manifest?.Root?.Attribute("package")?.Value ?? AppDomain.CurrentDomain.FriendlyName;

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Only the app's own package is known, so any other name throws NameNotFoundException,
            // even where Android would find an installed package.
            if (packageName != ManifestPackage) throw new NameNotFoundException(packageName);
            int.TryParse(Manifest?.Root?.Attribute(android + "versionCode")?.Value, out var code);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = Manifest?.Root?.Attribute(android + "versionName")?.Value ?? "1.0",
                VersionCode = code,
            };
        }
        public virtual PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        /// <summary>
        /// Claims every feature, where Android answers for the actual device.
        /// </summary>
        public virtual bool HasSystemFeature(string name) => true;
        /// <summary>
        /// Always null; Android gives the launcher intent of an installed package.
        /// </summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName) => null;

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException() { }
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; }
        public float FontScale { get; set; } = 1f;
        public int ScreenWidthDp { get; set; } = 411;
        public int ScreenHeightDp { get; set; } = 914;
        public int DensityDpi { get; set; } = 420;
    }

    public class AssetManager : Java.Lang.Object
    {
        /// <summary>Assets are read from an Assets folder beside the program, as packaged with the app.</summary>
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");
        public virtual Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
        public virtual string[] List(string path)
        {
            var dir = Path.Combine(Root, path ?? "");
            if (!Directory.Exists(dir)) return new string[0];
            var names = new List<string>();
            foreach (var f in Directory.GetFileSystemEntries(dir)) names.Add(Path.GetFileName(f));
            return names.ToArray();
        }
    }

    public class Resources : Java.Lang.Object
    {
        static Resources system;
        public static Resources System => system ?? (system = new Resources());

        /// <summary>A fixed phone screen: 1080 x 2400 pixels at 420 dpi (density 2.625).</summary>
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public virtual Configuration Configuration { get; } = new Configuration();
        public virtual AssetManager Assets { get; } = new AssetManager();
        internal Theme DefaultTheme => defaultTheme ?? (defaultTheme = NewTheme());
        Theme defaultTheme;
        public Theme NewTheme() => new Theme(this);

        /// <summary>Resource names by id, filled by the app (or its Resource class) for lookups by id.</summary>
        public static readonly Dictionary<int, string> Names = new Dictionary<int, string>();
        public static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();
        public virtual string GetString(int id) => Strings.TryGetValue(id, out var s) ? s : throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        public virtual string GetResourceName(int id) => Names.TryGetValue(id, out var s) ? s : throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            foreach (var kv in Names) if (kv.Value == name || kv.Value.EndsWith(defType + "/" + name)) return kv.Key;
            return 0;
        }
        /// <summary>
        /// Both give 0 for any id, known or not; Android returns the resource's value and throws
        /// NotFoundException for an unknown id.
        /// </summary>
        public virtual int GetColor(int id) => 0;
        public virtual int GetDimensionPixelSize(int id) => 0;

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }

        public class Theme : Java.Lang.Object
        {
            internal Theme(Resources owner) { Resources = owner; }
            public Resources Resources { get; }
            /// <summary>Attribute values of the applied style (attribute id to colour/data value).</summary>
            public readonly Dictionary<int, int> Values = new Dictionary<int, int>();
            /// <summary>
            /// Only records the id, so Values stay as the app set them, while Android would load
            /// the style's attributes into the theme.
            /// </summary>
            public void ApplyStyle(int resId, bool force) => AppliedStyles.Add(resId);
            public readonly List<int> AppliedStyles = new List<int>();
            public bool ResolveAttribute(int resid, Android.Util.TypedValue outValue, bool resolveRefs)
            {
                if (!Values.TryGetValue(resid, out var data)) return false;
                outValue.Data = data;
                // Every resolved value is reported as an ARGB colour, whatever the attribute
                // holds.
                outValue.Type = Android.Util.DataType.IntColorArgb8;
                return true;
            }
        }
    }
}
