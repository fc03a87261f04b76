// Stand-in for Microblink.Forms' Android implementation (Microblink.Forms.Droid): the scanner
// factory and scanner behind the Microblink.Forms interfaces. As on the phone, Scan starts the
// scanning activity for a result through the host activity (IMicroblinkScannerAndroidHostActivity)
// and the result comes back through OnActivityResult, which sends ScanningDoneMessage. There is no
// camera here: the scan activity only ends cancelled (back) unless a host finishes it with Ok.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Microblink.Forms.Core;
using Microblink.Forms.Core.Messages;
using Microblink.Forms.Core.Overlays;
using Microblink.Forms.Core.Recognizers;
using Xamarin.Forms;

[assembly: Dependency(typeof(Microblink.Forms.Droid.MicroblinkScannerFactoryImplementation))]
[assembly: Dependency(typeof(Microblink.Forms.Droid.RecognizerCollectionFactoryImplementation))]

namespace Microblink.Forms.Droid
{
    public interface IMicroblinkScannerAndroidHostActivity
    {
        Activity HostActivity { get; }
        int ScanActivityRequestCode { get; }
        void ScanningStarted(MicroblinkScannerImplementation implementation);
    }

    public class MicroblinkScannerFactoryImplementation : IMicroblinkScannerFactory
    {
        public static IMicroblinkScannerAndroidHostActivity AndroidHostActivity { get; set; }

        public IMicroblinkScanner CreateMicroblinkScanner(string licenseKey, bool showTimeLimitedLicenseKeyWarning = true)
            => new MicroblinkScannerImplementation(licenseKey, null, AndroidHostActivity);
        public IMicroblinkScanner CreateMicroblinkScanner(string licenseKey, string licensee, bool showTimeLimitedLicenseKeyWarning = true)
            => new MicroblinkScannerImplementation(licenseKey, licensee, AndroidHostActivity);
    }

    public class MicroblinkScannerImplementation : IMicroblinkScanner
    {
        readonly IMicroblinkScannerAndroidHostActivity host;
        IOverlaySettings overlay;

        public MicroblinkScannerImplementation(string licenseKey, string licensee, IMicroblinkScannerAndroidHostActivity host)
        {
            if (string.IsNullOrEmpty(licenseKey)) throw new ArgumentException("A license key is required", nameof(licenseKey));
            LicenseKey = licenseKey;
            Licensee = licensee;
            this.host = host ?? throw new InvalidOperationException("MicroblinkScannerFactoryImplementation.AndroidHostActivity is not set");
        }

        public string LicenseKey { get; }
        public string Licensee { get; }

        public void Scan(IOverlaySettings overlaySettings)
        {
            overlay = overlaySettings;
            var intent = new Intent(host.HostActivity, typeof(MicroblinkScanActivity));
            intent.PutExtra("overlay", overlaySettings?.GetType().Name);
            host.ScanningStarted(this);
            host.HostActivity.StartActivityForResult(intent, host.ScanActivityRequestCode);
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != host.ScanActivityRequestCode) return;
            MessagingCenter.Send(new ScanningDoneMessage { ScanningCancelled = resultCode != Result.Ok }, ScanningDoneMessage.ScanningDoneMessageId);
        }
    }

    /// <summary>The camera screen. Back cancels it.</summary>
    [Activity(Label = "MicroblinkScanActivity")]
    public class MicroblinkScanActivity : Activity
    {
        public override void OnBackPressed()
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }

    public class RecognizerCollectionFactoryImplementation : IRecognizerCollectionFactory
    {
        public IRecognizerCollection CreateRecognizerCollection(params IRecognizer[] recognizers) => new RecognizerCollection(recognizers);
    }

    public class RecognizerCollection : IRecognizerCollection
    {
        public RecognizerCollection(IRecognizer[] recognizers) { Recognizers = recognizers?.ToArray() ?? new IRecognizer[0]; }
        public IRecognizer[] Recognizers { get; }
        public bool AllowMultipleResults { get; set; }
        public long MilisecondsBeforeTimeout { get; set; } = 10000;
    }
}
