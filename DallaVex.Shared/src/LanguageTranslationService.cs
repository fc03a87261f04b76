/*
 * Loads the language translation list from the Akavache LocalMachine cache and refreshes it from
 * the remote API when the cached copy is older than the configured refresh time.
 * GetUpdatedLanguageAsync drives the cache. When the result is missing or empty, it clears the
 * cache key and calls itself to try again. GetRemoteUpdatedLanguageAsync is the fetch function the
 * cache runs, and it turns failures into logged errors and user messages. The retry counter lives
 * on the instance, so its limit applies across calls.
 */
using Akavache;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Polly;
using Refit;

namespace DallaVex.Shared
{
    public class LanguageTranslationService : ILanguageTranslationService
    {
        /// <summary>
        /// Counts empty-result retries for the whole lifetime of this instance, and no code here
        /// resets it. A first call that keeps getting empty lists recurses at index 1 and 2 and
        /// stops at 3. Every later call on the same instance then gets no retry at all.
        /// </summary>
        int index = 0;
        private readonly IApiLanguageTranslationService apiLanguageTranslationService;

        public LanguageTranslationService(IApiLanguageTranslationService _iApiLanguageTranslationService)
        {
            this.apiLanguageTranslationService = _iApiLanguageTranslationService;
        }

        public async Task<LanguageTranslationResponse> GetUpdatedLanguageAsync(Fusillade.Priority priority, string authorization)
        {
            var accountList = BlobCache.LocalMachine;
            LanguageTranslationResponse updatedLanguages = new LanguageTranslationResponse();
            
            try
            {
                // The third argument decides when to refetch. With a refresh time of 30 minutes,
                // an entry cached 31 minutes ago has an offset earlier than now minus 30 minutes,
                // so the remote call runs.
                var cachedUpdatedLanguages = accountList.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.LanguageTranslation), () => GetRemoteUpdatedLanguageAsync(priority, authorization)
                                                               , offset => offset < DateTimeOffset.Now - new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedUpdatedLanguages.Subscribe(cachedUpdatedLanguageList => { updatedLanguages = cachedUpdatedLanguageList; });
                // The awaited value is the first one the observable emits. A later emission only
                // reaches the Subscribe callback, and once this method has returned, that
                // assignment no longer affects the result.
                updatedLanguages = await cachedUpdatedLanguages.FirstOrDefaultAsync();

                // A null list makes ?.Count > 0 evaluate to false, so a response with no list is
                // treated the same as an empty one.
                if (updatedLanguages == null || !(updatedLanguages.LanguageTranslationResponses?.Count > 0))
                {
                    try
                    {
                        // Invalidating the key first means the recursive call finds no cached copy
                        // and goes to the remote API instead of reading the same empty entry.
                        await accountList.Invalidate(Utility.GetLocalizedKey(Keys.LanguageTranslation));
                        index++;
                        if (index < 3)
                        {
                            // The result of the recursive call replaces the empty value held here.
                            updatedLanguages = await GetUpdatedLanguageAsync(Fusillade.Priority.UserInitiated, authorization);
                        }

                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, updatedLanguages);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name, updatedLanguages);
            }
            return updatedLanguages;
        }

        private async Task<LanguageTranslationResponse> GetRemoteUpdatedLanguageAsync(Fusillade.Priority priority, string authorization)
        {
            LanguageTranslationResponse translatedLanguages = new LanguageTranslationResponse();
            try
            {
                Func<Task<LanguageTranslationResponse>> translatedLanguagesTask;
                switch (priority)
                {
                    case Priority.Background:
                        translatedLanguagesTask = () => this.apiLanguageTranslationService.Background.GetUpdatedLanguage(authorization);
                        break;
                    case Priority.UserInitiated:
                        translatedLanguagesTask = () => this.apiLanguageTranslationService.UserInitiated.GetUpdatedLanguage(authorization);
                        break;
                    case Priority.Speculative:
                        translatedLanguagesTask = () => this.apiLanguageTranslationService.Speculative.GetUpdatedLanguage(authorization);
                        break;
                    default:
                        translatedLanguagesTask = () => this.apiLanguageTranslationService.UserInitiated.GetUpdatedLanguage(authorization);
                        break;
                }
                // Offline, no request is sent; the empty default is returned and then cached,
                // which triggers the empty-list retry above.
                if (CrossConnectivity.Current.IsConnected)
                {
                    translatedLanguages = await Policy
                                    .Handle<WebException>()
                                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                    .ExecuteAsync(async () => await translatedLanguagesTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex,GetType().FullName+"."+GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,GetType().FullName+"."+GetType().Name);
                // Transient failures get the server-error message and all others get the
                // unknown-error message. The default response is then returned.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return translatedLanguages;
        }
    }
}
