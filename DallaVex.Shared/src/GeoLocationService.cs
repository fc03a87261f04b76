/*
 * Requests geolocation data and current-location data through the priority clients of
 * IApiGeoLocationService, adding an offline check, retries on WebException and error logging. Both
 * methods follow the same path: pick a client by priority, skip the call when there is no
 * connection, run it under a Polly retry policy, and log any exception that escapes. Exceptions
 * from the call are logged here rather than passed on, and a freshly constructed response object
 * comes back whenever the call is skipped or fails.
 */
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Net;
using System.Threading.Tasks;
using Polly;
using Refit;

namespace DallaVex.Shared
{
    public class GeoLocationService : IGeoLocationService
    {
        private readonly IApiGeoLocationService iApiGeoLocationService;

        /// <summary>
        /// The injected service supplies the Background, UserInitiated and Speculative clients that
        /// both methods choose between.
        /// </summary>
        public GeoLocationService(IApiGeoLocationService _iApiGeoLocationService)
        {
            this.iApiGeoLocationService = _iApiGeoLocationService;
        }

        /// <summary>
        /// Returns whatever the API returned, or a new default GeoLocationResponse when offline or
        /// when the call ultimately failed.
        /// </summary>
        public async Task<GeoLocationResponse> GetGeoLocationAsync(Fusillade.Priority priority, string authorization)
        {
            GeoLocationResponse geolocationResponse = new GeoLocationResponse();
            try
            {
                Func<Task<GeoLocationResponse>> geolocationResponsetask;
                // Choosing the priority client does not start the request; each attempt below
                // sends it. Any priority outside the three named ones falls back to
                // UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        geolocationResponsetask = () => this.iApiGeoLocationService.Background.GetGeoLocationAsync(authorization);
                        break;
                    case Priority.UserInitiated:
                        geolocationResponsetask = () => this.iApiGeoLocationService.UserInitiated.GetGeoLocationAsync(authorization);
                        break;
                    case Priority.Speculative:
                        geolocationResponsetask = () => this.iApiGeoLocationService.Speculative.GetGeoLocationAsync(authorization);
                        break;
                    default:
                        geolocationResponsetask = () => this.iApiGeoLocationService.UserInitiated.GetGeoLocationAsync(authorization);
                        break;
                }
                // When offline no request is sent, and the empty default response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The lambda calls the API, so each retry sends the request again. The delays
                    // are 2^n seconds: 2, 4, 8, 16 and 32, which is 62 seconds in total before the
                    // exception reaches the catch blocks.
                    geolocationResponse = await Policy
                                                         .Handle<WebException>()
                                                         .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                                         .ExecuteAsync(async () => await geolocationResponsetask());
                }
            }
            catch (ApiException ex)
            {
                // Only WebException is retried, so a Refit ApiException, such as one raised for an
                // error status response, reaches this block on the first attempt. The context
                // string is the runtime type's full name plus its simple name, for example
                // DallaVex.Shared.GeoLocationService.GeoLocationService.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            catch (Exception ex)
            {
                // Any other exception is logged the same way and the default response is returned.
                // This includes a WebException still thrown after the fifth retry.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return geolocationResponse;
        }

        /// <summary>
        /// Same flow as GetGeoLocationAsync, with the request object passed unchanged to the chosen
        /// client. It returns a new default CurrentLocationResponse when offline or on failure.
        /// </summary>
        public async Task<CurrentLocationResponse> GetCurrentLocationAsync(CurrentLocationRequest currentLocationRequest, Fusillade.Priority priority, string authorization)
        {
            CurrentLocationResponse currentlocationResponse = new CurrentLocationResponse();
            try
            {
                Func<Task<CurrentLocationResponse>> currentlocationResponsetask;
                // Unknown priorities fall back to the UserInitiated client here as well.
                switch (priority)
                {
                    case Priority.Background:
                        currentlocationResponsetask = () => this.iApiGeoLocationService.Background.GetCurrentLocationAsync(currentLocationRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        currentlocationResponsetask = () => this.iApiGeoLocationService.UserInitiated.GetCurrentLocationAsync(currentLocationRequest, authorization);
                        break;
                    case Priority.Speculative:
                        currentlocationResponsetask = () => this.iApiGeoLocationService.Speculative.GetCurrentLocationAsync(currentLocationRequest, authorization);
                        break;
                    default:
                        currentlocationResponsetask = () => this.iApiGeoLocationService.UserInitiated.GetCurrentLocationAsync(currentLocationRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each retry sends currentLocationRequest again, with the same 2, 4, 8, 16 and
                    // 32 second waits.
                    currentlocationResponse = await Policy
                                                         .Handle<WebException>()
                                                         .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                                         .ExecuteAsync(async () => await currentlocationResponsetask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            JsonConvert.SerializeObject(currentlocationResponse);
            return currentlocationResponse;
        }
    }
}
