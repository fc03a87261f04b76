// Stand-in for Microblink.Forms' Android implementation (Microblink.Forms.Droid): the scanner
// factory and scanner behind the Microblink.Forms interfaces. As on the phone, Scan starts the
// scanning activity for a result through the host activity (IMicroblinkScannerAndroidHostActivity)
// and the result comes back through OnActivityResult, which loads it into the recognizers and sends
// ScanningDoneMessage. There is no camera here: a host answers the scan activity with a document's
// fields (Answer), or back cancels it.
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
[assembly: Dependency(typeof(Microblink.Forms.Droid.MrtdRecognizer))]
[assembly: Dependency(typeof(Microblink.Forms.Droid.SuccessFrameGrabberRecognizerFactory))]
[assembly: Dependency(typeof(Microblink.Forms.Droid.DocumentVerificationOverlaySettingsFactory))]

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

        /// <summary>
        /// The license key is only checked for being empty, and showTimeLimitedLicenseKeyWarning is
        /// ignored, whereas the SDK validates the key itself.
        /// </summary>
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
            // Only an MrtdRecognizer gets a result, whether it stands alone or is wrapped in a
            // SuccessFrameGrabberRecognizer. MilisecondsBeforeTimeout and AllowMultipleResults
            // have no effect here, since nothing scans or times out.
            if (resultCode == Result.Ok)
                foreach (var recognizer in overlay?.RecognizerCollection?.Recognizers ?? new IRecognizer[0])
                    ((recognizer as SuccessFrameGrabberRecognizer)?.SlaveRecognizer as MrtdRecognizer ?? recognizer as MrtdRecognizer)?.Load(data);
            MessagingCenter.Send(new ScanningDoneMessage { ScanningCancelled = resultCode != Result.Ok }, ScanningDoneMessage.ScanningDoneMessageId);
        }
    }

    /// <summary>The camera screen. Back cancels it.</summary>
    [Activity(Label = "MicroblinkScanActivity")]
    public class MicroblinkScanActivity : Activity
    {
        /// <summary>The camera reads a travel document's machine-readable zone: these are its fields.</summary>
        public void Answer(string documentNumber, string primaryId, string secondaryId, string nationality, DateTime dateOfBirth, DateTime dateOfExpiry, string gender)
        {
            var data = new Intent();
            data.PutExtra("documentNumber", documentNumber);
            data.PutExtra("primaryId", primaryId);
            data.PutExtra("secondaryId", secondaryId);
            data.PutExtra("nationality", nationality);
            data.PutExtra("dateOfBirth", dateOfBirth.ToString("yyyy-MM-dd"));
            data.PutExtra("dateOfExpiry", dateOfExpiry.ToString("yyyy-MM-dd"));
            data.PutExtra("gender", gender);
            SetResult(Result.Ok, data);
            Finish();
        }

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

    public class MrtdRecognizer : IMrtdRecognizer
    {
        public bool ReturnFullDocumentImage { get; set; }
        public bool AllowSpecialCharacters { get; set; }
        public bool AllowUnverifiedResults { get; set; }
        public IMrtdRecognizerResult Result { get; private set; } = new MrtdRecognizerResult();
        public IRecognizerResult BaseResult => Result;

        /// <summary>The scan activity's answer becomes the recognizer's result.</summary>
        internal void Load(Intent data)
        {
            Result = new MrtdRecognizerResult
            {
                ResultState = RecognizerResultState.Valid,
                MrzResult = new MrzResult
                {
                    DocumentNumber = data.GetStringExtra("documentNumber"), PrimaryId = data.GetStringExtra("primaryId"), SecondaryId = data.GetStringExtra("secondaryId"),
                    Nationality = data.GetStringExtra("nationality"), Issuer = data.GetStringExtra("nationality"), Gender = data.GetStringExtra("gender"), Verified = true,
                    DateOfBirth = Date.Parse(data.GetStringExtra("dateOfBirth")), DateOfExpiry = Date.Parse(data.GetStringExtra("dateOfExpiry")),
                },
            };
        }
    }

    public class MrtdRecognizerResult : IMrtdRecognizerResult
    {
        public RecognizerResultState ResultState { get; set; }
        public IMrzResult MrzResult { get; set; }
    }

    public class MrzResult : IMrzResult
    {
        public string PrimaryId { get; set; }
        public string SecondaryId { get; set; }
        public string DocumentNumber { get; set; }
        public string Nationality { get; set; }
        public string Issuer { get; set; }
        public string Gender { get; set; }
        public IDate DateOfBirth { get; set; }
        public IDate DateOfExpiry { get; set; }
        public bool Verified { get; set; }
    }

    public class Date : IDate
    {
        public int Day { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }

        internal static Date Parse(string yyyyMMdd)
        {
            var d = DateTime.ParseExact(yyyyMMdd, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            return new Date { Day = d.Day, Month = d.Month, Year = d.Year };
        }
    }

    public class SuccessFrameGrabberRecognizer : ISuccessFrameGrabberRecognizer
    {
        public SuccessFrameGrabberRecognizer(IRecognizer slaveRecognizer) { SlaveRecognizer = slaveRecognizer; }
        public IRecognizer SlaveRecognizer { get; }
        public ISuccessFrameGrabberRecognizerResult Result => new SuccessFrameGrabberRecognizerResult { ResultState = SlaveRecognizer?.BaseResult?.ResultState ?? RecognizerResultState.Empty };
        public IRecognizerResult BaseResult => Result;
    }

    /// <summary>No camera, so no frame: SuccessFrame stays null.</summary>
    public class SuccessFrameGrabberRecognizerResult : ISuccessFrameGrabberRecognizerResult
    {
        public RecognizerResultState ResultState { get; set; }
        public ImageSource SuccessFrame { get; set; }
    }

    public class SuccessFrameGrabberRecognizerFactory : ISuccessFrameGrabberRecognizerFactory
    {
        public ISuccessFrameGrabberRecognizer CreateSuccessFrameGrabberRecognizer(IRecognizer slaveRecognizer) => new SuccessFrameGrabberRecognizer(slaveRecognizer);
    }

    public class DocumentVerificationOverlaySettings : IDocumentVerificationOverlaySettings
    {
        public DocumentVerificationOverlaySettings(IRecognizerCollection recognizerCollection) { RecognizerCollection = recognizerCollection; }
        public IRecognizerCollection RecognizerCollection { get; }
        public string FirstSideSplashMessage { get; set; }
        public string SecondSideSplashMessage { get; set; }
        public string ScanningDoneSplashMessage { get; set; }
        public string FirstSideInstructions { get; set; }
        public string SecondSideInstructions { get; set; }
        public string GlareMessage { get; set; }
    }

    public class DocumentVerificationOverlaySettingsFactory : IDocumentVerificationOverlaySettingsFactory
    {
        public IDocumentVerificationOverlaySettings CreateDocumentVerificationOverlaySettings(IRecognizerCollection recognizerCollection) => new DocumentVerificationOverlaySettings(recognizerCollection);
    }
}
