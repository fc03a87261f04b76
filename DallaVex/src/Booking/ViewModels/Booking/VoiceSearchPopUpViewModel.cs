/*
 * Runs continuous speech recognition while the voice-search popup is open. StartRecordingAsync
 * wires the partial-text callback and the Recognized handler, StopRecordingAsync stops listening,
 * and Dispose detaches both hooks. Recognition stops only through StopRecordingAsync.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using DallaVex.Shared.Helpers;
using Microsoft.CognitiveServices.Speech;

namespace DallaVex.Booking.ViewModels.Booking
{
    /// <summary>
    /// Listens while the voice search popup is open: the shared recognizer records, and each
    /// recognised phrase goes to VoiceRecognition.RecognizeText, which reports the flight search.
    /// </summary>
    public class VoiceSearchPopUpViewModel : BaseViewModel, IDisposable
    {
        string recognizingText;
        public string RecognizingText
        {
            get => recognizingText;
            set => SetPropertyChanged(ref recognizingText, value, nameof(RecognizingText));
        }

        /// <summary>
        /// Kept between start and stop so both calls act on the same recognizer, and so Dispose can
        /// unsubscribe.
        /// </summary>
        SpeechRecognizer recognizer;

        public async Task StartRecordingAsync()
        {
            try
            {
                // Partial text from the shared helper goes straight into the bound
                // RecognizingText.
                VoiceRecognition.GetInstance.OnRecognizingText = text => RecognizingText = text;
                recognizer = await VoiceRecognition.GetInstance.InitializeSpeechRecognizerAsync();
                // When no recognizer is available the method returns quietly, and
                // StopRecordingAsync later does nothing.
                if (recognizer == null)
                    return;
                // The handler is attached before recognition starts, so no early phrase is missed.
                recognizer.Recognized += Recognizer_Recognized;
                await recognizer.StartContinuousRecognitionAsync();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        public async Task StopRecordingAsync()
        {
            try
            {
                if (recognizer != null)
                    await recognizer.StopContinuousRecognitionAsync();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// async void event handler. Empty or whitespace-only results are dropped before reaching
        /// RecognizeText.
        /// </summary>
        async void Recognizer_Recognized(object sender, SpeechRecognitionEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e?.Result?.Text))
                await VoiceRecognition.GetInstance.RecognizeText(e.Result.Text);
        }

        public void Dispose()
        {
            if (recognizer != null)
                recognizer.Recognized -= Recognizer_Recognized;
            // Clears the shared callback so the helper stops writing into this view model.
            VoiceRecognition.GetInstance.OnRecognizingText = null;
        }
    }
}
