/*
 * Returns the language list from Akavache's local-machine cache, fetching it from the language API
 * when the entry is missing or older than the configured refresh time. An empty or missing result
 * invalidates the cache entry and repeats the lookup at UserInitiated priority, at most twice over
 * the life of the instance. Remote fetches pick a client by priority, retry network errors and log
 * failures, returning an empty LanguageRes instead of throwing.
 */
using Akavache;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Polly.Retry;
using Refit;
using System;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex
{
    public class LanguageService : ILanguageService
    {
        public async Task<LanguageRes> GetLanguageAsync(Priority priority, string authorization)
        {

            IBlobCache localMachine = BlobCache.LocalMachine;
            var languages = new LanguageRes();

            try
            {
                // The predicate receives the cached entry's timestamp and asks for a refetch when
                // its age exceeds the configured hours and minutes; with 1 and 30, an entry stored
                // 91 minutes ago is refetched.
                var cachedLanguages = localMachine.GetAndFetchLatest(
                Utility.GetLocalizedKey(Keys.Languages)
                , () => GetRemoteLanguagesAsync(priority, authorization),
                offset => DateTimeOffset.Now - offset > new TimeSpan(Settings.Current.CacheRefreshTimeInHour, Settings.Current.CacheRefreshTimeInMinutes, 0)
                );

                // The subscription overwrites the local variable on each emission. The value
                // returned comes from the first emission awaited below: the cached entry if one
                // exists, otherwise the fetched one.
                cachedLanguages.Subscribe(cachedLanguagesList => languages = cachedLanguagesList);

                languages = await cachedLanguages.FirstOrDefaultAsync();

                // A null Languages list makes the comparison false, so it is handled the same as
                // an empty list or a null result.
                if (languages != null && languages.Languages?.Count > 0)
                {
                }
                else
                {
                    try
                    {
                        await localMachine.Invalidate(Utility.GetLocalizedKey(Keys.Languages));

                        // index is an instance field that is never reset, so only the first two
                        // empty results of this object trigger a recursive lookup; later ones
                        // return the empty value.
                        if (index++ < 2)
                        {
                            languages = await GetLanguageAsync(Priority.UserInitiated, authorization);
                        }
                    }
                    catch (Exception exception)
                    {
                        Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name, languages);
                    }
                }

            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name, languages);
            }

            return languages;
        }

        int index;
        private readonly IApiLanguageService apiLanguageService;

        public LanguageService(IApiLanguageService _apiLanguageService)
        {
            index = 0;
            apiLanguageService = _apiLanguageService;

        }

        /// <summary>
        /// An offline or failed fetch still returns a new, empty LanguageRes, which the caller's
        /// emptiness check treats as a miss.
        /// </summary>
        private async Task<LanguageRes> GetRemoteLanguagesAsync(Priority priority, string authorization)
        {
            LanguageRes language = new LanguageRes();

            try
            {
                Func<Task<LanguageRes>> languagesRequest;
                switch (priority)
                {
                    case Priority.Background:
                        languagesRequest = () => apiLanguageService.Background.GetLanguage(authorization);
                        break;
                    case Priority.UserInitiated:
                        languagesRequest = () => apiLanguageService.UserInitiated.GetLanguage(authorization);
                        break;
                    case Priority.Speculative:
                        languagesRequest = () => apiLanguageService.Speculative.GetLanguage(authorization);
                        break;
                    default:
                        languagesRequest = () => apiLanguageService.UserInitiated.GetLanguage(authorization);
                        break;
                }
                // When offline, the request built above is not sent.
                if (CrossConnectivity.Current.IsConnected)
                {

                    // Retries only on WebException, waiting 2, 4, 8, 16 and then 32 seconds. Other
                    // errors, such as Refit's ApiException, go straight to the catches below.
                    AsyncRetryPolicy policy = Policy.Handle<WebException>().WaitAndRetryAsync(
                    retryCount: 5,  // Retry 5 times
                    sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)) // Wait 2^retryCount*1 seconds between retries
                    );

                    language = await policy.ExecuteAsync(
                        async () => await languagesRequest()
                    );
                }
            }
            catch (ApiException apiException)
            {
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }

            return language;
        }
    }
}
