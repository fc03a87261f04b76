// Stand-in for the Xamarin.Firebase.* and Xamarin.GooglePlayServices.Tasks Android bindings
// (Firebase.FirebaseApp, Firebase.Analytics, Firebase.Iid, Firebase.DynamicLinks,
// Android.Gms.Tasks): plain, no Google services behind them. Analytics keeps the events logged
// (FirebaseAnalytics.Logged) for a host or test to read; dynamic links are built locally from their
// parameters (a short link is the long link's domain with a hash of it as path).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.OS;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public const string DefaultAppName = "[DEFAULT]";
        static readonly Dictionary<string, FirebaseApp> apps = new Dictionary<string, FirebaseApp>();
        FirebaseApp(string name, Context context) { Name = name; ApplicationContext = context; }
        public string Name { get; }
        public Context ApplicationContext { get; }

        public static FirebaseApp InitializeApp(Context context)
        {
            lock (apps)
            {
                // Firebase reads the app's options from its resources and returns null when there
                // are none. This stub always creates the default app, and later calls return that
                // first app whatever context they pass.
                if (!apps.TryGetValue(DefaultAppName, out var app)) apps[DefaultAppName] = app = new FirebaseApp(DefaultAppName, context?.ApplicationContext ?? context);
                return app;
            }
        }
        public static FirebaseApp Instance => GetInstance(DefaultAppName);
        public static FirebaseApp GetInstance(string name)
        {
            lock (apps)
                return apps.TryGetValue(name, out var app) ? app : throw new Java.Lang.IllegalStateException("FirebaseApp with name " + name + " doesn't exist.");
        }
    }
}

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static FirebaseAnalytics instance;
        public static FirebaseAnalytics GetInstance(Context context) => instance ?? (instance = new FirebaseAnalytics());

        public bool CollectionEnabled { get; private set; } = true;
        public string UserId { get; private set; }
        public string CurrentScreen { get; private set; }
        public readonly List<(string name, Bundle parameters)> Logged = new List<(string, Bundle)>();

        public void SetAnalyticsCollectionEnabled(bool enabled) => CollectionEnabled = enabled;
        public void SetUserId(string id) => UserId = id;
        /// <summary>
        /// The body is empty, so the property is dropped. Firebase Analytics would record it on the
        /// user.
        /// </summary>
        public void SetUserProperty(string name, string value) { }
        /// <summary>
        /// Only the screen name is kept: the activity and the class override are ignored.
        /// </summary>
        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) => CurrentScreen = screenName;
        public void LogEvent(string name, Bundle parameters)
        {
            if (!CollectionEnabled) return;
            lock (Logged) Logged.Add((name, new Bundle(parameters)));
        }

        public static class Event
        {
            public const string AddToCart = "add_to_cart";
            public const string EcommercePurchase = "ecommerce_purchase";
            public const string Purchase = "purchase";
            public const string Search = "search";
            public const string ViewItem = "view_item";
            public const string Login = "login";
            public const string SelectContent = "select_content";
        }

        public static class Param
        {
            public const string Currency = "currency";
            public const string Destination = "destination";
            public const string EndDate = "end_date";
            public const string ItemBrand = "item_brand";
            public const string Origin = "origin";
            public const string StartDate = "start_date";
            public const string TransactionId = "transaction_id";
            public const string TravelClass = "travel_class";
            public const string Value = "value";
            public const string NumberOfPassengers = "number_of_passengers";
            public const string ItemId = "item_id";
            public const string ItemName = "item_name";
        }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        static readonly Dictionary<FirebaseApp, FirebaseInstanceId> ids = new Dictionary<FirebaseApp, FirebaseInstanceId>();
        public static FirebaseInstanceId Instance => GetInstance(FirebaseApp.Instance);
        public static FirebaseInstanceId GetInstance(FirebaseApp app)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(app, out var id)) ids[app] = id = new FirebaseInstanceId();
                return id;
            }
        }
        /// <summary>This installation's id (made once per process).</summary>
        public string Id { get; } = Guid.NewGuid().ToString("N").Substring(0, 22);
        /// <summary>
        /// In Firebase the id persists across launches and the token comes from the server. Here
        /// both are made locally: the id is random for each process, and the token is built from
        /// it.
        /// </summary>
        public string Token => Id + ":APA91b" + Id.GetHashCode().ToString("x8");
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener { void OnSuccess(Java.Lang.Object result); }
    public interface IOnFailureListener { void OnFailure(Java.Lang.Exception e); }
    public interface IOnCompleteListener { void OnComplete(Task task); }

    /// <summary>A finished or pending result; listeners added run on the main looper once it is done.</summary>
    public class Task : Java.Lang.Object
    {
        readonly List<Action> pending = new List<Action>();
        public bool IsComplete { get; private set; }
        public bool IsSuccessful => IsComplete && Exception == null;
        public Java.Lang.Object Result { get; private set; }
        public Java.Lang.Exception Exception { get; private set; }

        public void SetResult(Java.Lang.Object result) { Result = result; Complete(); }
        public void SetException(Java.Lang.Exception e) { Exception = e; Complete(); }
        void Complete()
        {
            Action[] run;
            lock (pending) { IsComplete = true; run = pending.ToArray(); pending.Clear(); }
            foreach (var a in run) new Handler(Looper.MainLooper).Post(a);
        }
        void When(Action a)
        {
            lock (pending) { if (!IsComplete) { pending.Add(a); return; } }
            new Handler(Looper.MainLooper).Post(a);
        }
        public Task AddOnSuccessListener(IOnSuccessListener listener) { When(() => { if (IsSuccessful) listener.OnSuccess(Result); }); return this; }
        /// <summary>
        /// The activity is ignored, so the listener is not removed when that activity stops, unlike
        /// Firebase's activity-scoped listeners; the failure overload below does the same.
        /// </summary>
        public Task AddOnSuccessListener(Activity activity, IOnSuccessListener listener) => AddOnSuccessListener(listener);
        public Task AddOnFailureListener(IOnFailureListener listener) { When(() => { if (!IsSuccessful) listener.OnFailure(Exception); }); return this; }
        public Task AddOnFailureListener(Activity activity, IOnFailureListener listener) => AddOnFailureListener(listener);
        public Task AddOnCompleteListener(IOnCompleteListener listener) { When(() => listener.OnComplete(this)); return this; }
    }
}

