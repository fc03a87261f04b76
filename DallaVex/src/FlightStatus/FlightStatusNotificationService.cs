/*
 * Sends flight-status notification subscription requests through the priority-specific clients
 * from IApiFlightStatusNotificationService. The caller's Priority selects the client. The request
 * is sent only when the device reports a connection and is retried with exponential backoff on
 * WebException. Errors are logged and shown to the user as a message rather than rethrown, so the
 * caller receives a SubscribeFlightResponse object either way.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.FlightStatus
{
    public class FlightStatusNotificationService : IFlightStatusNotificationService
    {
        private readonly IApiFlightStatusNotificationService iApiFlightStatusNotificationService;
        public FlightStatusNotificationService(IApiFlightStatusNotificationService _iApiFlightStatusNotificationService)
        {
            iApiFlightStatusNotificationService = _iApiFlightStatusNotificationService;
        }
        public async Task<SubscribeFlightResponse> GetStatusNotificationAsync(Priority priority, FlightSubscriptionRequest notificationRequest, string authorization)
        {
            // This default is what an offline or failed call returns: a new response with
            // SubscribedFlights and UnubscribedFlights unset.
            SubscribeFlightResponse NotificationRes = new SubscribeFlightResponse();
            try
            {
                // A delegate rather than a task, so each retry attempt issues a new request.
                Func<Task<SubscribeFlightResponse>> NotificationResTask;
                switch (priority)
                {
                    case Priority.Background:
                        NotificationResTask = () => iApiFlightStatusNotificationService.Background.GetStatusNotification(notificationRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        NotificationResTask = () => iApiFlightStatusNotificationService.UserInitiated.GetStatusNotification(notificationRequest, authorization);
                        break;

                    case Priority.Speculative:
                        NotificationResTask = () => iApiFlightStatusNotificationService.Speculative.GetStatusNotification(notificationRequest, authorization);
                        break;
                    // Unrecognised priorities go through the user-initiated client.
                    default:
                        NotificationResTask = () => iApiFlightStatusNotificationService.UserInitiated.GetStatusNotification(notificationRequest, authorization);
                        break;

                }
                // When the device is offline, no request is sent, no message is shown, and the
                // empty default response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Allows the first try plus 5 retries on WebException, with waits of 2, 4, 8,
                    // 16 and 32 seconds (62 seconds in total) before the final failure falls
                    // through to the catches below.
                    NotificationRes = await Policy.Handle<System.Net.WebException>()
                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await NotificationResTask();
                        });
                }
            }
            catch (Refit.ApiException exp)
            {
                // Refit's ApiException, raised for non-success HTTP responses, is caught before
                // the general handler and always shows the unknown-error message.
                Utility.ErrorLog(exp, this.GetType().FullName + "." + this.GetType().Name, notificationRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, notificationRequest);
                // If TransientExceptionHelper judges the exception transient, the server-error
                // message is shown. Otherwise the unknown-error message is shown.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return NotificationRes;
        }     
    }
}
