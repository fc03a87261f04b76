/*
 * Saves a FeedbackRequest through the feedback client matching the given priority and returns the
 * server's FeedbackResponse. The call is made only when the device is connected and is retried on
 * WebException. On failure it is logged together with the request, and then one of two user
 * messages is shown. Callers get a default FeedbackResponse, not an exception, when offline or
 * when saving fails.
 */
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex {
    public class FeedbackService : IFeedbackService {
        private readonly IApiFeedbackService iApiFeedbackService;
        public FeedbackService(IApiFeedbackService _iApiFeedbackService) {
            iApiFeedbackService = _iApiFeedbackService;
        }

        public async Task<FeedbackResponse> SaveFeedbackAsync(Priority priority, FeedbackRequest feedbackRequest, string authorization) {
            FeedbackResponse feedbackResponse = new FeedbackResponse();
            try {
                // The POST is selected here and issued only when the device is online, once per
                // attempt.
                Func<Task<FeedbackResponse>> feedbackResponseTask;
                switch (priority) {
                    case Priority.Background:
                        feedbackResponseTask = () => iApiFeedbackService.Background.SaveFeedback(feedbackRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        feedbackResponseTask = () => iApiFeedbackService.UserInitiated.SaveFeedback(feedbackRequest, authorization);
                        break;
                    case Priority.Speculative:
                        feedbackResponseTask = () => iApiFeedbackService.Speculative.SaveFeedback(feedbackRequest, authorization);
                        break;
                    // Any other Priority value uses the UserInitiated client.
                    default:
                        feedbackResponseTask = () => iApiFeedbackService.UserInitiated.SaveFeedback(feedbackRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected) {
                    // Retries up to five times with 2 to 32 second waits. Each retry sends the
                    // request again.
                    feedbackResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(retryCount: 5,
                        sleepDurationProvider: retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await feedbackResponseTask());
                }
            } catch (ApiException ex) {
                // An error status from the API is logged with the feedback request and always
                // reported as an unknown error.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, feedbackRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            } catch (Exception ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, feedbackRequest);
                // Other exceptions, including a WebException that outlasted all six attempts, show
                // the server-error message only when TransientExceptionHelper marks them
                // transient.
                if (TransientExceptionHelper.IsTransient(ex)) {
                    AppUserFreindlyMessage.ServerErrorMessage();
                } else {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // When offline, no message is shown and this default response comes back, the same as
            // after a failure apart from the message.
            return feedbackResponse;
        }
    }
}
