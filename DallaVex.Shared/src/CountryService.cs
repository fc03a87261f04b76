/*
 * Returns the country list through the local Akavache cache, calling the country API through the
 * injected IApiCountryService when the cached entry is absent or older than
 * Settings.Current.CacheRefreshTimeInMinutes. A null or empty list invalidates the cache key and
 * repeats the lookup at UserInitiated priority, bounded by the per-instance index counter to two
 * reloads in total. GetRemoteCountriesAsync chooses the client for the requested priority, retries
 * WebException with growing delays while the device is connected, and reports any other failure to
 * the user before returning an empty response.
 */
using Fusillade;
using System;
using System.Threading.Tasks;
using Refit;
using System.Net.Http;
using Polly;
using Plugin.Connectivity;
using System.Net;
using System.Linq;
using Akavache;
using System.Reactive.Linq;

namespace DallaVex.Shared
{
    /// <summary>
    /// CountryService
    /// </summary>
    public class CountryService : ICountryService
    {
        /// <summary>
        /// Shared by all calls on this instance: once two reloads have happened, later empty
        /// results are returned as they are.
        /// </summary>
        int index = 0;
        readonly IApiCountryService apiCountryService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CountryService"/> class.
        /// </summary>
        /// <param name="_iApiCountryService">I API country service.</param>
        public CountryService(IApiCountryService _iApiCountryService)
        {
            apiCountryService = _iApiCountryService;
        }

        /// <summary>
        /// Gets the country async.
        /// </summary>
        /// <returns>The country async.</returns>
        /// <param name="priority">Priority.</param>
        /// <param name="authorization">Authorization.</param>
        public async Task<CountriesResponse> GetCountriesAsync(Priority priority, string authorization)
        {
            IBlobCache cache = BlobCache.LocalMachine;
            CountriesResponse countries = new CountriesResponse();
            try
            {
                // Refetch happens only when the stored entry's age exceeds the setting: at 30
                // minutes, a 45-minute-old entry is refetched.
                IObservable<CountriesResponse> cachedCountries = cache.GetAndFetchLatest(
                    Utility.GetLocalizedKey(Keys.Country),
                    () => GetRemoteCountriesAsync(priority, authorization),
                    offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));

                // Assigns the local for each emission, but the value returned is fixed by the
                // await below.
                cachedCountries.Subscribe(countyList =>
                {
                    countries = countyList;
                });

                // FirstOrDefaultAsync yields null when the observable completes without a value,
                // which the check below treats like an empty list.
                countries = await cachedCountries.FirstOrDefaultAsync();

                if (countries == null || !(countries.lstCountriesDetail?.Count > 0))
                {
                    try
                    {
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.Country));
                        // With index at 0 or 1 the lookup is repeated and index rises; at 2 the
                        // empty result is kept.
                        if (index++ < 2)
                        {
                            // The recursive call refreshes the cache and its result is returned.
                            countries = await GetCountriesAsync(Priority.UserInitiated, authorization);
                        }
                    }
                    catch (Exception exception)
                    {
                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, countries);
                    }
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, countries);
            }
            // An exception in the outer try does not turn the result into null: countries is
            // returned as it stood, which may be the initial empty response or the first cached
            // value.
            return countries;
        }

        async Task<CountriesResponse> GetRemoteCountriesAsync(Priority priority, string authorization)
        {
            CountriesResponse countries = new CountriesResponse();
            try
            {

                Func<Task<CountriesResponse>> countriesTask;

                switch (priority)
                {
                    case Priority.Background:
                        countriesTask = () => apiCountryService.Background.GetCountries(authorization);
                        break;

                    case Priority.UserInitiated:
                        countriesTask = () => apiCountryService.UserInitiated.GetCountries(authorization);
                        break;

                    case Priority.Speculative:
                        countriesTask = () => apiCountryService.Speculative.GetCountries(authorization);
                        break;

                    default:
                        // Any other priority value uses the UserInitiated client.
                        countriesTask = () => apiCountryService.UserInitiated.GetCountries(authorization);
                        break;
                }

                // Offline, no request is made and the empty response created above is returned
                // without a message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries wait 2, 4, 8, 16 and 32 seconds, each sending a new request.
                    countries = await Policy
                                            .Handle<WebException>()
                                             .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                               .ExecuteAsync(async () =>
                                               {
                                                   return await countriesTask();
                                               });
                }

            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                // Refit's ApiException for a failed response is outside the retry policy's
                // WebException filter and is reported at once.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                // Both branches log first; only the message shown to the user depends on whether
                // the exception counts as transient.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return countries;
        }
    }
}
