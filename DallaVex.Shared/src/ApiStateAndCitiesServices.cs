/*
 * Fetches the city list for a country and state through the Akavache local cache, using Refit
 * clients built per Fusillade priority. Each IApiStateService implementation holds three lazily
 * created clients, each wrapping a rate-limited handler around an AuthenticatedHttpClientHandler.
 * The two implementations differ only in base address and in what they pass to that handler.
 * CitiesService caches results under a localized key built from the city key plus both codes, and
 * fetches from the API only when the device is connected, with Polly retries. An empty cached
 * result clears the key and re-fetches, up to a per-instance limit.
 */
using System;
using Polly;
using System.Reactive.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Fusillade;
using Refit;
using Akavache;
using System.Reactive.Subjects;

namespace DallaVex.Shared
{
    /// <summary>
    /// Defaults to Keys.MicroServiceUrl and gives every handler the GetToken method of one shared
    /// Authentication instance.
    /// </summary>
    public class ApiStateProvinceService : IApiStateService
    {
        readonly Lazy<IStateApi> _background;
        readonly Lazy<IStateApi> _userInitiated;
        readonly Lazy<IStateApi> _speculative;

        /// <summary>
        /// This public field is read only when a client is first created, so changing it before the
        /// first property access still changes the base address if no constructor argument was
        /// given.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiStateProvinceService(string apiBaseAddress = null)
        {
            // Each call builds a new HttpClient, so each priority ends up with its own client and
            // handler chain.
            System.Func<HttpMessageHandler, IStateApi> createClient = messageHandler =>
              RestService.For<IStateApi>(
                         new HttpClient(messageHandler)
                         {
                             BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                         });

            // The default Lazy mode is thread-safe, so at most one client is created per priority,
            // on first access.
            _background = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IStateApi Background { get { return _background.Value; } }
        public IStateApi UserInitiated { get { return _userInitiated.Value; } }
        public IStateApi Speculative { get { return _speculative.Value; } }
    }

    public class ApiStateService : IApiStateService
    {
        readonly Lazy<IStateApi> _background;
        readonly Lazy<IStateApi> _userInitiated;
        readonly Lazy<IStateApi> _speculative;

        /// <summary>
        /// Only the exact, case-sensitive value "CERT" selects the cert path; any other value,
        /// including null, selects the prod path.
        /// </summary>
        public string ApiBaseAddress = Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd;

        public ApiStateService(string apiBaseAddress = null)
        {
            System.Func<HttpMessageHandler, IStateApi> createClient = messageHandler =>
              RestService.For<IStateApi>(
                         new HttpClient(messageHandler)
                         {
                             BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                         });

            // Unlike ApiStateProvinceService, the handlers here receive null instead of a token
            // method.
            _background = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Background)));
            _userInitiated = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.UserInitiated)));
            _speculative = new Lazy<IStateApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Speculative)));
        }

        public IStateApi Background { get { return _background.Value; } }
        public IStateApi UserInitiated { get { return _userInitiated.Value; } }
        public IStateApi Speculative { get { return _speculative.Value; } }
    }

    public class CitiesService : ICitiesService
    {
        /// <summary>
        /// Counts re-fetch attempts across all calls and recursions on this instance.
        /// </summary>
        int index;
        #region Constructors

        readonly IApiStateService apiStateService;

        public CitiesService(IApiStateService _iApiStateService)
        {
            index = 0;
            apiStateService = _iApiStateService;
        }

        #endregion

        /// <summary>
        /// Returns the first value the cache emits, which is the cached entry if one exists and
        /// otherwise the freshly fetched one. Only an empty or missing list triggers invalidation
        /// and a recursive retry.
        /// </summary>
        public async Task<CityByStateCountryRes> GetCitiesAsync(Priority priority, string countryCode, string stateCode)
        {
            var blobCache = Akavache.BlobCache.LocalMachine;
            CityByStateCountryRes cities = new CityByStateCountryRes();
            try
            {
                // using Akavache
                var citiesObservable = blobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.City + countryCode + stateCode),
                        () => GetRemoteCitiesAsync(priority, countryCode, stateCode),
                        offset =>
                        {
                            // Decides whether to fetch again behind the cached value. For example,
                            // with a 30-minute setting, an entry written 31 minutes ago triggers a
                            // fetch.
                            var elapsed = DateTimeOffset.Now - offset;
                            return elapsed > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0);
                        });
                citiesObservable.Subscribe(stateList => { cities = stateList; });
                // FirstOrDefaultAsync yields null if the observable completes without a value.
                cities = await citiesObservable.FirstOrDefaultAsync();

                // A null result or a null cityBO makes the null-conditional chain null, so the
                // comparison is false and the code falls through to the refetch.
                if (cities != null && cities != null && cities?.cityBO?.Count > 0)
                    return cities;

                try
                {
                    // With the key removed, the recursive call finds nothing cached and has to
                    // fetch from the API.
                    await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.City + countryCode + stateCode));

                    // index is per instance and never reset, so at most two re-fetches happen over
                    // the life of this service, not per call; the result of the re-fetch is
                    // returned.
                    if (index++ < 2)
                    {
                        // The recursion always uses UserInitiated, whatever priority the caller
                        // asked for.
                        cities = await GetCitiesAsync(Priority.UserInitiated, countryCode, stateCode);
                    }

                }
                catch (Exception ex)
                {
                    // The method then returns whatever cities holds at this point, which may be
                    // null or an empty list.
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, cities);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, cities);
            }
            return cities;
        }

        /// <summary>
        /// Always returns a non-null object: the API result, or the empty instance created below
        /// when offline or on error.
        /// </summary>
        async Task<CityByStateCountryRes> GetRemoteCitiesAsync(Priority priority, string countryCode, string stateCode)
        {
            CityByStateCountryRes cities = new CityByStateCountryRes();

            try
            {
                Func<Task<CityByStateCountryRes>> citiesTask;

                // Any other priority value falls back to the UserInitiated client.
                switch (priority)
                {
                    case Priority.Background:
                        citiesTask = () => apiStateService.Background.GetCities(countryCode, stateCode);
                        break;
                    case Priority.UserInitiated:
                        citiesTask = () => apiStateService.UserInitiated.GetCities(countryCode, stateCode);
                        break;
                    case Priority.Speculative:
                        citiesTask = () => apiStateService.Speculative.GetCities(countryCode, stateCode);
                        break;
                    default:
                        citiesTask = () => apiStateService.UserInitiated.GetCities(countryCode, stateCode);
                        break;
                }
                // When offline, no request is sent and the empty result created above is returned.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried. Five retries after the first try make up to
                    // six requests and up to 62 seconds of waiting. If the last attempt fails, the
                    // exception reaches the catch blocks below.
                    await Polly.Policy
                             .Handle<System.Net.WebException>()
                             .WaitAndRetryAsync(5, retryAttempt =>
                                TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))  //retry 2,4,8,16,32 seconds
                    .ExecuteAsync(async () =>
                   {
                       // Each attempt calls the API again, so every retry sends a new request.
                       cities = await citiesTask();

                   });
                }
            }
            catch (ApiException aex)
            {
                // Refit ApiException is not retried. The error is logged with the state code, and
                // the empty instance is returned.
                Utility.ErrorLog(aex, GetType().FullName + "." + GetType().Name, stateCode);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, stateCode);
                // Transient failures get the server-error message; every other failure gets the
                // unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            return cities;
        }
    }
}
