/*
 * Fetches subscription offers for a request and authorization string with no caching, choosing the
 * client that matches the Fusillade priority. The call runs only when the device reports a
 * connection and is retried with backoff on network failures. On error it logs, shows a user
 * message and returns the initial empty response instead of throwing.
 */
using Fusillade;
using Polly;
using System;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class SubscriptionOfferService : ISubscriptionOfferService
    {
        private readonly IApiSubscriptionOfferService apiSubscriptionOfferService;

        public SubscriptionOfferService(IApiSubscriptionOfferService _iApiSubscriptionOfferService)
        {
            apiSubscriptionOfferService = _iApiSubscriptionOfferService;
        }

        /// <summary>
        /// Returns the new, empty SubscriptionOffersResponse when offline or when any exception is
        /// caught, so callers must check its contents rather than rely on an exception.
        /// </summary>
        public async Task<SubscriptionOffersResponse> GetSubscriptionOfferAsync(Priority priority, SubscriptionOfferRequest SubscriptionOfferRequest, string authorization)
        {
            SubscriptionOffersResponse subscriptionOfferResponse = new SubscriptionOffersResponse();
            try
            {
                Func<Task<SubscriptionOffersResponse>> subscriptionOfferResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        // The API is called on each attempt below, only when connected.
                        subscriptionOfferResponseTask = () => apiSubscriptionOfferService.Background.GetSubscriptionOffer(SubscriptionOfferRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        subscriptionOfferResponseTask = () => apiSubscriptionOfferService.UserInitiated.GetSubscriptionOffer(SubscriptionOfferRequest, authorization);
                        break;

                    case Priority.Speculative:
                        subscriptionOfferResponseTask = () => apiSubscriptionOfferService.Speculative.GetSubscriptionOffer(SubscriptionOfferRequest, authorization);
                        break;

                    // Priorities other than the three named ones use the UserInitiated client.
                    default:
                        subscriptionOfferResponseTask = () => apiSubscriptionOfferService.UserInitiated.GetSubscriptionOffer(SubscriptionOfferRequest, authorization);
                        break;
                }

                // Only WebException is retried; ApiException and any other exception stop at once
                // and fall to the catch blocks, as does the last WebException after the fifth
                // retry.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Retries up to five times on WebException, waiting 2^n seconds (2, 4, 8, 16,
                    // 32), each sending a new request.
                    subscriptionOfferResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                            {
                                return await subscriptionOfferResponseTask();
                            });
                }
            }

            catch (Refit.ApiException ex)
            {
                // Refit throws ApiException when the server answers with a non-success status; it
                // gets the generic unknown-error message.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // TransientExceptionHelper decides the message: server-error for transient
                // failures, unknown-error for everything else.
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

            return subscriptionOfferResponse;
        }
    }
}
