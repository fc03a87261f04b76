/*
 * Returns the award airport office list, serving it from the Akavache local-machine cache and
 * refreshing it from the award-office API once the cached copy is older than the configured
 * refresh time. GetRequestAwardOfficeAsync drives the cache, and on a null or empty list it drops
 * the cache entry and calls itself again. GetRemoteRequestAwardOfficesAsync does the network fetch
 * with a priority client, a connectivity check and a Polly retry. Failures are logged and shown as
 * user messages instead of being thrown.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Fusillade;
using Microsoft.AppCenter.Crashes;
using Refit;
using System.Net.Http;
using DallaVex.Shared;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.Shared
{
   public class RequestAwardOfficeService : IRequestAwardOfficeService
    {
        /// <summary>
        /// Counts empty-result retries across every call on this instance. It is set only here and
        /// incremented below, so once it reaches 3 no further retry is made.
        /// </summary>
        int index;
        private readonly IApiRequestAwardOfficeService iApiRequestAwardOfficeService;
        public RequestAwardOfficeService(IApiRequestAwardOfficeService _iApiRequestAwardOfficeService)
        {
            this.index = 0;
            this.iApiRequestAwardOfficeService = _iApiRequestAwardOfficeService;
        }

        public async Task<AwardAirportOfficeResponse> GetRequestAwardOfficeAsync(Priority priority, string authorization)
        {
            AwardAirportOfficeResponse RequestAwardOffices = new AwardAirportOfficeResponse();

            try
            {
                // Get a reference to the local machine cache.
                var cache = BlobCache.LocalMachine;
                // Akavache emits the cached value first, if there is one, and FirstOrDefaultAsync
                // keeps only that first value. Example: with a 30-minute refresh time, an entry
                // written 45 minutes ago passes the predicate, yet the cached list is what this
                // call returns.
                RequestAwardOffices = await cache
            .GetAndFetchLatest(Utility.GetLocalizedKey(Keys.RequestAwardAirportOffice), () => GetRemoteRequestAwardOfficesAsync(priority, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0))
                    .Do(countryCodeList => RequestAwardOffices = countryCodeList)
                    .FirstOrDefaultAsync();

                // A null OfficeList is not treated as empty, because null <= 0 is false for a
                // nullable int. Only a null response or a list with zero items triggers the retry.
                if (RequestAwardOffices == null || RequestAwardOffices?.OfficeList?.Count <= 0)
                {
                    
                    try
                    {
                        // Removing the entry first leaves the recursive call with nothing cached,
                        // so it has to fetch.
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.RequestAwardAirportOffice));
                        // Example: the first empty result sets index to 1 and retries, the second
                        // sets it to 2 and retries, and the third sets it to 3 and returns the
                        // empty result.
                        index++;
                        // The recursive result is returned.
                        if (index < 3)
                            RequestAwardOffices = await GetRequestAwardOfficeAsync(Priority.UserInitiated, authorization);
                    }
                    catch (Exception e)
                    {
                        Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name, RequestAwardOffices);
                    }
                }

                return RequestAwardOffices;
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name, RequestAwardOffices);
                // A failure in the cache path yields null, not an empty object.
                return null;
            }
        }

        private async Task<AwardAirportOfficeResponse> GetRemoteRequestAwardOfficesAsync(Priority priority, string authorization)
        {
            AwardAirportOfficeResponse RequestAwardOffices = new AwardAirportOfficeResponse();
            try
            {
               
                // The Refit call is made on each attempt below, only when connected.
                Func<Task<AwardAirportOfficeResponse>> RequestAwardOfficesTask;
                var priortyValue = priority;

                // Each case stores a lambda so Polly can send a fresh request on every attempt.
                // Any other priority uses the UserInitiated client.
                switch (priortyValue)
                {
                    case Priority.Background:
                        RequestAwardOfficesTask = () => iApiRequestAwardOfficeService.Background.GetOfficeList(authorization);
                        break;
                    case Priority.UserInitiated:
                        RequestAwardOfficesTask = () => iApiRequestAwardOfficeService.UserInitiated.GetOfficeList(authorization);
                        break;
                    case Priority.Speculative:
                        RequestAwardOfficesTask = () => iApiRequestAwardOfficeService.Speculative.GetOfficeList(authorization);
                        break;
                    default:
                        RequestAwardOfficesTask = () => iApiRequestAwardOfficeService.UserInitiated.GetOfficeList(authorization);
                        break;
                }

               
                // When offline no request is sent and the empty object created above is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Five retries on WebException with waits of 2, 4, 8, 16 and 32 seconds, 62
                    // seconds in all, each sending a new request.
                    RequestAwardOffices = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await RequestAwardOfficesTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // A WebException still thrown after the fifth retry also lands here.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);

                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                    return RequestAwardOffices;
                }
                AppUserFreindlyMessage.UnknownErrorMessage();
            }

            return RequestAwardOffices;
        }
    }
}
