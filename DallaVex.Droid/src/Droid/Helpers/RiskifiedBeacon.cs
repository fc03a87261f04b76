/*
 * Starts a device beacon under a new random session id, forwards request URLs to it, and can
 * replace the id later. StartBeacon and UpdateSessionToken each make a fresh GUID and save it to
 * Settings.Current.RiskifiedSessionId. They then hand that saved value to one static beacon object
 * that every instance shares.
 */
using System;
using Android.Content;
using DallaVex.Shared;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Helpers.RiskifiedBeacon))]

namespace DallaVex.Droid.Helpers
{
    public class RiskifiedBeacon : IRiskifiedBeacon
    {

        static Com.Android.Riskifiedbeacon.RiskifiedBeaconMain riskifiedBeaconMain = new Com.Android.Riskifiedbeacon.RiskifiedBeaconMain();

        public void StartBeacon(Context context)
        {
            Guid g = Guid.NewGuid();
            // The id is read back from settings so that the beacon and every other reader of
            // RiskifiedSessionId see the same value.
            Settings.Current.RiskifiedSessionId = g.ToString();
            riskifiedBeaconMain.StartBeacon("www.airline.example", Settings.Current.RiskifiedSessionId, true, context);
            riskifiedBeaconMain.LogSensitiveDeviceInfo();
        }
        public void LogRequest(string url)
        {
            riskifiedBeaconMain.LogRequest(url);
        }

        public void UpdateSessionToken()
        {
            Guid g = Guid.NewGuid();
            Settings.Current.RiskifiedSessionId = g.ToString();
            riskifiedBeaconMain.UpdateSessionToken(Settings.Current.RiskifiedSessionId);
        }
    }
}
