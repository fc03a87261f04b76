// Stand-in for Mono.Android's Android.Text (input filters), Android.Webkit (CookieManager, WebView),
// Android.Provider (MediaStore), Android.Preferences (PreferenceManager) and Android.Animation
// (Animator, ValueAnimator): plain .NET, no Java behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Text
{
    public interface IInputFilter
    {
        /// <summary>Returns the replacement for source[start..end] going into dest at dstart..dend, or null to accept it.</summary>
        string Filter(string source, int start, int end, string dest, int dstart, int dend);
    }

    /// <summary>android.text.InputFilter.LengthFilter: keeps the text at most Max characters.</summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            int keep = Max - ((dest?.Length ?? 0) - (dend - dstart));
            if (keep <= 0) return "";
            if (keep >= end - start) return null;
            keep += start;
            if (char.IsHighSurrogate(source[keep - 1])) { keep--; if (keep == start) return ""; }
            return source.Substring(start, keep - start);
        }
    }

    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            var part = source.Substring(start, end - start);
            return part.Any(char.IsLower) ? part.ToUpperInvariant() : null;
        }
    }

    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextVariationEmailAddress = 32, TextVariationPassword = 128, TextFlagNoSuggestions = 524288, TextFlagCapCharacters = 4096 }

    public static class TextUtils
    {
        public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
        public enum TruncateAt { Start, Middle, End, Marquee }
    }
}

namespace Android.Webkit
{
    /// <summary>The phone's cookie store for web views: cookies kept per URL host in memory.</summary>
    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        readonly Dictionary<string, Dictionary<string, (string value, bool session)>> cookies = new Dictionary<string, Dictionary<string, (string, bool)>>();
        static string HostOf(string url) { try { return new System.Uri(url).Host; } catch { return url; } }

