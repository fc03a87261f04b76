/*
 * Loads the title list through Akavache's local-machine cache and calls the API when the entry is
 * missing or stale. GetAmaduesTitleAsync reads the localized key, and GetRemoteTitleAsync supplies
 * the fetch through a priority client from the injected API service, with backoff retries when
 * online. A null or empty result invalidates the key and calls GetAmaduesTitleAsync again, bounded
 * by the index counter that every call on the instance shares. Failures are logged, and the method
 * returns whatever titles holds at that point.
 */
using Akavache;
using Fusillade;
using Polly;
using System;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class AmaduesTitleService : IAmaduesTitleService
    {
        /// <summary>
        /// Counts invalidations across all calls on this instance, starting at 0 and kept between
        /// calls; retries stop once it reaches 3.
        /// </summary>
        int index;
        readonly IApiAmaduesTitleService apiAmaduesTitleService;

        public AmaduesTitleService(IApiAmaduesTitleService _iApiAmaduesTitleService)
        {
            index = 0;
            apiAmaduesTitleService = _iApiAmaduesTitleService;
        }

        public async Task<UserEnrollmentGetBO> GetAmaduesTitleAsync(Priority priority)
        {
            var blob = BlobCache.LocalMachine;
            var titles = new UserEnrollmentGetBO();

            try
            {
                // Emits the cached entry when one exists and fetches again when it is older than
                // CacheRefreshTimeInMinutes; with 30 minutes, an entry stored 45 minutes ago is
                // refetched.
                var cachedTitles = blob.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.AmaduesTitle),
                    () => GetRemoteTitleAsync(priority),
                    offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedTitles.Subscribe(titleList => titles = titleList);
                // The awaited value is the first one the observable emits and may be null, so the
                // check below covers both null and an empty TitleList.
                titles = await cachedTitles.FirstOrDefaultAsync();

                if (titles == null || !(titles?.TitleList?.Count > 0))
                {
                    try
                    {
                        await blob.Invalidate(Utility.GetLocalizedKey(Keys.AmaduesTitle));
                        // The first empty result makes index 1 and the second makes 2, and both
                        // retry; the third makes 3 and returns the empty titles, so an instance
                        // retries at most twice.
                        index++;
                        if (index < 3)
                        {
                            // The retried result replaces this call's own titles.
                            titles = await GetAmaduesTitleAsync(Priority.UserInitiated);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, titles);
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, titles);
            }

            return titles;
        }

        /// <summary>
        /// Returns the new, empty UserEnrollmentGetBO when offline or when an exception is caught,
        /// so the caller sees an empty list rather than an exception.
        /// </summary>
        async Task<UserEnrollmentGetBO> GetRemoteTitleAsync(Priority priority)
        {
            UserEnrollmentGetBO titles = new UserEnrollmentGetBO();
            try
            {
                // The request is sent on each attempt below, only when online.
                Func<Task<UserEnrollmentGetBO>> amaduesTitleTask = () => priority switch
                {
                    Priority.Background => apiAmaduesTitleService.Background.GetAmaduesTitles(),

                    Priority.UserInitiated => apiAmaduesTitleService.UserInitiated.GetAmaduesTitles(),

                    Priority.Speculative => apiAmaduesTitleService.Speculative.GetAmaduesTitles(),

                    _ => apiAmaduesTitleService.UserInitiated.GetAmaduesTitles(),
                };

                // When offline, no request is made and the empty object above is returned. With
                // five retries, up to six requests and 62 seconds of waiting pass before a
                // WebException reaches the general catch below.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Retries only on WebException, waiting 2, 4, 8, 16 and 32 seconds; each
                    // retry sends a new request.
                    titles = await Policy.Handle<WebException>().
                         WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync((async () => await amaduesTitleTask()));
                }
            }
            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, titles);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, titles);
                // Transient failures show the server error message, and any other failure shows
                // the unknown error message, as a Refit ApiException does above.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return titles;
        }
    }
}
