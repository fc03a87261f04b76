// Stand-in for the Microsoft.CognitiveServices.Speech package (not served by NuGet here). No speech
// service is reachable from this machine, so the phone's microphone is the user's: a recognizer that
// listens (continuous recognition started, or a single recognition awaited) hears the words the user
// says (SpeechRecognizer.Say, the host's `say <words>` action) and raises them as recognized text, as
// the recognizer does (Recognizing, then Recognized with RecognizedSpeech).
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
        /// <summary>
        /// Duration and OffsetInTicks are always zero in this stub, whereas the SDK reports where
        /// the utterance sits in the audio and how long it lasts.
        /// </summary>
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
            // Always reports an Error with ConnectionFailure whatever the result holds, unlike the
            // SDK, which reads the reason and error code from the result.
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
        /// <summary>
        /// No code here ever raises Canceled, whereas the SDK raises it on service errors or at the
        /// end of the audio stream.
        /// </summary>
        public event EventHandler<SpeechRecognitionCanceledEventArgs> Canceled;
        public event EventHandler<SessionEventArgs> SessionStarted;
        public event EventHandler<SessionEventArgs> SessionStopped;

        public SpeechConfig SpeechConfig { get; }

        public AudioConfig AudioConfig { get; }

        public string SpeechRecognitionLanguage => SpeechConfig.SpeechRecognitionLanguage;

        // The recognizers listening now, and a single recognition waiting for its words.
        static readonly System.Collections.Generic.List<SpeechRecognizer> listening = new System.Collections.Generic.List<SpeechRecognizer>();
        TaskCompletionSource<SpeechRecognitionResult> once;
        string sessionId;

        /// <summary>True while a recognizer listens to the microphone.</summary>
        public static bool IsListening
        {
            get { lock (listening) return listening.Count > 0; }
        }

        /// <summary>The user says the words into the microphone: each listening recognizer recognizes them; false when none listens.</summary>
        public static bool Say(string words)
        {
            SpeechRecognizer[] hearing;
            lock (listening) hearing = listening.ToArray();
            foreach (var recognizer in hearing)
                recognizer.Hear(words);
            return hearing.Length > 0;
        }

        void Hear(string words)
        {
            Recognizing?.Invoke(this, new SpeechRecognitionEventArgs(sessionId, new SpeechRecognitionResult(ResultReason.RecognizingSpeech, words, null)));
            var result = new SpeechRecognitionResult(ResultReason.RecognizedSpeech, words, null);
            Recognized?.Invoke(this, new SpeechRecognitionEventArgs(sessionId, result));
            if (once != null)
            {
                var single = once;
                once = null;
                Stop();
                single.TrySetResult(result);
            }
        }

        void Listen()
        {
            sessionId = Guid.NewGuid().ToString("N");
            lock (listening)
                if (!listening.Contains(this))
                    listening.Add(this);
            SessionStarted?.Invoke(this, new SessionEventArgs(sessionId));
        }

        void Stop()
        {
            bool stopped;
            lock (listening) stopped = listening.Remove(this);
            if (stopped)
                SessionStopped?.Invoke(this, new SessionEventArgs(sessionId));
        }

        /// <summary>
        /// The task completes only when Say delivers words; the SDK's recognizer also ends a single
        /// recognition with NoMatch after silence, which never happens here.
        /// </summary>
        public Task<SpeechRecognitionResult> RecognizeOnceAsync()
        {
            once = new TaskCompletionSource<SpeechRecognitionResult>();
            Listen();
            return once.Task;
        }

        public Task StartContinuousRecognitionAsync()
        {
            Listen();
            return Task.CompletedTask;
        }

        public Task StopContinuousRecognitionAsync()
        {
            Stop();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing here; the SDK's recognizer releases its native resources on Dispose.
        /// </summary>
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
