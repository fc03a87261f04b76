/*
 * Loads state lists by country and a state/province list from Akavache's local-machine cache,
 * refreshing from the state API when entries are older than the configured minutes. If a cached
 * result is null or empty, each public method invalidates that key and calls itself again, limited
 * by a counter shared by both methods. The private fetchers pick the client for the requested
 * priority and call it only when the device is connected, retrying network failures with backoff.
 * On error they log, show a user message and return an empty response instead of throwing.
 */
using Akavache;
using Fusillade;
using Polly;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class StateService : IStateService
    {
        /// <summary>
        /// Counts invalidation retries across both public methods for the life of this instance;
        /// recursion happens only while the incremented value stays below 3.
        /// </summary>
        int index;
        private readonly IApiStateService apiStateService;

        public StateService(IApiStateService _iApiStateService)
        {
            index = 0;
            apiStateService = _iApiStateService;
        }

        public async Task<StateCityByCountryRes> GetStatesAsync(Priority priority, string countryCode)
        {
            var cache = BlobCache.LocalMachine;
            StateCityByCountryRes states = new StateCityByCountryRes();
            try
            {
                // GetAndFetchLatest emits the cached value if present and, when the predicate
                // finds it stale, fetches and stores a fresh one. The predicate gets the entry's
                // creation time: with CacheRefreshTimeInMinutes at 30, an entry stored 45 minutes
                // ago gives 45 > 30 and triggers a fetch.
                var cachedStates = cache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.State + countryCode), () => GetRemoteStatesAsync(priority, countryCode), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedStates.Subscribe(stateList => states = stateList);
                // Takes only the first emitted value, the cached one when present, else the
                // fetched one; an empty sequence gives null.
                states = await cachedStates.FirstOrDefaultAsync();

                // A null response, a null stateBO list and an empty list all count as empty.
                if (states == null || !(states?.stateBO?.Count > 0))
                {
                    try
                    {
                        // The empty result was stored under this key, so without removing it the
                        // next call would keep returning it until it aged out.
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.State + countryCode));
                        // The first empty result sets index to 1 and retries, the second sets 2
                        // and retries, the third sets 3 and stops. Once index reaches 3, later
                        // empty results on this instance come back without a retry.
                        index++;
                        if (index < 3)
                            states = await GetStatesAsync(priority, countryCode);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
                    }
                }

            }
            catch (Exception ex)
            {
                // Cache or fetch errors end here, and the caller gets whatever states held at that
                // point.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
            }

            return states;
        }

        /// <summary>
        /// Returns the initial empty response when offline or on any caught error, so callers see
        /// an empty list rather than an exception.
        /// </summary>
        private async Task<StateCityByCountryRes> GetRemoteStatesAsync(Priority priority, string countryCode)
        {
            StateCityByCountryRes states = new StateCityByCountryRes();
            try
            {
                Func<Task<StateCityByCountryRes>> statesTask;
                switch (priority)
                {
                    case Priority.Background:
                        // The request is sent on each attempt below, only when the device reports
                        // a connection.
                        statesTask = () => apiStateService.Background.GetStates(countryCode);
                        break;

                    case Priority.UserInitiated:
                        statesTask = () => apiStateService.UserInitiated.GetStates(countryCode);
                        break;

                    case Priority.Speculative:
                        statesTask = () => apiStateService.Speculative.GetStates(countryCode);
                        break;

                    // Any other priority value falls back to the UserInitiated client.
                    default:
                        statesTask = () => apiStateService.UserInitiated.GetStates(countryCode);
                        break;
                }

                // Only WebException triggers a retry; ApiException and other exceptions leave the
                // policy at once. After the fifth failed retry, the last WebException reaches the
                // general catch.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Waits 2, 4, 8, 16 and 32 seconds between up to five retries on WebException.
                    // Each retry sends the request again.
                    states = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await statesTask();
                    });
                }
            }

            catch (Refit.ApiException ex)
            {
                // Refit raises ApiException for a non-success HTTP status, which gets the generic
                // unknown-error message.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
                AppUserFreindlyMessage.UnknownErrorMessage();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
                var transientError = TransientExceptionHelper.IsTransient(ex);
                if (transientError)
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return states;
        }
        /// <summary>
        /// Same cache, invalidate and retry flow as GetStatesAsync, but keyed by Keys.StateProvince
        /// alone, so one entry serves every authorization value. It shares the index counter with
        /// GetStatesAsync.
        /// </summary>
        public async Task<StateProvinceResponse> GetStateProvinceAsync(Priority priority, string authorization)
        {
            var cache = BlobCache.LocalMachine;
            StateProvinceResponse states = new StateProvinceResponse();
            try
            {
                // Passing true selects the StateProvinceResponse overload of GetRemoteStatesAsync.
                var cachedStates = cache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.StateProvince), () => GetRemoteStatesAsync(priority, true, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedStates.Subscribe(countyList => states = countyList);
                states = await cachedStates.FirstOrDefaultAsync();

                if (states == null || !(states?.lstStateProvinceDetail?.Count > 0))
                {
                    try
                    {
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.StateProvince));
                        index++;
                        if (index < 3)
                            states = await GetStateProvinceAsync(priority, authorization);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, states);
            }

            return states;
        }

        /// <summary>
        /// Mirrors the country fetcher, but calls GetStateProvince with the authorization string
        /// and logs errors without the response.
        /// </summary>
        private async Task<StateProvinceResponse> GetRemoteStatesAsync(Priority priority, bool IsMasterData, string authorization)
        {
            StateProvinceResponse states = new StateProvinceResponse();
            try
            {
                Func<Task<StateProvinceResponse>> statesTask;

                switch (priority)
                {
                    case Priority.Background:
                        statesTask = () => apiStateService.Background.GetStateProvince(authorization);
                        break;

                    case Priority.UserInitiated:
                        statesTask = () => apiStateService.UserInitiated.GetStateProvince(authorization);
                        break;

                    case Priority.Speculative:
                        statesTask = () => apiStateService.Speculative.GetStateProvince(authorization);
                        break;

                    default:
                        statesTask = () => apiStateService.UserInitiated.GetStateProvince(authorization);
                        break;
                }

                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Same backoff as the country lookup: 2 s up to 32 s, each retry sending the
                    // request again.
                    states = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await statesTask();
                    });
                }
            }

            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                var transientError = TransientExceptionHelper.IsTransient(ex);
                if (transientError)
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return states;
        }
    }
}
