/*
 * Returns Star Alliance tier levels from the local Akavache cache under a localized key. It
 * fetches through GetRemoteStarAllianceLoyalityProgramsAsync when no entry exists or the entry is
 * older than the configured refresh time. A null result or an empty tier list invalidates the
 * entry and repeats the lookup recursively, capped by an instance counter. The remote path uses
 * the Background client only when connected and retries WebExceptions with back-off. Failures are
 * logged and swallowed rather than thrown.
 */
using Akavache;
using DallaVex.Abstractions.LoyalityProgram;
using DallaVex.Models.Lounge_Finder;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Services.LoyalityProgram
{
    public class StarAllianceLoyalityProgramsService : IStarAllianceLoyalityPrograms
    {
        /// <summary>
        /// Counts cache resets over this instance's lifetime and only ever increases. Starting at 0
        /// it allows resets at 1 and 2 but not 3, so at most two recursive lookups happen across
        /// all calls on one instance.
        /// </summary>
        int index;
        private readonly IApiStarAllianceLoyalityPrograms iApiStarAlianceLoungeFinderService;


        public StarAllianceLoyalityProgramsService(IApiStarAllianceLoyalityPrograms _iApiStarAllianceLoyalityPrograms)
        {
            iApiStarAlianceLoungeFinderService = _iApiStarAllianceLoyalityPrograms;
            index = 0;
        }
        public async Task<StarAllianceProgramRS> StarAllianceLoyalityProgramsAsync(Priority priority, string authorization)
        {
            IBlobCache cache = BlobCache.LocalMachine;
            StarAllianceProgramRS frequentFlyerPrograms = new StarAllianceProgramRS();
            try
            {
                // GetAndFetchLatest emits the cached entry first when one exists and a fetched one
                // after it. FirstOrDefaultAsync keeps only the first value emitted.
                frequentFlyerPrograms = await cache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.StarAllianceTierlevels),
                        () => GetRemoteStarAllianceLoyalityProgramsAsync(priority, authorization),
                        offset =>
                        {
                            TimeSpan elapsed = DateTimeOffset.Now - offset;
                            // True means the entry is stale and a fetch runs. For example, with a
                            // refresh time of 60 minutes, an entry stored 90 minutes ago gives 90
                            // > 60.
                            return elapsed > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0);
                        }).FirstOrDefaultAsync();
                // A model whose starAllianceTierLevels is null passes this check, because
                // null?.Count == 0 is false. Only a null model or an empty list triggers the
                // reset.
                if (frequentFlyerPrograms == null || frequentFlyerPrograms?.starAllianceTierLevels?.Count == 0)
                {
                    try
                    {
                       // Dropping the cached entry makes the recursive lookup fetch remotely
                       // instead of getting the same empty value back.
                       await cache.Invalidate(Utility.GetLocalizedKey(Keys.StarAllianceTierlevels));
                        ++index;
                        if (index <3)
                        {
                            // The recursive call's result replaces the empty value held here.
                            frequentFlyerPrograms = await StarAllianceLoyalityProgramsAsync(Priority.Speculative, authorization);
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        // If invalidation or the recursive lookup throws, the null or empty value
                        // found above is returned.
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, frequentFlyerPrograms);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, frequentFlyerPrograms);
            }

            return frequentFlyerPrograms;
        }
        public async Task<StarAllianceProgramRS> GetRemoteStarAllianceLoyalityProgramsAsync(Priority priority, string authorization)
        {
            // Returned as created when offline or when the request fails.
            StarAllianceProgramRS starAllianceProgramRS = new StarAllianceProgramRS();
            try
            {
                Func<Task<StarAllianceProgramRS>> starAllianceProgramRSResTask;
                switch (priority)
                {
                    case Priority.UserInitiated:
                        starAllianceProgramRSResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoyalityPrograms(priority, authorization);
                        break;
                    case Priority.Speculative:
                        starAllianceProgramRSResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoyalityPrograms(priority, authorization);
                        break;
                    case Priority.Background:
                        starAllianceProgramRSResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoyalityPrograms(priority, authorization);
                        break;
                    default:
                        starAllianceProgramRSResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoyalityPrograms(priority, authorization);
                        break;
                }
                // When offline no request is sent.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to 5 retries on WebException, waiting 2, 4, 8, 16 and 32 seconds. Each
                    // retry sends a new request.
                    starAllianceProgramRS = await Policy
                                            .Handle<WebException>()
                                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                           .ExecuteAsync(async () => await starAllianceProgramRSResTask());
                }
            }
            catch (ApiException apiException)
            {
                // Refit throws ApiException for non-success responses, and it is not retried
                // because the policy handles only WebException. It is logged without any request
                // data.
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            return starAllianceProgramRS;
        }
    }
}
