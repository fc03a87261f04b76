/*
 * Sends an initialize-passenger-PNR request through one of three priority-specific clients of the
 * injected API service, retrying with exponential backoff while the device reports a connection.
 * Failures are logged and turned into a user-facing network or unknown error message rather than
 * rethrown, so the caller gets back the default empty response instead of an exception.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using static DallaVex.Shared.AppUserFreindlyMessage;

namespace DallaVex.Shared.Services
{
    public class MyReservationService: IMyReservationService
    {
        private readonly IApiMyReservationService apiMyReservationService;
        public MyReservationService(IApiMyReservationService myReservation)
        {
            apiMyReservationService = myReservation;
        }

        public async Task<InitializeSeatsMTOResponse> InitializePassengerPNR(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization)
        {
            // A delegate rather than a started task, so each retry attempt issues a fresh call.
            Func<Task<InitializeSeatsMTOResponse>> initializeSeatsMTOResponseTask;

            // Pre-filled so that a skipped or failed call returns an empty object rather than
            // null.
            InitializeSeatsMTOResponse initializeSeatsMTOResponse = new InitializeSeatsMTOResponse();

            try
            {
                // Any priority value outside the three named cases falls back to the UserInitiated
                // client.
                switch (priority)
                {
                    case Priority.Background:
                        initializeSeatsMTOResponseTask = () => apiMyReservationService.Background.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        initializeSeatsMTOResponseTask = () => apiMyReservationService.UserInitiated.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.Speculative:
                        initializeSeatsMTOResponseTask = () => apiMyReservationService.Speculative.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    default:
                        initializeSeatsMTOResponseTask = () => apiMyReservationService.UserInitiated.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                }

                // With no connection no request is sent and the empty response is returned
                // without an error message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried: up to 5 retries after waits of 2, 4, 8, 16 and
                    // 32 seconds (62 s in all); if the last one fails, the exception reaches the
                    // general catch below.
                    initializeSeatsMTOResponse = await Policy.Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                       .ExecuteAsync(async () => await initializeSeatsMTOResponseTask());
                }
            }
            catch (ApiException wex)
            {
                // Refit's ApiException is not retried by the policy and always gets the
                // unknown-error message; the request is logged with the failure.
                Utility.ErrorLog(wex, this.GetType().FullName + "." + this.GetType().Name, initializeSeatsMTORequest);
                UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, initializeSeatsMTORequest);

                // Transient failures are reported as a network problem, everything else as an
                // unknown error.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    NetworErrorMessage();
                }
                else
                {
                    UnknownErrorMessage();
                }
            }

            var serializeInitializePassengerPNRResponse = Newtonsoft.Json.JsonConvert.SerializeObject(initializeSeatsMTOResponse);
            return initializeSeatsMTOResponse;
        }
    }
}
