// Stand-in for the Microsoft.CognitiveServices.Speech package (not served by NuGet here). No speech
// service is reachable from this machine: a recognition ends at once as canceled (connection failure),
// raising Canceled and SessionStopped as the real recognizer does when it cannot connect.
using System;
using System.Threading.Tasks;
using Microsoft.CognitiveServices.Speech.Audio;

namespace Microsoft.CognitiveServices.Speech
{
    public class SpeechConfig
    {
        SpeechConfig(string subscriptionKey, string region)
        {
            SubscriptionKey = subscriptionKey;
            Region = region;
        }

        public static SpeechConfig FromSubscription(string subscriptionKey, string region)
        {
            if (string.IsNullOrEmpty(subscriptionKey)) throw new ArgumentNullException(nameof(subscriptionKey));
            if (string.IsNullOrEmpty(region)) throw new ArgumentNullException(nameof(region));
            return new SpeechConfig(subscriptionKey, region);
        }

        public string SubscriptionKey { get; }

        public string Region { get; }

        public string SpeechRecognitionLanguage { get; set; } = "en-US";
    }

    public enum ResultReason
    {
        NoMatch = 0,
        Canceled = 1,
        RecognizingSpeech = 2,
        RecognizedSpeech = 3,
    }

    public enum CancellationReason
    {
        Error = 1,
        EndOfStream = 2,
    }

    public enum CancellationErrorCode
    {
        NoError = 0,
        AuthenticationFailure = 1,
        BadRequest = 2,
        TooManyRequests = 3,
        Forbidden = 4,
        ConnectionFailure = 5,
        ServiceTimeout = 6,
        ServiceError = 7,
        ServiceUnavailable = 8,
        RuntimeError = 9,
    }

    public class SpeechRecognitionResult
    {
        internal SpeechRecognitionResult(ResultReason reason, string text, string errorDetails)
        {
            ResultId = Guid.NewGuid().ToString("N");
            Reason = reason;
            Text = text;
            ErrorDetails = errorDetails;
        }

        public string ResultId { get; }
        public ResultReason Reason { get; }
        public string Text { get; }
        public TimeSpan Duration => TimeSpan.Zero;
        public long OffsetInTicks => 0;
        internal string ErrorDetails { get; }
    }

    public class CancellationDetails
    {
        CancellationDetails(CancellationReason reason, CancellationErrorCode errorCode, string errorDetails)
        {
            Reason = reason;
            ErrorCode = errorCode;
            ErrorDetails = errorDetails;
        }

        public static CancellationDetails FromResult(SpeechRecognitionResult result)
        {
            return new CancellationDetails(CancellationReason.Error, CancellationErrorCode.ConnectionFailure, result?.ErrorDetails);
        }

        public CancellationReason Reason { get; }
        public CancellationErrorCode ErrorCode { get; }
        public string ErrorDetails { get; }
    }

    public class SessionEventArgs : EventArgs
    {
        internal SessionEventArgs(string sessionId)
        {
            SessionId = sessionId;
        }

        public string SessionId { get; }
    }

    public class RecognitionEventArgs : SessionEventArgs
    {
        internal RecognitionEventArgs(string sessionId) : base(sessionId)
        {
        }

        public ulong Offset => 0;
    }

    public class SpeechRecognitionEventArgs : RecognitionEventArgs
    {
        internal SpeechRecognitionEventArgs(string sessionId, SpeechRecognitionResult result) : base(sessionId)
        {
            Result = result;
        }

        public SpeechRecognitionResult Result { get; }
    }

    public class SpeechRecognitionCanceledEventArgs : SpeechRecognitionEventArgs
    {
        internal SpeechRecognitionCanceledEventArgs(string sessionId, SpeechRecognitionResult result) : base(sessionId, result)
        {
            var details = CancellationDetails.FromResult(result);
            Reason = details.Reason;
            ErrorCode = details.ErrorCode;
            ErrorDetails = details.ErrorDetails;
        }

        public CancellationReason Reason { get; }
        public CancellationErrorCode ErrorCode { get; }
        public string ErrorDetails { get; }
    }

    public class SpeechRecognizer : IDisposable
    {
        const string NoService = "Connection failed: no speech service is reachable from this machine.";

        public SpeechRecognizer(SpeechConfig speechConfig)
            : this(speechConfig, AudioConfig.FromDefaultMicrophoneInput())
        {
        }

        public SpeechRecognizer(SpeechConfig speechConfig, AudioConfig audioConfig)
        {
            SpeechConfig = speechConfig ?? throw new ArgumentNullException(nameof(speechConfig));
            AudioConfig = audioConfig;
        }

        public event EventHandler<SpeechRecognitionEventArgs> Recognizing;
        public event EventHandler<SpeechRecognitionEventArgs> Recognized;
        public event EventHandler<SpeechRecognitionCanceledEventArgs> Canceled;
        public event EventHandler<SessionEventArgs> SessionStarted;
        public event EventHandler<SessionEventArgs> SessionStopped;

        public SpeechConfig SpeechConfig { get; }

        public AudioConfig AudioConfig { get; }

        public string SpeechRecognitionLanguage => SpeechConfig.SpeechRecognitionLanguage;

        SpeechRecognitionResult RunSession()
        {
            var sessionId = Guid.NewGuid().ToString("N");
            var result = new SpeechRecognitionResult(ResultReason.Canceled, string.Empty, NoService);
            SessionStarted?.Invoke(this, new SessionEventArgs(sessionId));
            Canceled?.Invoke(this, new SpeechRecognitionCanceledEventArgs(sessionId, result));
            SessionStopped?.Invoke(this, new SessionEventArgs(sessionId));
            return result;
        }

        public Task<SpeechRecognitionResult> RecognizeOnceAsync()
        {
            return Task.FromResult(RunSession());
        }

        public Task StartContinuousRecognitionAsync()
        {
            RunSession();
            return Task.CompletedTask;
        }

        public Task StopContinuousRecognitionAsync()
        {
            return Task.CompletedTask;
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.CognitiveServices.Speech.Audio
{
    public class AudioConfig : IDisposable
    {
        AudioConfig()
        {
        }

        public static AudioConfig FromDefaultMicrophoneInput() => new AudioConfig();

        public void Dispose()
        {
        }
    }
}
