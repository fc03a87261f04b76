/*
 * Returns the frequent flyer programs from Akavache's LocalMachine cache under a localized key,
 * refreshing them from the remote API once the cached copy is older than
 * Settings.Current.CacheRefreshTimeInMinutes. GetRemoteFrequentFlyerProgramsAsync is the fetch
 * function handed to GetAndFetchLatest; it picks a client by priority and retries network errors.
 * When the result holds no programs, the public method invalidates the cache entry and calls
 * itself again, bounded by the index counter.
 */
using DallaVex.Shared.Models;
using System.Threading.Tasks;
using System;
using System.Reactive.Linq;
using Fusillade;
using Akavache;
using Polly;

namespace DallaVex.Shared
{
    public class FrequentFlyerProgramService : IFrequentFlyerProgramService
    {
        /// <summary>
        /// Counts retries after an empty result for this instance; it is set to 0 only in the
        /// constructor, so the limit of two applies across all calls rather than per call.
        /// </summary>
        private int index;
        private readonly IApiFrequentFlyerProgramService iApiFrequentFlyerProgramService = null;
        public FrequentFlyerProgramService(IApiFrequentFlyerProgramService _iApiFrequentFlyerProgramService)
        {
            index = 0;
            iApiFrequentFlyerProgramService = _iApiFrequentFlyerProgramService;
        }


        public async Task<FrequentFlyerProgramsResponse> GetFrequentFlyerProgramsAsync(Priority priority, string authorization)
        {
            IBlobCache BlobCache = Akavache.BlobCache.LocalMachine;
            FrequentFlyerProgramsResponse frequentFlyerPrograms = new FrequentFlyerProgramsResponse();
            try
            {
                // GetAndFetchLatest can emit the cached value and then the fetched one, and the
                // fetch runs when no entry exists or when the predicate holds. For example, with a
                // 60 minute setting, an entry saved 75 minutes ago triggers a fetch, while one
                // saved 30 minutes ago does not.
                IObservable<FrequentFlyerProgramsResponse> frequentFlyerProgramsObservable = BlobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.LoyalityProgram), () => GetRemoteFrequentFlyerProgramsAsync(priority, authorization),
                   offset => DateTimeOffset.Now - offset > new TimeSpan(0,Settings.Current.CacheRefreshTimeInMinutes,0));
                frequentFlyerProgramsObservable.Subscribe(frequentFlyerProgramList =>
                   {
                       frequentFlyerPrograms = frequentFlyerProgramList;
                   });
                // Takes the first value emitted, which is the cached copy when one exists; the
                // result is null if the sequence ends with no value.
                frequentFlyerPrograms = await frequentFlyerProgramsObservable.FirstOrDefaultAsync();


                // Only a missing or empty list triggers the recovery path.
                if (frequentFlyerPrograms != null && frequentFlyerPrograms?.lstLoyalityProgram?.Count > 0)
                {

                }
                else
                {
                    try
                    {
                        // Invalidating the entry makes the recursive call below fetch from the API
                        // instead of reusing the cached empty result.
                        await BlobCache.Invalidate(Utility.GetLocalizedKey(Keys.LoyalityProgram));
                        // The post-increment lets two retries through (index 0 and 1); the retry's
                        // result is returned.
                        if (index++ < 2)
                        {
                            // The retry always uses UserInitiated priority, whatever priority the
                            // caller passed.
                            frequentFlyerPrograms = await GetFrequentFlyerProgramsAsync(Priority.UserInitiated, authorization);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, frequentFlyerPrograms);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, frequentFlyerPrograms);
            }





            // The result may be null when the observable ended without a value and no retry
            // replaced it.
            return frequentFlyerPrograms;
        }

        private async Task<FrequentFlyerProgramsResponse> GetRemoteFrequentFlyerProgramsAsync(Priority priority, string authorization)
        {
            FrequentFlyerProgramsResponse frequentFlyerPrograms = new FrequentFlyerProgramsResponse();
            try
            {
                // Sent on each attempt below, only when the device reports a connection.
                Func<Task<FrequentFlyerProgramsResponse>> frequentFlyerProgramsTask;
                switch (priority)
                {
                    case Priority.Background:
                        frequentFlyerProgramsTask = () => iApiFrequentFlyerProgramService.Background.GetFrequentFlyerPrograms(authorization);
                        break;
                    case Priority.UserInitiated:
                        frequentFlyerProgramsTask = () => iApiFrequentFlyerProgramService.UserInitiated.GetFrequentFlyerPrograms(authorization);
                        break;

                    case Priority.Speculative:
                        frequentFlyerProgramsTask = () => iApiFrequentFlyerProgramService.Speculative.GetFrequentFlyerPrograms(authorization);
                        break;
                    default:
                        frequentFlyerProgramsTask = () => iApiFrequentFlyerProgramService.UserInitiated.GetFrequentFlyerPrograms(authorization);
                        break;

                }

                // When the device is offline, no request goes out and the empty response created
                // above is returned, which GetAndFetchLatest may then store in the cache.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Five WebException retries with 2, 4, 8, 16 and 32 second waits, each
                    // issuing a new request.
                    frequentFlyerPrograms = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await frequentFlyerProgramsTask());
                }  
            }

            catch (Refit.ApiException ex)
            {
                // A non-success response shows the generic unknown-error message to the user.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // Failures that TransientExceptionHelper judges transient show the server-error
                // message, and anything else shows the unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return frequentFlyerPrograms;
        }
    }
}
