/*
 * Looks up flight status by flight number or by route through a remote API, taking the client for
 * the requested priority from the injected IApiFlightStatusService. Each method wraps the call in
 * a lambda, checks connectivity, then runs it under a Polly policy that retries only WebException,
 * five times with exponential waits. Failures are logged with the request and turned into a user
 * message chosen by exception kind. The two methods share only the injected client holder.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Wraps the flight status API (ByFlightNumber, ByRoute) with priority choice, retries, an online check and user messages.
    /// </summary>
    public class FlightStatusService : IFlightStatusService
    {
        /// <summary>
        /// Supplies one API client per priority; it is set once in the constructor and only read
        /// afterwards.
        /// </summary>
        private readonly IApiFlightStatusService iApiFlightStatusService;
        public FlightStatusService(IApiFlightStatusService _iApiFlightStatusService)
        {
            iApiFlightStatusService = _iApiFlightStatusService;
        }
        /// <summary>
        /// Never throws. On failure or when offline it returns an empty response.
        /// </summary>
        public async Task<BulkFlightStatusResponse> FlightStatusByFlightNumberAsync(Priority priority, FlightStatusByFlightNoReq flightStatusByFlightNoReq, string authorization)
        {
            // Created before the try so that the offline path and every caught exception return
            // this fresh instance instead of null.
            BulkFlightStatusResponse flightStatusRes = new BulkFlightStatusResponse();
            try
            {
                // A delegate rather than a started task, so each Polly retry issues a new HTTP
                // call; awaiting one stored task would only replay its first failure.
                Func<Task<BulkFlightStatusResponse>> flightStatusResTask;
                switch (priority)
                {
                    case Priority.Background:
                        flightStatusResTask = () => iApiFlightStatusService.Background.FlightStatusByFlightNumber(flightStatusByFlightNoReq, authorization);
                        break;

                    case Priority.UserInitiated:
                        flightStatusResTask = () => iApiFlightStatusService.UserInitiated.FlightStatusByFlightNumber(flightStatusByFlightNoReq, authorization);
                        break;

                    case Priority.Speculative:
                        flightStatusResTask = () => iApiFlightStatusService.Speculative.FlightStatusByFlightNumber(flightStatusByFlightNoReq, authorization);
                        break;
                    // Any Priority value other than the three named ones falls back to the
                    // user-initiated client.
                    default:
                        flightStatusResTask = () => iApiFlightStatusService.UserInitiated.FlightStatusByFlightNumber(flightStatusByFlightNoReq, authorization);
                        break;

                }
                // When the device is offline, no call is made and no message is shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only WebException. Waits are 2^attempt seconds, so attempts 1 to 5
                    // wait 2, 4, 8, 16 and 32 s, up to 62 s in all before the sixth and last call.
                    // If that call also fails, the exception reaches the catch blocks.
                    flightStatusRes = await Policy.Handle<System.Net.WebException>()
                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await flightStatusResTask();
                        });
                }
            }
            catch (Refit.ApiException exp)
            {
                // Refit raises ApiException for a non-success HTTP reply; it is not retried and
                // lands here. The log source is the full type name plus the short name, e.g.
                // DallaVex.FlightStatus.FlightStatusService.FlightStatusService.
                Utility.ErrorLog(exp, this.GetType().FullName + "." + this.GetType().Name, flightStatusByFlightNoReq);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flightStatusByFlightNoReq);
                // Covers a WebException left after all retries and any other error. Errors the
                // helper calls transient get the server-error message, anything else gets the
                // unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Holds the API result only when the call succeeded; otherwise it is the instance
            // created at the top.
            return flightStatusRes;
        }

        /// <summary>
        /// Never throws. On failure or when offline it returns an empty response.
        /// </summary>
        public async Task<FinalFlightStatusByRouteResponse> FlightStatusByRouteAsync(Priority priority, FlightStatusByRouteReq flightStatusByRouteReq, string authorization)
        {
            // Mirrors the by-flight-number method step for step, with the route request and
            // response types; change retry or error handling in both together.
            FinalFlightStatusByRouteResponse flightStatusRes = new FinalFlightStatusByRouteResponse();
            try
            {
                Func<Task<FinalFlightStatusByRouteResponse>> flightStatusResTask;
                switch (priority)
                {
                    case Priority.Background:
                        flightStatusResTask = () => iApiFlightStatusService.Background.FlightStatusByRoute(flightStatusByRouteReq, authorization);
                        break;

                    case Priority.UserInitiated:
                        flightStatusResTask = () => iApiFlightStatusService.UserInitiated.FlightStatusByRoute(flightStatusByRouteReq, authorization);
                        break;

                    case Priority.Speculative:
                        flightStatusResTask = () => iApiFlightStatusService.Speculative.FlightStatusByRoute(flightStatusByRouteReq, authorization);
                        break;
                    default:
                        flightStatusResTask = () => iApiFlightStatusService.UserInitiated.FlightStatusByRoute(flightStatusByRouteReq, authorization);
                        break;

                }
                // When the device is offline, no call is made and no message is shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same five retries on WebException, 2 to 32 s apart, invoking the delegate
                    // again on each attempt.
                    flightStatusRes = await Policy.Handle<System.Net.WebException>()
                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await flightStatusResTask();
                        });
                }
            }
            catch (Refit.ApiException exp)
            {
                Utility.ErrorLog(exp, this.GetType().FullName + "." + this.GetType().Name, flightStatusByRouteReq);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flightStatusByRouteReq);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Either the API result or the instance created before the try.
            return flightStatusRes;
        }
    }
}
