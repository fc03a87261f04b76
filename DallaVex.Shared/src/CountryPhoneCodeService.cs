/*
 * Supplies the list of country phone codes from the local Akavache cache, fetching from the API
 * when the entry is missing or older than the configured refresh time. GetCountryPhoneCodeAsync
 * reads the cache and, when the result is null or has no entries, invalidates the key and calls
 * itself again with UserInitiated priority; the instance counter index allows two such reloads
 * over the whole life of the object. GetRemoteCountryPhoneCodesAsync picks the client for the
 * priority from the injected IApiCountryPhoneCodeService, retries on WebException, and on failure
 * shows a message and returns an empty response.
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
    /// CountryPhoneCodeService
    /// </summary>
    public class CountryPhoneCodeService : ICountryPhoneCodeService
    {
        /// <summary>
        /// Never reset, so after two empty results the reload is skipped for every later call on
        /// this instance.
        /// </summary>
        int index = 0;
        readonly IApiCountryPhoneCodeService iApiCountryPhoneCodeService;
        /// <summary>
        /// Initializes a new instance of the <see cref="CountryPhoneCodeService"/> class.
        /// </summary>
        /// <param name="_iApiCountryPhoneCodeService"></param>
        public CountryPhoneCodeService(IApiCountryPhoneCodeService _iApiCountryPhoneCodeService)
        {
            iApiCountryPhoneCodeService = _iApiCountryPhoneCodeService;
        }

        /// <summary>
        /// Gets the country phone code async.
        /// </summary>
        /// <returns>The <see cref="T:System.Threading.Tasks.Task"/>.</returns>
        /// <param name="priority">Priority.</param>
        /// <param name="authorization">Authorization.</param>
        public async Task<CountryPhoneCodesResponse> GetCountryPhoneCodeAsync(Priority priority, string authorization)
        {
            IBlobCache cache = BlobCache.LocalMachine;
            CountryPhoneCodesResponse countryPhoneCodes = new CountryPhoneCodesResponse();
            try
            {
                // The fetch predicate compares the cached entry's age with the setting; with 60
                // minutes, an entry written 90 minutes ago is refetched, one written 30 minutes
                // ago is not.
                IObservable<CountryPhoneCodesResponse> cachedCountryPhoneCodes = cache.GetAndFetchLatest(
                    Utility.GetLocalizedKey(Keys.CountryPhoneCodes),
                    () => GetRemoteCountryPhoneCodesAsync(priority, authorization),
                    offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));

                // Updates the local on every value the observable emits; values arriving after the
                // method has returned do not change what it returned.
                cachedCountryPhoneCodes.Subscribe(countryCodeList =>
                {
                    countryPhoneCodes = countryCodeList;
                });

                // Awaits only the first value, which is the cached one when an entry exists, so a
                // fetch started for a stale entry may finish later.
                countryPhoneCodes = await cachedCountryPhoneCodes.FirstOrDefaultAsync();

                if (countryPhoneCodes == null || !(countryPhoneCodes.lstCountriesPhoneCode?.Count > 0))
                {
                    try
                    {
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.CountryPhoneCodes));
                        // The post-increment compares the old value: calls that see 0 and 1
                        // reload, and a call that sees 2 keeps the empty result.
                        if (index++ < 2)
                        {
                            // The reloaded result replaces the empty value held here.
                            countryPhoneCodes = await GetCountryPhoneCodeAsync(Priority.UserInitiated, authorization);
                        }
                    }
                    catch (Exception exception)
                    {
                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, countryPhoneCodes);
                    }
                }
                return countryPhoneCodes;
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, countryPhoneCodes);
            }
            // Reached only when the outer try throws; the empty-result path above returns before
            // this.
            return null;
        }

        async Task<CountryPhoneCodesResponse> GetRemoteCountryPhoneCodesAsync(Priority priority, string authorization)
        {
            CountryPhoneCodesResponse countryPhoneCodes = new CountryPhoneCodesResponse();
            try
            {

                Func<Task<CountryPhoneCodesResponse>> countryPhoneCodesTask;

                switch (priority)
                {
                    case Priority.Background:
                        countryPhoneCodesTask = () => iApiCountryPhoneCodeService.Background.GetCountryCodes(authorization);
                        break;

                    case Priority.UserInitiated:
                        countryPhoneCodesTask = () => iApiCountryPhoneCodeService.UserInitiated.GetCountryCodes(authorization);
                        break;

                    case Priority.Speculative:
                        countryPhoneCodesTask = () => iApiCountryPhoneCodeService.Speculative.GetCountryCodes(authorization);
                        break;

                    default:
                        // An unlisted priority falls back to the UserInitiated client.
                        countryPhoneCodesTask = () => iApiCountryPhoneCodeService.UserInitiated.GetCountryCodes(authorization);
                        break;
                }

                // When offline no request is sent and the empty response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each retry sends the request again; delays are 2, 4, 8, 16 and 32 seconds.
                    countryPhoneCodes = await Policy
                                            .Handle<WebException>()
                                             .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                               .ExecuteAsync(async () =>
                                               {
                                                   return await countryPhoneCodesTask();
                                               });
                }

            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                // ApiException, which Refit raises for failed responses, is not a WebException, so
                // it is not retried and comes straight here.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                // A WebException still failing after the fifth retry, six attempts in all, also
                // lands here.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Every error path leaves the empty response created above, which the caller treats as
            // no data.
            return countryPhoneCodes;
        }
    }
}
