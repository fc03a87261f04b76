/*
 * Serves two sets of terms and conditions from the local Akavache cache, with a remote fetch
 * behind each. Each public method asks GetAndFetchLatest for its cache key and hands it a private
 * fetch method. That method picks the Refit client for the requested Priority from the injected
 * IApiTermAndConditionService and calls it under a Polly retry. When the first value returned has
 * no items, the public method removes the cache entry and calls itself again with
 * Priority.UserInitiated, limited by an index counter that both public methods share. Fetch
 * failures are logged, reported through AppUserFreindlyMessage, and replaced by an empty response
 * object.
 */
using Akavache;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class TermAndConditionService : ITermAndConditionServices
    {
        /// <summary>
        /// Counts the repeat calls made after empty results. It is set to 0 only here and
        /// incremented by both public methods, so the limit of two repeats covers the whole
        /// instance, not each call.
        /// </summary>
        int index;
        #region Private variable.
        private readonly IApiTermAndConditionService apiTermAndConditionService;
        #endregion
        #region Constructors.
        public TermAndConditionService(IApiTermAndConditionService _apiTermAndConditionService)
        {
            index = 0;
            apiTermAndConditionService = _apiTermAndConditionService;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Get TermsAndCondition
        /// </summary>
        /// <returns>TermsAndConditionResponse</returns>
        public async Task<TermsAndConditionResponse> GetTermsAndConditionAsync(Priority priority, string authorization)
        {
            var blobCache = BlobCache.LocalMachine;
            TermsAndConditionResponse termsAndConditionResponse;
            // The fetch predicate asks for a new remote copy once the stored entry is older than
            // Settings.Current.CacheRefreshTimeInMinutes. With 30, an entry stored 45 minutes ago
            // gives 45 > 30 and is fetched again, while one stored 10 minutes ago is used as it
            // is.
            var cachedTermsAndConditionObservable = blobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.TermsAndConditions), async () => await GetRemoteTermsAndConditionAsync(priority, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
            cachedTermsAndConditionObservable.Subscribe(cachedTermsAndConditionList => termsAndConditionResponse = cachedTermsAndConditionList);
            // Only the first value emitted is awaited here: the cached entry when one exists,
            // otherwise the freshly fetched one. A refreshed value emitted later by the same
            // observable is not what this method returns.
            termsAndConditionResponse = await cachedTermsAndConditionObservable.FirstOrDefaultAsync();
            // This is true when the response is null, its list is null, or the list has zero
            // items, because a null count compared with 0 gives false.
            if (!(termsAndConditionResponse?.TermsAndConditionList?.Count > 0))
            {
                try
                {
                    // GetAndFetchLatest stores whatever the fetch returns, including the empty
                    // object produced on failure. The entry is removed so later calls do not read
                    // that empty result back.
                    await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.TermsAndConditions));
                    // The post-increment compares the old value. Starting from 0, the first empty
                    // result repeats (index becomes 1) and so does the second (2). The third finds
                    // 2 < 2 false, so at most two repeats are made before the empty or null
                    // response is returned.
                    if (this.index++ < 2)
                    {
                        // The retry's result is returned in place of the empty response.
                        termsAndConditionResponse = await this.GetTermsAndConditionAsync(Priority.UserInitiated, authorization);
                    }
                }
                catch (System.Exception exception)
                {
                    // Errors from removing the entry or from the repeat call are logged with the
                    // response as it stood, and that response is still returned.
                    Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name, termsAndConditionResponse);
                }

            }
            return termsAndConditionResponse;
        }
        #endregion

        #region Service method
        /// <summary>
        /// get TermsAndCondition
        /// </summary>
        /// <returns>TermsAndConditionResponse</returns>
        private async Task<TermsAndConditionResponse> GetRemoteTermsAndConditionAsync(Priority priority, string authorization)
        {
            // This starts as a new, unfilled object, so the caller gets it instead of null when
            // the device is offline or after any caught failure. The public method then treats it
            // as empty.
            TermsAndConditionResponse termsAndConditionResponse = new TermsAndConditionResponse();
            try
            {
                Func<Task<TermsAndConditionResponse>> termsAndConditionResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        // The Refit method is called on each attempt of the retry policy, after the
                        // connectivity check.
                        termsAndConditionResponseTask = () => apiTermAndConditionService.Background.GetTermsAndCondition(authorization);
                        break;
                    case Priority.UserInitiated:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.UserInitiated.GetTermsAndCondition(authorization);
                        break;
                    case Priority.Speculative:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.Speculative.GetTermsAndCondition(authorization);
                        break;
                    // Any other Priority value uses the user-initiated client.
                    default:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.UserInitiated.GetTermsAndCondition(authorization);
                        break;
                }
                // When offline, the empty response goes back to the caller without a network call
                // being made.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Waits 2, 4, 8, 16 and 32 seconds between attempts, up to 62 seconds in all.
                    // Each attempt sends a new request.
                    termsAndConditionResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await termsAndConditionResponseTask());
                }
            }
            catch (ApiException apiException)
            {
                // Refit raises ApiException when the server answers with an error status. The
                // policy does not retry it, because it only handles WebException.
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (System.Exception exception)
            {
                // This is also reached when all five retries end in a WebException.
                // TransientExceptionHelper decides whether the user sees the server error message
                // or the unknown error message.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return termsAndConditionResponse;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Get DrareviaMile TermsAndCondition
        /// </summary>
        /// <returns>DrareviaMileTermsAndConditionResponse</returns>
        public async Task<DrareviaMileTermsAndConditionResponse> GetSelroRiaTermsAndConditionAsync(Priority priority, string authorization)
        {
            var blobCache = BlobCache.LocalMachine;
            DrareviaMileTermsAndConditionResponse termsAndConditionResponse;
            // This uses the same cache flow as the other public method, under the key for
            // Keys.SelroRiaTermsAndConditions and with the same age check against
            // CacheRefreshTimeInMinutes.
            var cachedTermsAndConditionObservable = blobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.SelroRiaTermsAndConditions), async () => await GetRemoteSelroRiaTermsAndConditionAsync(priority, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
            cachedTermsAndConditionObservable.Subscribe(cachedTermsAndConditionList => termsAndConditionResponse = cachedTermsAndConditionList);
            termsAndConditionResponse = await cachedTermsAndConditionObservable.FirstOrDefaultAsync();
            // Empty means a null response, a null DrareviaMileTermsAndConditionList, or a list
            // with zero items.
            if (!(termsAndConditionResponse?.DrareviaMileTermsAndConditionList?.Count > 0))
            {
                try
                {
                    await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.SelroRiaTermsAndConditions));
                    // This shares the index counter with the other public method, so repeats
                    // already made there count against this limit too.
                    if (this.index++ < 2)
                    {
                        termsAndConditionResponse = await this.GetSelroRiaTermsAndConditionAsync(Priority.UserInitiated, authorization);
                    }
                }
                catch (System.Exception exception)
                {
                    Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name, termsAndConditionResponse);
                }

            }
            return termsAndConditionResponse;
        }
        #endregion

        #region Service method
        /// <summary>
        /// get DrareviaMile TermsAndCondition
        /// </summary>
        /// <returns>DrareviaMileTermsAndConditionResponse</returns>
        private async Task<DrareviaMileTermsAndConditionResponse> GetRemoteSelroRiaTermsAndConditionAsync(Priority priority, string authorization)
        {
            // This is the same empty default as in the other fetch, returned when offline or after
            // a caught failure.
            DrareviaMileTermsAndConditionResponse termsAndConditionResponse = new DrareviaMileTermsAndConditionResponse();
            try
            {
                Func<Task<DrareviaMileTermsAndConditionResponse>> termsAndConditionResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.Background.GetSelroriaTermsAndCondition(authorization);
                        break;
                    case Priority.UserInitiated:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.UserInitiated.GetSelroriaTermsAndCondition(authorization);
                        break;
                    case Priority.Speculative:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.Speculative.GetSelroriaTermsAndCondition(authorization);
                        break;
                    default:
                        termsAndConditionResponseTask = () => apiTermAndConditionService.UserInitiated.GetSelroriaTermsAndCondition(authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // This applies the same policy as the other fetch: five retries on
                    // WebException, waiting 2 to 32 seconds, with each attempt building a fresh
                    // request through the chosen client.
                    termsAndConditionResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await termsAndConditionResponseTask());
                }
            }
            catch (ApiException apiException)
            {
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (System.Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return termsAndConditionResponse;
        }
        #endregion
    }
}
