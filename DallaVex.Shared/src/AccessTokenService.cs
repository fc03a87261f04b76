/*
 * Fetches a booking access token through one of three priority-specific API clients, retrying
 * network failures with exponential backoff. The injected IApiAccessTokenService supplies the
 * Background, UserInitiated and Speculative clients, and the requested priority picks which one a
 * deferred call will use. The call runs only when the device reports a connection. Failures are
 * logged and turned into a user-facing message rather than rethrown.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;

namespace DallaVex.Shared
{
    public class AccessTokenService : IAccessTokenService
    {
        private readonly IApiAccessTokenService apiAccessTokenService;
        public AccessTokenService(IApiAccessTokenService iApiAccessTokenService)
        {
            apiAccessTokenService = iApiAccessTokenService;
        }

        public async Task<AccessTokenResponse> GetBookingAccessTokenAsync(Priority priority, AccessTokenRequest accessTokenRequest)
        {
            AccessTokenResponse accessToken = new AccessTokenResponse();
            try
            {
                Func<Task<AccessTokenResponse>> accessTokenTask;
                // Any priority value without its own case falls back to the UserInitiated client,
                // the same as the explicit UserInitiated case.
                switch (priority)
                {
                    case Priority.Background:
                        accessTokenTask = () => apiAccessTokenService.Background.GetBookingAccessToken(accessTokenRequest);
                        break;
                    case Priority.UserInitiated:
                        accessTokenTask = () => apiAccessTokenService.UserInitiated.GetBookingAccessToken(accessTokenRequest);
                        break;
                    case Priority.Speculative:
                        accessTokenTask = () => apiAccessTokenService.Speculative.GetBookingAccessToken(accessTokenRequest);
                        break;
                    default:
                        accessTokenTask = () => apiAccessTokenService.UserInitiated.GetBookingAccessToken(accessTokenRequest);
                        break;
                }
                // When offline, no request is made and the empty response created above is
                // returned as is.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried: up to five more attempts after the first,
                    // waiting 2^attempt seconds (2, 4, 8, 16, 32), so about 62 seconds of waiting
                    // at most. Any other exception goes straight to the catch blocks below.
                    accessToken = await Policy
                                .Handle<WebException>()
                                .WaitAndRetryAsync(
                                   retryCount: 5,
                                   sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                 .ExecuteAsync(async () => await accessTokenTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                // A transient failure gets the server-error message; anything else gets the
                // generic unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // After a caught failure this is still the empty object from the start, so callers see
            // no exception and must inspect the response itself.
            return accessToken;
        }
    }
}
