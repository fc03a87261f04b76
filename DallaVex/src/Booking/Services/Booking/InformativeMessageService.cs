/*
 * Serves informative messages, either for a set of country codes or as a full list, through an
 * Akavache cache that returns the stored copy and refreshes it from the API once it is older than
 * the configured number of minutes. Each public method reads the cache. When the result holds no
 * messages, it invalidates the entry and calls itself again at UserInitiated priority, limited by
 * the shared index counter. Each private fetch method picks the client for the given priority,
 * skips the call while offline and retries WebException with Polly backoff. Any failure becomes a
 * logged error, a user message and an empty response.
 */
using System;
using System.Linq;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Booking.Abstractions.Booking;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using DallaVex.Booking.Models.Booking;
using Xamarin.Forms;
using Plugin.Connectivity;
using Refit;

namespace DallaVex.Booking.Services.Booking
{
    public class InformativeMessageService : IInformativeMessageService
    {
        /// <summary>
        /// Counts empty-result re-fetches for both public methods together. It is only ever
        /// incremented, so once it passes 2 neither method re-fetches again for the life of this
        /// instance.
        /// </summary>
        private int index;
        readonly IApiInformativeMessageService apiInformativeMessageService;

        public InformativeMessageService(IApiInformativeMessageService informativeMessageService)
        {
            index = 0;
            apiInformativeMessageService = informativeMessageService;
        }