        public virtual void SetAcceptCookie(bool accept) => AcceptCookie = accept;
        public bool AcceptCookie { get; private set; } = true;
        public virtual void SetCookie(string url, string value)
        {
            if (!AcceptCookie || string.IsNullOrEmpty(value)) return;
            var parts = value.Split(';');
            var eq = parts[0].IndexOf('=');
            if (eq <= 0) return;
            bool session = !parts.Skip(1).Any(p => p.Trim().StartsWith("expires", StringComparison.OrdinalIgnoreCase) || p.Trim().StartsWith("max-age", StringComparison.OrdinalIgnoreCase));
            lock (cookies)
            {
                var host = HostOf(url);
                if (!cookies.TryGetValue(host, out var jar)) cookies[host] = jar = new Dictionary<string, (string, bool)>();
                // Cookies are keyed by host and name only, so Path and Domain attributes are
                // dropped and nothing outlives the process; Android's store honours those
                // attributes and keeps cookies on disk.
                jar[parts[0].Substring(0, eq).Trim()] = (parts[0].Substring(eq + 1).Trim(), session);
            }
        }
        public virtual string GetCookie(string url)
        {
            lock (cookies)
                return cookies.TryGetValue(HostOf(url), out var jar) && jar.Count > 0 ? string.Join("; ", jar.Select(c => c.Key + "=" + c.Value.value)) : null;
        }
        public virtual bool HasCookies() { lock (cookies) return cookies.Values.Any(j => j.Count > 0); }
        public virtual void RemoveAllCookie() { lock (cookies) cookies.Clear(); }
        /// <summary>
        /// The callback gets True at once, even when nothing was removed; on Android it is called
        /// later with whether any cookie was removed.
        /// </summary>
        public virtual void RemoveAllCookies(IValueCallback callback) { RemoveAllCookie(); callback?.OnReceiveValue(Java.Lang.Boolean.True); }
        public virtual void RemoveSessionCookie()
        {
            lock (cookies) foreach (var jar in cookies.Values) foreach (var k in jar.Where(c => c.Value.session).Select(c => c.Key).ToList()) jar.Remove(k);
        }
        public virtual void RemoveSessionCookies(IValueCallback callback) { RemoveSessionCookie(); callback?.OnReceiveValue(Java.Lang.Boolean.True); }
        /// <summary>
        /// Does nothing here; on Android it writes the cookie store to persistent storage.
        /// </summary>
        public virtual void Flush() { }
    }

    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 14)";
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public WebView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient Client { get; private set; }
        public string Url { get; private set; }
        public virtual void SetWebViewClient(WebViewClient client) => Client = client;
        /// <summary>
        /// No page is fetched: Url changes and the client callbacks run at once on the calling
        /// thread, while a real WebView loads asynchronously and reports later.
        /// </summary>
        public virtual void LoadUrl(string url)
        {
            if (Client != null && Client.ShouldOverrideUrlLoading(this, url)) return;
            Url = url;
            Client?.OnPageStarted(this, url, null);
            Client?.OnPageFinished(this, url);
        }
        public virtual void LoadData(string data, string mimeType, string encoding) => LoadUrl("data:" + mimeType + "," + data);
        /// <summary>
        /// The data argument is dropped and only the base URL is loaded, unlike Android, which
        /// shows the given data.
        /// </summary>
        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => LoadUrl(baseUrl ?? "about:blank");
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class MediaColumns
        {
            public const string Title = "title";
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string RelativePath = "relative_path";
            public const string Size = "_size";
            public const string Data = "_data";
        }
        public static class Downloads
        {
            public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/downloads");
        }
        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");
            }
        }
    }

    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public static class Secure
        {
            public const string AndroidId = "android_id";
            /// <summary>
            /// Always gives one fixed value for the Android ID and null for every other name; the
            /// real call reads the device's setting.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "9774d56d682e549c" : null;
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
            (context ?? Android.App.Application.Context).GetSharedPreferences((context ?? Android.App.Application.Context).PackageName + "_preferences", FileCreationMode.Private);
    }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        public virtual long Duration { get; set; } = 300;
        public bool IsRunning { get; protected set; }
        public virtual void AddListener(IAnimatorListener listener) => listeners.Add(listener);
        public virtual void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);
        public virtual void RemoveAllListeners() => listeners.Clear();
        public IList<IAnimatorListener> Listeners => listeners.ToList();
        /// <summary>Starts: listeners hear OnAnimationStart now and OnAnimationEnd after Duration, posted on the main looper.</summary>
        public virtual void Start()
        {
            IsRunning = true;
            foreach (var l in Listeners) l.OnAnimationStart(this);
            new Android.OS.Handler().PostDelayed(End, Duration);
        }
        public virtual void End()
        {
            if (!IsRunning) return;
            IsRunning = false;
            foreach (var l in Listeners) l.OnAnimationEnd(this);
        }
        public virtual void Cancel()
        {
            if (!IsRunning) return;
            foreach (var l in Listeners) l.OnAnimationCancel(this);
            End();
        }

        public interface IAnimatorListener
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }

    public class ValueAnimator : Animator
    {
        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { Values = values };
        public float[] Values { get; private set; }
        public virtual ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        /// <summary>
        /// Jumps from 0 while running to 1 afterwards; on Android it follows the animation's
        /// progress in between.
        /// </summary>
        public float AnimatedFraction => IsRunning ? 0f : 1f;
    }

    public class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
        public virtual void OnAnimationStart(Animator animation) { }
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>Stand-in for Xamarin.Android.Net.AndroidClientHandler (Mono.Android): the phone's HTTP stack; here the plain .NET handler does the requests.</summary>
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
        public AndroidClientHandler() { }
        public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(120);
        /// <summary>
        /// Neither timeout reaches the requests here, because the base HttpClientHandler never
        /// reads these properties.
        /// </summary>
        public TimeSpan ReadTimeout { get; set; } = TimeSpan.FromSeconds(24 * 60 * 60);
    }
}
