// Stand-in for the Riskified beacon Android binding (Com.Android.Riskifiedbeacon): keeps the shop,
// session and the requests logged, as the beacon would report them.
using System.Collections.Generic;
using Android.Content;

namespace Com.Android.Riskifiedbeacon
{
    public class RiskifiedBeaconMain : Java.Lang.Object
    {
        public string ShopName { get; private set; }
        public string SessionToken { get; private set; }
        public bool DebugInfo { get; private set; }
        public Context Context { get; private set; }
        public bool SensitiveDeviceInfoLogged { get; private set; }
        public readonly List<string> LoggedRequests = new List<string>();

        public virtual void StartBeacon(string shopName, string sessionToken, bool debugInfo, Context context)
        {
            ShopName = shopName; SessionToken = sessionToken; DebugInfo = debugInfo; Context = context;
        }
        public virtual void UpdateSessionToken(string sessionToken) => SessionToken = sessionToken;
        public virtual void LogRequest(string url) { lock (LoggedRequests) LoggedRequests.Add(url); }
        public virtual void LogSensitiveDeviceInfo() => SensitiveDeviceInfoLogged = true;
        /// <summary>
        /// Does nothing in this stub, whereas the Riskified beacon uses this call to stop its
        /// location updates.
        /// </summary>
        public virtual void RemoveLocationUpdates() { }
    }
}