        /// <summary>
        /// The cache key is Keys.InformativeMessage followed by the codes joined with "-", then
        /// localized. For example ["US","MX"] gives the prefix plus "US-MX". Order matters:
        /// ["MX","US"] is a separate cache entry.
        /// </summary>
        public async Task<InformativeMessageResponse> InformativeMessageByContryCodeAsync(Priority priority, string authorization, string[] contryCodes)
        {
            #region Cache(akavache)
            InformativeMessageResponse informativeMessageResponse = null;
            // Emits the cached copy first if one exists, then fetches and caches again only when
            // the predicate holds. With a 60-minute setting, an entry stored 90 minutes ago gives
            // 90 > 60, so a fetch runs. An entry stored 30 minutes ago is served as is.
            var cachedInformativeMessage = BlobCache.LocalMachine.GetAndFetchLatest<InformativeMessageResponse>
                                                (
                                                    Utility.GetLocalizedKey($"{Keys.InformativeMessage}{string.Join("-", contryCodes)}"),
                                                    async () => await GetRemoteInformativeMessageByContryCodeAsync(priority, authorization,contryCodes),
                                                    offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0)
                                                );
            cachedInformativeMessage.Subscribe(cachedPrivacyPoliciesList => informativeMessageResponse = cachedPrivacyPoliciesList);
            // Takes the first emitted value: the cached copy when present, even if stale,
            // otherwise the freshly fetched one. It is null if the sequence completes with
            // nothing.
            informativeMessageResponse = await cachedInformativeMessage.FirstOrDefaultAsync();
            //When no data came back, remove the cache and fetch again
            if (!(informativeMessageResponse?.informativeMessageList?.Count > 0))
            {
                try
                {
                    // Without removing the entry, the recursive call would read the same empty
                    // cached copy first and never reach the API.
                    await BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey($"{Keys.InformativeMessage}{string.Join("-", contryCodes)}"));
                    index++;
                    // The increment comes before the check, so counts 1 and 2 re-fetch. The third
                    // empty result raises it to 3 and the empty response is returned as is.
                    if (index <= 2)
                    {
                        // The retry's result is returned in place of the empty response.
                        informativeMessageResponse = await InformativeMessageByContryCodeAsync(Priority.UserInitiated, authorization, contryCodes);
                    }
                }
                catch (Exception exception)
                {
                    // Failures while invalidating or re-fetching are logged, and the response read
                    // so far (possibly null or empty) is still returned.
                    Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}", informativeMessageResponse);
                }
            }
            return informativeMessageResponse;
            #endregion
        }

        /// <summary>
        /// Starts from an empty response, which is what gets returned when offline or after any
        /// caught exception. The caller then sees an empty list and may re-fetch.
        /// </summary>
        async Task<InformativeMessageResponse> GetRemoteInformativeMessageByContryCodeAsync(Priority priority, string authorization, string[] contryCodes)
        {
            var response = new InformativeMessageResponse();
            try
            {
                #region api call
                Func<Task<InformativeMessageResponse>> responseTask;
                switch (priority)
                {
                    case Priority.UserInitiated:
                    // Any priority value other than Speculative or Background falls through to the
                    // UserInitiated client.
                    default:
                        // Only the Refit call is chosen here; it starts when invoked after the
                        // connectivity check, once per attempt.
                        responseTask = () => apiInformativeMessageService.UserInitiated.InformativeMessageByContryCode(authorization, contryCodes);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiInformativeMessageService.Speculative.InformativeMessageByContryCode(authorization, contryCodes);
                        break;
                    case Priority.Background:
                        responseTask = () => apiInformativeMessageService.Background.InformativeMessageByContryCode(authorization, contryCodes);
                        break;
                };
                // When offline, no request is made and the empty response goes back to the cache
                // layer.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries WebException up to 5 times, waiting 2, 4, 8, 16 and 32 seconds (62 s
                    // in total). Each retry invokes the call again, so a new request is sent per
                    // attempt.
                    response = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                                                   TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                       .ExecuteAsync(async () => await responseTask());
                }
                #endregion
            }
            catch (ApiException ex)
            {
                // Refit's ApiException is not a WebException, so the policy does not retry it. It
                // lands here on the first failure, is logged, and the unknown-error message is
                // shown.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}");
                // A WebException that is still failing after the fifth retry reaches this handler.
                // The helper decides whether the user sees the server-error or the unknown-error
                // message.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            return response;
        }
        /// <summary>
        /// Same cache, check and re-fetch flow as the country-code method, but under the fixed key
        /// Keys.InformativeMessage, localized.
        /// </summary>
        public async Task<InformativeMessageResponse> InformativeMessageListAsync(Priority priority, string authorization)
        {
            #region Cache(akavache)
            InformativeMessageResponse informativeMessageResponse = null;
            var cachedInformativeMessage = BlobCache.LocalMachine.GetAndFetchLatest<InformativeMessageResponse>
                                                (
                                                    Utility.GetLocalizedKey(Keys.InformativeMessage),
                                                    async () => await GetRemoteInformativeMessageListAsync(priority, authorization),
                                                    offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0)
                                                );
            cachedInformativeMessage.Subscribe(cachedPrivacyPoliciesList => informativeMessageResponse = cachedPrivacyPoliciesList);
            informativeMessageResponse = await cachedInformativeMessage.FirstOrDefaultAsync();
            //When no data came back, remove the cache and fetch again
            if (!(informativeMessageResponse?.informativeMessageList?.Count > 0))
            {
                try
                {
                    // Cleared for the same reason: otherwise the retry would get the same empty
                    // cached copy back.
                    await BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey(Keys.InformativeMessage));
                    index++;
                    // Uses the same index counter as the country-code method, so re-fetches spent
                    // by one leave fewer for the other.
                    if (index <= 2)
                    {
                        // As above, the retry's result is returned.
                        informativeMessageResponse = await InformativeMessageListAsync(Priority.UserInitiated, authorization);
                    }
                }
                catch (Exception exception)
                {
                    Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}", informativeMessageResponse);
                }
            }
            return informativeMessageResponse;
            #endregion
        }
        /// <summary>
        /// Mirrors the country-code fetch, calling InformativeMessageList with only the
        /// authorization.
        /// </summary>
        async Task<InformativeMessageResponse> GetRemoteInformativeMessageListAsync(Priority priority, string authorization)
        {
            var response = new InformativeMessageResponse();
            try
            {
                #region api call
                Func<Task<InformativeMessageResponse>> responseTask;
                switch (priority)
                {
                    case Priority.UserInitiated:
                    default:
                        // Only chosen here; the request starts inside the retry policy, once per attempt.
                        responseTask = () => apiInformativeMessageService.UserInitiated.InformativeMessageList(authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiInformativeMessageService.Speculative.InformativeMessageList(authorization);
                        break;
                    case Priority.Background:
                        responseTask = () => apiInformativeMessageService.Background.InformativeMessageList(authorization);
                        break;
                };
                // Offline means no request, and the empty response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same 2–32 second backoff; each retry issues a new call.
                    response = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                                                   TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                       .ExecuteAsync(async () => await responseTask());
                }
                #endregion
            }
            catch (ApiException ex)
            {
                // Non-success API responses are logged, the unknown-error message is shown and the
                // empty response is kept.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}");
                // The transient check picks the server-error message; everything else shows the
                // unknown-error message.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            return response;
        }
    }
}
