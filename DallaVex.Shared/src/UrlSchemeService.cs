/*
 * Fetches the URL scheme list through one of the three priority-specific clients exposed by
 * IApiUrlSchemeService, retrying network errors with Polly. Errors are logged rather than thrown.
 * When the device is offline or the request finally fails, the caller gets a new, empty
 * SchemeListResponse.
 */
using System;
using System.Threading.Tasks;
using Polly;

namespace DallaVex.Shared
{
    public class UrlSchemeService : IUrlSchemeService
    {
        private readonly IApiUrlSchemeService iApiUrlSchemeService;
        /// <summary>
        /// The injected service supplies the Background, UserInitiated and Speculative clients
        /// chosen from below.
        /// </summary>
        public UrlSchemeService(IApiUrlSchemeService _iApiUrlSchemeService)
        {
            iApiUrlSchemeService = _iApiUrlSchemeService;
        }

        public async Task<SchemeListResponse> GetUrlSchemeAsync(Fusillade.Priority priority, string authorization)
        {
            // Returned as is when offline, or when an exception ends the request.
            SchemeListResponse UrlSchemeResponse = new SchemeListResponse();
            try
            {
                // The request is sent on each attempt below, only when the device reports a
                // connection.
                Func<Task<SchemeListResponse>> UrlSchemeResponsetask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        UrlSchemeResponsetask = () => iApiUrlSchemeService.Background.GetUrlSchemeAsync(authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        UrlSchemeResponsetask = () => iApiUrlSchemeService.UserInitiated.GetUrlSchemeAsync(authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        UrlSchemeResponsetask = () => iApiUrlSchemeService.Speculative.GetUrlSchemeAsync(authorization);
                        break;
                    // Any other priority value falls back to the UserInitiated client.
                    default:
                        UrlSchemeResponsetask = () => iApiUrlSchemeService.UserInitiated.GetUrlSchemeAsync(authorization);
                        break;
                }

                // Connectivity is checked once and not again between retries. A connection lost
                // later lets the WebException retries run their course.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Waits 2, 4, 8, 16, then 32 seconds between up to five retries (62 seconds of
                    // waiting at most), and only for WebException. Each retry sends the request
                    // again.
                    UrlSchemeResponse = await Policy
                                .Handle<System.Net.WebException>()
                                .WaitAndRetryAsync(
                                    5,
                                    retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                                )
                                .ExecuteAsync(async () => await UrlSchemeResponsetask());
                }
            }
            catch (Refit.ApiException ex)
            {
                // A Refit ApiException, such as one for an error status response, is not handled
                // by the retry policy, so it lands here after a single attempt.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            catch (Exception ex)
            {
                // A WebException reaches this point only after the sixth send fails. It is logged
                // and the empty response is returned.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return UrlSchemeResponse;
        }
    }
}
