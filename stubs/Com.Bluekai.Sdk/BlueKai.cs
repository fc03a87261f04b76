// Stand-in for the Oracle BlueKai Android SDK binding (Com.Bluekai.Sdk): the key-value data put is
// kept (Posted) and, when opted in, each post is reported to the listener on its handler, as the
// SDK does after sending.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Bluekai.Sdk.Listeners;

namespace Com.Bluekai.Sdk.Listeners
{
    public interface IDataPostedListener
    {
        void OnDataPosted(bool success, string message);
    }
}

namespace Com.Bluekai.Sdk
{
    public class BlueKai : Java.Lang.Object
    {
        static BlueKai instance;
        IDataPostedListener listener;
        Handler handler;
        public string SiteId { get; private set; }
        public string AppVersion { get; private set; }
        public bool DevMode { get; private set; }
        public bool OptIn { get; private set; } = true;
        /// <summary>
        /// Posted exists only in this stub and holds a copy of each map that was put. GetInstance
        /// ignores activity, context, httpsEnabled and useWebView, and nothing is sent anywhere,
        /// whereas the SDK sends the data to its servers.
        /// </summary>
        public readonly List<IDictionary<string, string>> Posted = new List<IDictionary<string, string>>();

        public static BlueKai GetInstance(Activity activity, Context context, bool devMode, bool httpsEnabled, string siteId, string appVersion, IDataPostedListener listener, Handler handler, bool useWebView)
        {
            if (instance == null) instance = new BlueKai();
            instance.DevMode = devMode; instance.SiteId = siteId; instance.AppVersion = appVersion;
            instance.listener = listener; instance.handler = handler;
            return instance;
        }
        public static BlueKai GetInstance() => instance;

        public virtual void SetOptIn(bool optIn) => OptIn = optIn;
        public virtual void SetSiteId(string siteId) => SiteId = siteId;
        public virtual void Put(string key, string value) => PutAll(new Dictionary<string, string> { { key, value } });
        public virtual void PutAll(IDictionary<string, string> map)
        {
            if (!OptIn) { Report(false, "User opted out"); return; }
            lock (Posted) Posted.Add(new Dictionary<string, string>(map));
            Report(true, "Data posted");
        }
        void Report(bool success, string message)
        {
            var l = listener;
            if (l == null) return;
            if (handler != null) handler.Post(() => l.OnDataPosted(success, message));
            else l.OnDataPosted(success, message);
        }
    }
}
