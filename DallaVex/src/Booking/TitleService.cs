/*
 * Loads the title list through a local cache that is refreshed from a remote API. GetTitlesAsync
 * reads the cached entry and starts a fetch when the entry is stale, while GetRemoteTitlesAsync
 * picks the API client for the requested priority and retries network failures. When the result
 * holds no titles, the cache entry is invalidated and the load is repeated. Failures are logged
 * rather than thrown.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Polly;
using System.Net;
using System.Reactive.Linq;
using Akavache;
using System.Net.Http;

namespace DallaVex.Booking
{
    public class TitleService : ITitleService
    {
        /// <summary>
        /// Counts the repeats made after an empty result. Only the constructor resets it, so its
        /// limit applies across all calls made on this instance.
        /// </summary>
        int index;
        private readonly IApiTitleService apiTitleService;

        public TitleService(IApiTitleService _apiTitleService)
        {
            index = 0;
            apiTitleService = _apiTitleService;
        }

        public async Task<TitlesResponse> GetTitlesAsync(Priority priority, 
                                                                string authorization)
        {
            var blobCache = BlobCache.LocalMachine;

            var titles = new TitlesResponse();

            try
            {
                // GetAndFetchLatest can emit twice, first the cached copy and then the fetched
                // one, and it only fetches when the cached entry is older than
                // CacheRefreshTimeInMinutes. A fetched response without titles is not written over
                // the cached entry.
                var cachedTitles = blobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.Title),
                                            () => GetRemoteTitlesAsync(priority, authorization),
                                            offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0),
                                            cacheValidationPredicate: fetched => fetched?.lstTitleDetail?.Count > 0);

                // Every value emitted, cached or fetched, is written to titles by this
                // subscription, separately from the await below.
                cachedTitles.Subscribe(cachedTitleList => titles = cachedTitleList);

                // The await takes only the first emission, which is the cached copy when one
                // exists and otherwise the fetched one.
                titles = await cachedTitles.FirstOrDefaultAsync();

                // A null response, a null list and an empty list all count as a miss.
                if (!(titles?.lstTitleDetail?.Count > 0))
                {
                    try
                    {

                        // Invalidate the object from the cache so the next time we call it we'll try and
                        // get a fresh copy from the API rather than the cache...
                        var invalidateObservable = blobCache.Invalidate(Utility.GetLocalizedKey(Keys.Title));
                        await invalidateObservable;

                        // With the counter starting at 0, the first two misses raise it to 1 and
                        // 2, and each is followed by a repeat call. The third miss raises it to 3,
                        // and the empty result is returned.
                        index += 1;
                        // The retry uses UserInitiated priority and the caller's authorization.
                        if (index < 3)
                           titles = await this.GetTitlesAsync(Priority.UserInitiated, authorization);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", titles);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown, so the caller gets whatever titles held when the
                // failure happened.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", titles);
            }

            return titles;
        }

        /// <summary>
        /// Returns an empty TitlesResponse when the device is offline or a request fails, after
        /// logging the error and showing a message.
        /// </summary>
        private async Task<TitlesResponse> GetRemoteTitlesAsync(Priority priority, 
                                                                       string authorization)
        {
            var titles = new TitlesResponse();
            try
            {
                Func<Task<TitlesResponse>> titlesTask;
                // Background, UserInitiated and Speculative each map to the client of the same
                // name, and any other value falls back to UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        titlesTask = () => apiTitleService.Background.GetTitles(authorization);
                        break;
                    case Priority.UserInitiated:
                        titlesTask = () => apiTitleService.UserInitiated.GetTitles(authorization);
                        break;
                    case Priority.Speculative:
                        titlesTask = () => apiTitleService.Speculative.GetTitles(authorization);
                        break;
                    default:
                        titlesTask = () => apiTitleService.UserInitiated.GetTitles(authorization);
                        break;
                };

                // Only WebException triggers a retry. A Refit.ApiException or any other error
                // leaves the policy at once and reaches the catches below.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // The request is started inside each attempt, so a retry sends a new request.
                    // The waits are 2^n seconds: 2, 4, 8, 16 and 32.
                    titles = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await titlesTask());
                }
            }
            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");

                // Transient errors get the server-error message, and all others get the generic
                // one.
                if (TransientExceptionHelper.IsTransient(ex))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            return titles;
        }

    }
}