namespace Firebase.DynamicLinks
{
    public interface IShortDynamicLink : Android.Runtime.IJavaObject
    {
        Android.Net.Uri ShortLink { get; }
        Android.Net.Uri PreviewLink { get; }
    }

    sealed class ShortDynamicLink : Java.Lang.Object, IShortDynamicLink
    {
        public ShortDynamicLink(Android.Net.Uri shortLink, Android.Net.Uri previewLink) { ShortLink = shortLink; PreviewLink = previewLink; }
        public Android.Net.Uri ShortLink { get; }
        public Android.Net.Uri PreviewLink { get; }
    }

    public class FirebaseDynamicLinks : Java.Lang.Object
    {
        public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();
        public virtual DynamicLink.Builder CreateDynamicLink() => new DynamicLink.Builder();
    }

    public sealed class DynamicLink : Java.Lang.Object
    {
        DynamicLink(Android.Net.Uri uri) { Uri = uri; }
        public Android.Net.Uri Uri { get; }

        public sealed class AndroidParameters : Java.Lang.Object
        {
            internal string PackageName;
            public sealed class Builder : Java.Lang.Object
            {
                readonly AndroidParameters p = new AndroidParameters();
                public Builder() { p.PackageName = Android.App.Application.Context.PackageName; }
                public Builder(string packageName) { p.PackageName = packageName; }
                public AndroidParameters Build() => p;
            }
        }

        public sealed class IosParameters : Java.Lang.Object
        {
            internal string BundleId, AppStoreId;
            public sealed class Builder : Java.Lang.Object
            {
                readonly IosParameters p = new IosParameters();
                public Builder(string bundleId) { p.BundleId = bundleId; }
                public Builder SetAppStoreId(string id) { p.AppStoreId = id; return this; }
                public IosParameters Build() => p;
            }
        }

        public sealed class Builder : Java.Lang.Object
        {
            string domain;
            Android.Net.Uri link, longLink;
            AndroidParameters android;
            IosParameters ios;
            public Builder SetDynamicLinkDomain(string value) { domain = value; return this; }
            public Builder SetDomainUriPrefix(string value) { domain = value; return this; }
            public Builder SetLink(Android.Net.Uri value) { link = value; return this; }
            public Builder SetLongLink(Android.Net.Uri value) { longLink = value; return this; }
            public Builder SetAndroidParameters(AndroidParameters value) { android = value; return this; }
            public Builder SetIosParameters(IosParameters value) { ios = value; return this; }

            /// <summary>The long link: https://domain/?link=...&amp;apn=...&amp;ibi=...&amp;isi=...</summary>
            public DynamicLink BuildDynamicLink()
            {
                if (string.IsNullOrEmpty(domain)) throw new Java.Lang.IllegalArgumentException("FDL domain is missing. Set with setDomainUriPrefix() or setDynamicLinkDomain().");
                // Only the host of a full prefix is kept, so any path in the prefix is dropped.
                // Firebase keeps the whole URI prefix.
                var host = domain.Contains("://") ? new System.Uri(domain).Host : domain;
                var b = new Android.Net.Uri.Builder().Scheme("https").Authority(host).Path("/");
                if (link != null) b.AppendQueryParameter("link", link.ToString());
                if (android != null) b.AppendQueryParameter("apn", android.PackageName);
                if (ios != null) { b.AppendQueryParameter("ibi", ios.BundleId); if (ios.AppStoreId != null) b.AppendQueryParameter("isi", ios.AppStoreId); }
                return new DynamicLink(b.Build());
            }

            /// <summary>Shortens the long link (or the one built from the parameters).</summary>
            public Task BuildShortDynamicLink()
            {
                var task = new Task();
                try
                {
                    var longUri = longLink ?? BuildDynamicLink().Uri;
                    var hash = (uint)longUri.ToString().GetHashCode();
                    var shortUri = Android.Net.Uri.Parse("https://" + (longUri.Host ?? domain) + "/" + Convert.ToBase64String(BitConverter.GetBytes(hash)).TrimEnd('=').Replace('/', '_').Replace('+', '-'));
                    task.SetResult(new ShortDynamicLink(shortUri, Android.Net.Uri.Parse(shortUri + "?d=1")));
                }
                catch (Java.Lang.Exception e) { task.SetException(e); }
                return task;
            }
        }
    }
}
