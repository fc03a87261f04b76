/*
 * Serves the nationality list from the Akavache local cache and fetches it again from the web API
 * when the stored entry is older than the configured refresh time. If the result is null or empty,
 * the cache entry is invalidated and the method calls itself again, with a limit set by a counter
 * that lasts as long as the instance. The remote fetch picks a client by priority, runs only when
 * online and retries network failures. Other failures are logged and shown to the user as friendly
 * messages.
 */
using Akavache;
using Fusillade;
using Polly;
using Refit;
using Plugin.Connectivity;
using Plugin.Settings;
using System;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class NationalityService : INationalityService
    {
        /// <summary>
        /// This counter is never reset, so refetches used by earlier calls count against later
        /// ones.
        /// </summary>
        private int index;

        private readonly IApiNationalityService apiNationalityService;
        public NationalityService(IApiNationalityService _iApiNationalityService)
        {
            index = 0;
            apiNationalityService = _iApiNationalityService;
        }

        ///<summary>
        ///Cached nationalities, refreshed from the WEB API
        ///</summary>   
        public async Task<NationalitiesResponse> GetNationalitiesAsync(Priority priority, string authorization)
        {
            var nationalities = new NationalitiesResponse();
            try
            {
                // The entry is stale when its age is greater than the refresh time. For example,
                // with a 30-minute setting, an entry stored 45 minutes ago is fetched again. A
                // missing entry is always fetched.
                var cachedNationalities = BlobCache.LocalMachine.GetAndFetchLatest(
                        Utility.GetLocalizedKey(Keys.Nationality),
                        async () => await GetRemoteNationalitiesAsync(priority, authorization),
                        offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedNationalities.Subscribe(cachedNatinalityList => nationalities = cachedNatinalityList);
                // This takes the first emitted value, which is the cached entry when one exists,
                // even if it is stale. It is null if the sequence completes empty.
                nationalities = await cachedNationalities.FirstOrDefaultAsync();

                // A null response, a null list and an empty list are all treated as a failed load.
                if (nationalities == null || !(nationalities?.lstNationality?.Count > 0))
                {
                    try
                    {
                        // Invalidating first means the recursive call finds no cached entry and
                        // goes to the API.
                        await BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey(Keys.Nationality));
                        index++;
                        // At most two forced refetches per instance; the result of that call is
                        // returned.
                        if (index <= 2)
                            nationalities = await GetNationalitiesAsync(Priority.UserInitiated, authorization);
                    }
                    catch (Exception exc)
                    {
                        Utility.ErrorLog(exc, $"{this.GetType().FullName}.{this.GetType().Name}", nationalities);
                    }
                }
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, $"{this.GetType().FullName}.{this.GetType().Name}", nationalities);
            }
            // This may be null or empty when every path failed.
            return nationalities;
        }

        ///<summary>
        ///WEB API 
        ///</summary>   
        async Task<NationalitiesResponse> GetRemoteNationalitiesAsync(Priority priority, string authorization)
        {
            var nationalities = new NationalitiesResponse();
            try
            {
                // The request is sent on each attempt below, only when online.
                Func<Task<NationalitiesResponse>> nationalitiesTask;
                //ApiPriority connected to FusilladeService                
                switch (priority)
                {
                    case Priority.Background:
                        nationalitiesTask
                               = () => apiNationalityService.Background.GetNationalities(authorization);
                        break;
                    case Priority.UserInitiated:
                        nationalitiesTask
                               = () => apiNationalityService.UserInitiated.GetNationalities(authorization);
                        break;
                    case Priority.Speculative:
                        nationalitiesTask
                               = () => apiNationalityService.Speculative.GetNationalities(authorization);
                        break;
                    // Any other priority falls back to the user-initiated client.
                    default:
                        nationalitiesTask
                               = () => apiNationalityService.UserInitiated.GetNationalities(authorization);
                        break;
                }
                // When offline, no request is sent and the empty response created above is
                // returned. The caller's emptiness check then reacts to it.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only WebException, waiting 2, 4, 8, 16, 32 seconds. Each attempt
                    // sends a new request.
                    nationalities = await Policy
                                    .Handle<System.Net.WebException>()
                                    .WaitAndRetryAsync(5,
                                    retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                    .ExecuteAsync(async () => await nationalitiesTask());
                }
            }
            catch (ApiException apiEx)
            {
                Utility.ErrorLog(apiEx, $"{this.GetType().FullName}.{this.GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            /// <exception cref="Exception"> Get user friendly error message</exception>
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, $"{this.GetType().FullName}.{this.GetType().Name}");
                if (TransientExceptionHelper.IsTransient(exc))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            // After a caught failure, this is still the empty response created at the start.
            return nationalities;
        }
    }
}
