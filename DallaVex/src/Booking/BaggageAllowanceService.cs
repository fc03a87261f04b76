/*
 * Fetches the baggage allowance for a booking and for an exchange, both from a
 * CookieSabreDataRequest, through the priority-specific clients of the injected
 * IApiBaggageAllowanceService. Both methods share one pipeline: choose a client by Fusillade
 * priority, send only when connected, retry WebException with Polly's exponential back-off, and
 * turn any exception into a log entry plus a user message. A failed or skipped call yields an
 * empty BaggageAllowanceResponse rather than an exception.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public class BaggageAllowanceService : IBaggageAllowanceService
    {
        /// <summary>
        /// Holds the Background, UserInitiated and Speculative clients. Its properties are read
        /// again on each attempt because the calls are wrapped in factories.
        /// </summary>
        readonly IApiBaggageAllowanceService iApiBaggageAllowanceService;
        public BaggageAllowanceService(IApiBaggageAllowanceService _iApiBaggageAllowanceService)
        {
            this.iApiBaggageAllowanceService = _iApiBaggageAllowanceService;
        }
        /// <summary>
        /// Gets the allowance for cookieSabreDataRequest, passing authorization unchanged to the
        /// API call.
        /// </summary>
        public async Task<BaggageAllowanceResponse> Allowance(
            Priority priority,
            CookieSabreDataRequest cookieSabreDataRequest,
            string authorization)
        {
            // Default result kept when offline or when an exception is caught, so those paths do
            // not return null.
            BaggageAllowanceResponse baggageAllowanceResponse = new BaggageAllowanceResponse();
            try
            {
                Func<Task<BaggageAllowanceResponse>> baggageAllowanceResponseTask;
                // The request is sent by the retry policy below, once per attempt. The switch only
                // decides which priority queue carries it.
                switch (priority)
                {
                    case Priority.Background:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.Background.Allowance(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.UserInitiated.Allowance(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.Speculative.Allowance(cookieSabreDataRequest, authorization);
                        break;
                    // Priority values not listed above use the UserInitiated client.
                    default:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.UserInitiated.Allowance(cookieSabreDataRequest, authorization);
                        break;
                }
                // When offline, no request is sent and the empty response is returned
                // with no message shown.
                if (CrossConnectivity.Current.IsConnected)
                {                   
                    // Retries only WebException, waiting 2, 4, 8, 16 and 32 s, so a call that
                    // keeps failing runs six times over about 62 s before the exception reaches
                    // the catch below. An ApiException for an error status skips the retries.
                    baggageAllowanceResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await baggageAllowanceResponseTask());
                }
            }
            catch (ApiException exception)
            {
                // An ApiException is logged with the request and shown to the user as an unknown
                // error.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                // Transient failures show the server-error message and all others the
                // unknown-error one; both paths fall through to return the empty response.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var serializeResponse1 = JsonConvert.SerializeObject(baggageAllowanceResponse);
            var serializeRequest = JsonConvert.SerializeObject(cookieSabreDataRequest);
            // Returns the server's response, or the empty default when nothing was received.
            return baggageAllowanceResponse;
        }

        /// <summary>
        /// Uses the same pipeline as Allowance but calls the exchange endpoint. The request type,
        /// retry schedule and error handling are identical; only the API method called differs.
        /// </summary>
        public async Task<BaggageAllowanceResponse> ExchangeAllowance(
          Priority priority,
          CookieSabreDataRequest cookieSabreDataRequest,
          string authorization)
        {
            BaggageAllowanceResponse baggageAllowanceResponse = new BaggageAllowanceResponse();
            try
            {
                Func<Task<BaggageAllowanceResponse>> baggageAllowanceResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.Background.ExchangeAllowance(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.UserInitiated.ExchangeAllowance(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.Speculative.ExchangeAllowance(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        baggageAllowanceResponseTask = () => iApiBaggageAllowanceService.UserInitiated.ExchangeAllowance(cookieSabreDataRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The factory is called on each attempt, so every retry sends
                    // ExchangeAllowance again.
                    baggageAllowanceResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await baggageAllowanceResponseTask());
                }
            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                // Logged under the same class label as Allowance, so errors from the two methods
                // are distinguished only by the exception and the request.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var serializeResponse1 = JsonConvert.SerializeObject(baggageAllowanceResponse);
            var serializeRequest = JsonConvert.SerializeObject(cookieSabreDataRequest);
            // Empty BaggageAllowanceResponse when offline or after a caught exception.
            return baggageAllowanceResponse;
        }
    }
}
