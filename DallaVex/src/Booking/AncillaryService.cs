/*
 * Sends ancillary list and add requests through one of three priority-specific API clients, picked
 * per call by a Fusillade Priority value. Each method builds a request factory, checks
 * connectivity, then runs the factory under a Polly policy that retries only WebException with
 * exponential back-off. Every error ends in a catch that logs the exception together with the
 * request, so callers get a default-constructed response instead of an exception. Only the add
 * path also shows a message to the user.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace DallaVex.Booking
{
    /// <summary>
    /// Calls the ancillary API at the chosen priority; failures are logged and an empty response is
    /// returned.
    /// </summary>
    public class AncillaryService : IAncillaryService
    {
        /// <summary>
        /// Client exposing Background, UserInitiated and Speculative variants of the same API; it
        /// is set only in the constructor and shared by both methods.
        /// </summary>
        private readonly IApiAncillaryService apiAncillaryService;

        public AncillaryService(IApiAncillaryService ancillaryService)
        {
            apiAncillaryService = ancillaryService;
        }

        public async Task<AncillaryListResponseSabre> GetAncillaryListAsync(Priority priority, AncillaryRequest searchRequest, string authorization)
        {
            // This default instance is kept unless the awaited call completes and assigns its
            // result.
            var searchResponse = new AncillaryListResponseSabre();
            try
            {
                // A factory rather than an already started Task, so each retry attempt sends a
                // fresh request with the same request object and authorization.
                Func<Task<AncillaryListResponseSabre>> searchResponseTask;
                // Any priority other than the three named ones is sent as UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        searchResponseTask = () => apiAncillaryService.Background.GetAncillaryList(searchRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        searchResponseTask = () => apiAncillaryService.UserInitiated.GetAncillaryList(searchRequest, authorization);
                        break;
                    case Priority.Speculative:
                        searchResponseTask = () => apiAncillaryService.Speculative.GetAncillaryList(searchRequest, authorization);
                        break;
                    default:
                        searchResponseTask = () => apiAncillaryService.UserInitiated.GetAncillaryList(searchRequest, authorization);
                        break;
                }

                // When offline, the empty AncillaryListResponseSabre is returned without awaiting
                // the call.
                if (CrossConnectivity.Current.IsConnected)
                    searchResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            // Runs once per attempt. After a WebException the policy waits
                            // 2^attempt seconds: 2, 4, 8, 16 and then 32 seconds, 62 seconds in
                            // all over five retries and six calls. Any other exception leaves the
                            // policy at once.
                            return await searchResponseTask();
                        });
            }
            catch (ApiException exApi)
            {
                // The context string joins the full and short type names, giving for example
                // DallaVex.Booking.AncillaryService.AncillaryService.
                Utility.ErrorLog(exApi, $"{GetType().FullName}.{GetType().Name}", searchRequest);
            }
            catch (Exception ex)
            {
                // Also reached by the WebException that the policy rethrows after the fifth retry
                // fails.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", searchRequest);
            }
            // Callers get an empty response, not null, on failure or when offline.
            return searchResponse;
        }

        /// <summary>
        /// Same flow as GetAncillaryListAsync, but failures also show a message to the user.
        /// </summary>
        public async Task<AddAncillaryResponse> AddAncillaryAsync(Priority priority, AddAncillaryRequest searchRequest, string authorization)
        {
            var searchResponse = new AddAncillaryResponse();
            try
            {
                // Same per-attempt factory as the list call, with the same fallback to
                // UserInitiated for any priority not named in the switch.
                Func<Task<AddAncillaryResponse>> searchResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        searchResponseTask = () => apiAncillaryService.Background.AddAncillary(searchRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        searchResponseTask = () => apiAncillaryService.UserInitiated.AddAncillary(searchRequest, authorization);
                        break;
                    case Priority.Speculative:
                        searchResponseTask = () => apiAncillaryService.Speculative.AddAncillary(searchRequest, authorization);
                        break;
                    default:
                        searchResponseTask = () => apiAncillaryService.UserInitiated.AddAncillary(searchRequest, authorization);
                        break;
                }
                // When offline, the empty AddAncillaryResponse is returned.
                if (CrossConnectivity.Current.IsConnected)
                    searchResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await searchResponseTask();
                        });
            }
            catch (ApiException exApi)
            {
                Utility.ErrorLog(exApi, $"{GetType().FullName}.{GetType().Name}", searchRequest);
                // API errors always get the generic message, without the transient check used in
                // the branch below.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // This branch also handles the WebException that is left after all retries are
                // used up.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", searchRequest);
                // Transient failures get the server-error message; all others get the generic
                // message.
                if (ex.IsTransient())
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            // Returned after any message has been shown, so the caller still receives a non-null
            // object.
            return searchResponse;
        }
    }
}
