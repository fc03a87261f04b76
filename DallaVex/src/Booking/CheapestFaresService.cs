/*
 * Fetches the lowest-fare list and caches it in Akavache's LocalMachine cache under a localized
 * key. GetAllCheapestFares reads through the cache, with GetAllCheapestFaresAsync as the fetch
 * function. If the result holds no fares, it falls back to calling GetAllCheapestFaresAsync
 * directly. GetAllCheapestFaresAsync picks the API client for the requested priority and retries
 * WebException failures with exponential back-off. Failures are logged rather than thrown, and a
 * response object is returned.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;
using Fusillade;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Polly;
using Plugin.Connectivity;
using System.Net;

namespace DallaVex.Booking
{
    public class CheapestFaresService : ICheapestFaresService
    {
        /// <summary>
        /// Counts direct refetches for the whole lifetime of this instance and is never reset. With
        /// index++ &lt; 2, the values 0 and 1 pass and 2 onward fail, so at most two refetches
        /// happen.
        /// </summary>
        int index;
        readonly ICheapestFaresApiService iApicheapestFaresService;

        public CheapestFaresService(ICheapestFaresApiService _iApicheapestFaresService)
        {
            index = 0;
            iApicheapestFaresService = _iApicheapestFaresService;
        }

        public async Task<LowestFareSearchResponse> GetAllCheapestFares(Priority priority, LowestFareSearchRequest lowestFaresRequest, string authorization)
        {
            var cache = BlobCache.LocalMachine;
            var response = new LowestFareSearchResponse();

            try
            {
                // GetAndFetchLatest can emit twice: first the cached value, then the fetched one
                // when the predicate reports the entry as stale. The key is localized, so each
                // language keeps its own entry. A fetched response without fares is not written
                // over the cached entry.
                var cachedFares = cache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.CheapestFares),
                () => GetAllCheapestFaresAsync(priority, lowestFaresRequest, authorization),
                offset =>
                {
                    // offset is when the entry was cached. An entry cached 90 minutes ago gives
                    // 1:30 > 1:00 and triggers a fetch; one cached 20 minutes ago does not.
                    var elapsed = DateTimeOffset.Now - offset;
                    return elapsed > new TimeSpan(hours: 1, minutes: 0, seconds: 0);
                }, cacheValidationPredicate: fetched => fetched?.lowestFareSearches?.Count > 0);

                cachedFares.Subscribe(airportList =>
                {
                    response = airportList;
                });

                if (cachedFares != null)
                {
                    // The first emission is the cached value when one exists, otherwise the
                    // fetched one. A stale cached value can therefore be returned while a newer
                    // fetch is still running.
                    response = await cachedFares.FirstOrDefaultAsync();

                    if (response == null || response.lowestFareSearches == null || response.lowestFareSearches.Count == 0)
                    {
                        try
                        {
                            // The key is removed so that the empty result is not served again. The
                            // direct fetch below does not write its result back into the cache.
                            await cache.Invalidate(Utility.GetLocalizedKey(Keys.CheapestFares)); //delete aged data

                            if (index++ < 2)
                            {
                                response = await GetAllCheapestFaresAsync(priority, lowestFaresRequest, authorization);
                            }

                        }
                        catch (Exception ex)
                        {
                            ex.ErrorLog(GetType().FullName + "." + GetType().Name, response);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, response);
            }

            // After a failure, this is whatever response last held, at worst the freshly
            // constructed empty response.
            return response;
        }

        public async Task<LowestFareSearchResponse> GetAllCheapestFaresAsync(Priority priority, LowestFareSearchRequest lowestFaresRequest, string authorization)
        {
            // When offline, the method shows the network message and returns a response whose list
            // is empty but not null.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return new LowestFareSearchResponse { lowestFareSearches = new System.Collections.Generic.List<LowestFareSearchOD>(), };
            }

            var LowestFareSearch = new LowestFareSearchResponse();

            try
            {
                Func<Task<LowestFareSearchResponse>> lowestFaresResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        lowestFaresResponseTask = () => iApicheapestFaresService.Background.GetCheapestFares(lowestFaresRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        lowestFaresResponseTask = () => iApicheapestFaresService.UserInitiated.GetCheapestFares(lowestFaresRequest, authorization);
                        break;
                    case Priority.Speculative:
                        lowestFaresResponseTask = () => iApicheapestFaresService.Speculative.GetCheapestFares(lowestFaresRequest, authorization);
                        break;
                    default:
                        lowestFaresResponseTask = () => iApicheapestFaresService.UserInitiated.GetCheapestFares(lowestFaresRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, waiting 2^attempt seconds: 2, 4, 8, 16 and 32.
                    // That allows up to six calls after about 62 seconds of waiting. Any other
                    // exception, or a sixth WebException, reaches the catch below, and the empty
                    // response is returned.
                    LowestFareSearch = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => //exponential back off
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await lowestFaresResponseTask();
                        });
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

            return LowestFareSearch;
        }
    }
}
