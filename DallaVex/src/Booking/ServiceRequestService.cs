/*
 * Returns the service request list from Akavache's local-machine cache, refetching it from the API
 * through a priority-chosen client when the entry is stale. A missing or empty result invalidates
 * the entry and asks again at UserInitiated priority, with an instance-wide counter limiting these
 * retries. Remote calls retry WebException with back-off, and errors are logged and turned into a
 * user message and an empty response rather than thrown.
 */
using System;
using System.Linq;
using System.Net;
using Akavache;
using DallaVex.Shared;
using Fusillade;
using Polly;
using System.Threading.Tasks;

using System.Reactive.Linq;

namespace DallaVex.Booking
{

    /// <summary>
    /// Service request service.
    /// </summary>
    public class ServiceRequestService: IServiceRequestService
    {
        /// <summary>
        /// Counts empty-result retries over all calls on this instance; it is only ever
        /// incremented. Once two retries have run, later empty results are returned without
        /// another.
        /// </summary>
        int index = 0;
        readonly IApiServiceRequestService apiServiceRequestService;

        public ServiceRequestService(IApiServiceRequestService _apiServiceRequestService)
        {
            apiServiceRequestService = _apiServiceRequestService;
        }


        /// <summary>
        /// Gets the service request async.
        /// </summary>
        /// <returns>The service request async.</returns>
        public async Task<ServiceRequestResponse> GetServiceRequestAsync(Priority priority, string authorization)
        {
            ServiceRequestResponse serviceRequestResponse = new ServiceRequestResponse();
            IBlobCache blobCache = BlobCache.LocalMachine;

            try
            {
                // GetAndFetchLatest emits the cached value, if any, and then the fetched one. The
                // predicate fetches only when the entry is older than CacheRefreshTimeInMinutes:
                // with 30, an entry saved 45 minutes ago is refetched and one saved 10 minutes ago
                // is not.
                var cachedServiceRequest = blobCache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.ServiceRequest),
                        async () => await GetRemoteServiceRequestAsync(priority, authorization),
                        offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedServiceRequest.Subscribe(cachedServiceRequestList => serviceRequestResponse = cachedServiceRequestList);
                // Only the first emission is awaited: the cached value when an entry exists, even
                // if a refetch is due, otherwise the fetched value.
                serviceRequestResponse = await cachedServiceRequest.FirstOrDefaultAsync();

                // A null response or a null or empty ServiceRequestList counts as empty. The entry
                // is invalidated first so the recursive call cannot be served the same cached
                // empty value.
                if (serviceRequestResponse is null ||
                    !(serviceRequestResponse.ServiceRequestList?.Count > 0))
                {
                    try
                    {
                        await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.ServiceRequest));
                        index++;
                        // On the first two empty results index becomes 1 and then 2, so two
                        // retries are allowed. At 3 the empty response is returned as it is.
                        if (index < 3)
                        {
                            // The retry's result is returned to the caller in place of the empty
                            // response.
                            serviceRequestResponse = await GetServiceRequestAsync(Priority.UserInitiated, authorization);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, serviceRequestResponse);
                    }
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, serviceRequestResponse);
            }
            return serviceRequestResponse;
        }

        async Task<ServiceRequestResponse> GetRemoteServiceRequestAsync(Priority priority, string authorization)
        {
            ServiceRequestResponse serviceRequestResponse = new ServiceRequestResponse();

            try
            {
                Func<Task<ServiceRequestResponse>> serviceRequestResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        // The request is only prepared here; it is sent inside the retry policy,
                        // after the connectivity check.
                        serviceRequestResponseTask = () => apiServiceRequestService.Background.GetServiceRequest(authorization);
                        break;
                    case Priority.UserInitiated:
                        serviceRequestResponseTask = () => apiServiceRequestService.UserInitiated.GetServiceRequest(authorization);
                        break;
                    case Priority.Speculative:
                        serviceRequestResponseTask = () => apiServiceRequestService.Speculative.GetServiceRequest(authorization);
                        break;
                    default:
                        serviceRequestResponseTask = () => apiServiceRequestService.UserInitiated.GetServiceRequest(authorization);
                        break;
                }
                // When offline, no request is sent and the new, empty response is returned. The
                // caller then treats it as empty.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    serviceRequestResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await serviceRequestResponseTask());
                }
            }
            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return serviceRequestResponse;
        }
    }
}
