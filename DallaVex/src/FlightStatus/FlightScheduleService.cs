/*
 * Fetches flight schedules through the priority-specific clients exposed by
 * IApiFlightScheduleService. The caller's Priority decides which client carries the request. The
 * request is sent only when the device reports a connection, and it is retried with exponential
 * backoff on WebException. Errors are logged and turned into a user-facing message instead of
 * being rethrown, and the caller receives the response object in either case.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.FlightStatus
{
    public class FlightScheduleService : IFlightScheduleService
    {
        private readonly IApiFlightScheduleService iApiFlightScheduleService;
        public FlightScheduleService(IApiFlightScheduleService _iApiFlightScheduleService)
        {
            iApiFlightScheduleService = _iApiFlightScheduleService;
        }
        public async Task<AllFlightScheduleResponse> GetFlightScheduleAsync(Priority priority, FlightScheduleRequest flightScheduleRequest, string authorization)
        {
            // Starts as an empty response. An offline or failed call returns this object, with
            // flightSchedules still null, rather than returning null.
            AllFlightScheduleResponse flightStatusRes = new AllFlightScheduleResponse();
            try
            {
                // Kept as a delegate so the retry policy can start a fresh request on each
                // attempt, instead of awaiting one task that has already failed.
                Func<Task<AllFlightScheduleResponse>> flightStatusResTask;
                switch (priority)
                {
                    case Priority.Background:
                        flightStatusResTask = () => iApiFlightScheduleService.Background.GetFlightSchedule(flightScheduleRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        flightStatusResTask = () => iApiFlightScheduleService.UserInitiated.GetFlightSchedule(flightScheduleRequest, authorization);
                        break;

                    case Priority.Speculative:
                        flightStatusResTask = () => iApiFlightScheduleService.Speculative.GetFlightSchedule(flightScheduleRequest, authorization);
                        break;
                    // Any Priority value not listed above goes through the user-initiated client.
                    default:
                        flightStatusResTask = () => iApiFlightScheduleService.UserInitiated.GetFlightSchedule(flightScheduleRequest, authorization);
                        break;

                }
                // When the device is offline, no call is made and no message is shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Allows one try plus up to 5 retries, waiting 2^attempt seconds between them:
                    // 2, 4, 8, 16 and 32 seconds. A call that keeps throwing WebException
                    // therefore waits 62 seconds in total before the last exception reaches the
                    // catch blocks below. Other exception types are not retried.
                    flightStatusRes = await Policy.Handle<System.Net.WebException>()
                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await flightStatusResTask();
                        });
                }
            }
            catch (Refit.ApiException exp)
            {
                // Refit throws ApiException for a non-success HTTP status, and that case always
                // shows the unknown-error message. This catch must stay before the general one, or
                // the general catch would take these exceptions too.
                Utility.ErrorLog(exp, this.GetType().FullName + "." + this.GetType().Name, flightScheduleRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flightScheduleRequest);
                // Failures that TransientExceptionHelper classes as transient show the
                // server-error message. Every other failure shows the unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return flightStatusRes;
        }
        
    }
}
