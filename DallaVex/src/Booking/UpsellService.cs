/*
 * Sends upsell search and upsell update requests through the client matching the requested
 * Fusillade priority. WebException failures are retried with exponential back-off. When the device
 * is offline or the call fails, both methods return the freshly constructed response object.
 * Failures are logged together with the request. Only UpdateForUpsellAsync also shows the user an
 * error message, chosen by exception type.
 */
using DallaVex.Shared;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;

namespace DallaVex.Booking
{
    public class UpsellService
    {
        /// <summary>
        /// The clients' properties are read inside the chosen lambdas, so a priority's client is
        /// created only when a request of that priority is actually sent.
        /// </summary>
        readonly IApiUpsellService apiUpsellService;
        public UpsellService(IApiUpsellService upsellService)
        {
            apiUpsellService = upsellService;
        }

        public async Task<UpsellResponse> SearchForUpsellAsync(Priority priority, CookieSabreDataRequest searchRequest, string authorization)
        {
            var searchResponse = new UpsellResponse();

            try
            {
                Func<Task<UpsellResponse>> searchResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        // Only the call is chosen here; the retry policy below issues it once per
                        // attempt, and not at all when the device reports no connection.
                        searchResponseTask = () => apiUpsellService.Background.SearchForUpsell(searchRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        searchResponseTask = () => apiUpsellService.UserInitiated.SearchForUpsell(searchRequest, authorization);
                        break;
                    case Priority.Speculative:
                        searchResponseTask = () => apiUpsellService.Speculative.SearchForUpsell(searchRequest, authorization);
                        break;
                    default:
                        searchResponseTask = () => apiUpsellService.UserInitiated.SearchForUpsell(searchRequest, authorization);
                        break;
                }

                // When offline, no request is made and no message is shown; the caller receives
                // the empty UpsellResponse created above.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only WebException, waiting 2^attempt seconds (2, 4, 8, 16, 32), so
                    // there are at most six calls. Anything else goes to the catches below.
                    searchResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => //exponential back off
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await searchResponseTask();
                        });
                }

            }
            catch (ApiException serviceEx)
            {
                // ApiException has to be caught before the general handler. Here both branches
                // only log the request and then return the empty response.
                Utility.ErrorLog(serviceEx, GetType().FullName + "." + GetType().Name, searchRequest);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, searchRequest);
            }
            return searchResponse;
        }

        public async Task<PostUpSellResponse> UpdateForUpsellAsync(Priority priority, PostUpSellRequest searchRequest, string authorization)
        {
            var searchResponse = new PostUpSellResponse();
            try
            {
                Func<Task<PostUpSellResponse>> searchResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        searchResponseTask = () => apiUpsellService.Background.PostUpSell(searchRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        searchResponseTask = () => apiUpsellService.UserInitiated.PostUpSell(searchRequest, authorization);
                        break;
                    case Priority.Speculative:
                        searchResponseTask = () => apiUpsellService.Speculative.PostUpSell(searchRequest, authorization);
                        break;
                    default:
                        searchResponseTask = () => apiUpsellService.UserInitiated.PostUpSell(searchRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Uses the same back-off as the search: up to five retries on WebException,
                    // with about 62 seconds of waiting in the worst case before the exception
                    // reaches the catches.
                    searchResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => //exponential back off
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                        {
                            return await searchResponseTask();
                        });
                }
            }
            catch (ApiException Serviceex)
            {
                // An API error response gets the generic unknown-error message, not the
                // server-error one.
                Utility.ErrorLog(Serviceex, GetType().FullName + "." + GetType().Name, searchRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, searchRequest);
                // Other exceptions that TransientExceptionHelper judges transient show the
                // server-error message; all remaining ones show the unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // After a failure, this is still the empty PostUpSellResponse from the start, so the
            // return value alone does not tell a caller that an error occurred.
            return searchResponse;
        }
    }
}
