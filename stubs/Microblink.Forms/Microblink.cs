// Stand-in for the BlinkID Xamarin.Forms package (Microblink.Forms, not served by NuGet here): the
// interfaces and factories the app obtains through DependencyService, and the message the scanner
// sends when it is done. The implementations belong to the platform head that registers them.
using System;
using Microblink.Forms.Core.Overlays;
using Microblink.Forms.Core.Recognizers;

namespace Microblink.Forms.Core
{
    public interface IMicroblinkScanner
    {
        void Scan(IOverlaySettings overlaySettings);
    }

    public interface IMicroblinkScannerFactory
    {
        IMicroblinkScanner CreateMicroblinkScanner(string licenseKey, bool showTimeLimitedLicenseKeyWarning = true);

        IMicroblinkScanner CreateMicroblinkScanner(string licenseKey, string licensee, bool showTimeLimitedLicenseKeyWarning = true);
    }

    public interface IRecognizerCollection
    {
        IRecognizer[] Recognizers { get; }

        bool AllowMultipleResults { get; set; }

        long MilisecondsBeforeTimeout { get; set; }
    }

    public interface IRecognizerCollectionFactory
    {
        IRecognizerCollection CreateRecognizerCollection(params IRecognizer[] recognizers);
    }
}

namespace Microblink.Forms.Core.Recognizers
{
    public enum RecognizerResultState
    {
        Empty,
        Uncertain,
        Valid,
        StageValid,
    }

    public interface IRecognizerResult
    {
        RecognizerResultState ResultState { get; }
    }

    public interface IRecognizer
    {
        IRecognizerResult BaseResult { get; }
    }

    public interface IRecognizer<TResult> : IRecognizer where TResult : IRecognizerResult
    {
        TResult Result { get; }
    }

    public interface IDate
    {
        int Day { get; }
        int Month { get; }
        int Year { get; }
    }

    public interface IMrzResult
    {
        string PrimaryId { get; }
        string SecondaryId { get; }
        string DocumentNumber { get; }
        string Nationality { get; }
        string Issuer { get; }
        string Gender { get; }
        IDate DateOfBirth { get; }
        IDate DateOfExpiry { get; }
        bool Verified { get; }
    }

    public interface IMrtdRecognizerResult : IRecognizerResult
    {
        IMrzResult MrzResult { get; }
    }

    public interface IMrtdRecognizer : IRecognizer<IMrtdRecognizerResult>
    {
        bool ReturnFullDocumentImage { get; set; }
        bool AllowSpecialCharacters { get; set; }
        bool AllowUnverifiedResults { get; set; }
    }

    public interface ISuccessFrameGrabberRecognizerResult : IRecognizerResult
    {
        Xamarin.Forms.ImageSource SuccessFrame { get; }
    }

    public interface ISuccessFrameGrabberRecognizer : IRecognizer<ISuccessFrameGrabberRecognizerResult>
    {
        IRecognizer SlaveRecognizer { get; }
    }

    public interface ISuccessFrameGrabberRecognizerFactory
    {
        ISuccessFrameGrabberRecognizer CreateSuccessFrameGrabberRecognizer(IRecognizer slaveRecognizer);
    }

    public interface IBlinkCardRecognizerResult : IRecognizerResult
    {
        string CardNumber { get; }
        string Cvv { get; }
        string Owner { get; }
        string Iban { get; }
        IDate ValidThru { get; }
    }

    public interface IBlinkCardRecognizer : IRecognizer<IBlinkCardRecognizerResult>
    {
        bool ExtractOwner { get; set; }
        bool ExtractCvv { get; set; }
        bool ExtractValidThru { get; set; }
        bool ExtractIban { get; set; }
    }
}

namespace Microblink.Forms.Core.Overlays
{
    using Microblink.Forms.Core;

    public interface IOverlaySettings
    {
        IRecognizerCollection RecognizerCollection { get; }
    }

    public interface IDocumentVerificationOverlaySettings : IOverlaySettings
    {
        string FirstSideSplashMessage { get; set; }
        string SecondSideSplashMessage { get; set; }
        string ScanningDoneSplashMessage { get; set; }
        string FirstSideInstructions { get; set; }
        string SecondSideInstructions { get; set; }
        string GlareMessage { get; set; }
    }

    public interface IDocumentVerificationOverlaySettingsFactory
    {
        IDocumentVerificationOverlaySettings CreateDocumentVerificationOverlaySettings(IRecognizerCollection recognizerCollection);
    }
}

namespace Microblink.Forms.Core.Messages
{
    /// <summary>Sent through MessagingCenter when a scan ends, done or cancelled.</summary>
    public class ScanningDoneMessage
    {
        public const string ScanningDoneMessageId = "ScanningDone";

        public bool ScanningCancelled { get; set; }
    }
}

