/*
 * Wraps six cancel-and-refund API calls in one shared pattern. Each method starts from a freshly
 * constructed empty response and picks the client for the requested priority, falling back to
 * UserInitiated. It calls the API only when the device reports a connection, retrying
 * WebExceptions with exponential backoff. Failures are caught, logged with the PNR or request, and
 * turned into a user-facing message instead of being rethrown. Callers therefore get a response
 * object back even when nothing was fetched, and have to tell an empty default from real data
 * themselves.
 */
using DallaVex.Booking.Abstractions.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.Models.CancelAndRefund.Confirmation;
using DallaVex.Booking.Models.CancelAndRefund.FareRule;
using DallaVex.Booking.Models.CancelAndRefund.Init;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.Booking.Services.CancelAndRefund
{
    /// <summary>
    /// The methods share no state except the injected client provider, so they can be called in any
    /// order and concurrently.
    /// </summary>
    public class CancelAndRefundService : ICancelAndRefundService
    {
        /// <summary>
        /// Supplies the Background, UserInitiated and Speculative clients. Which one is read
        /// decides the Fusillade priority of the outgoing request.
        /// </summary>
        private readonly IApiCancelAndRefundService apiCancelAndRefundService;
        public CancelAndRefundService(IApiCancelAndRefundService cancelAndRefundService)
        {
            apiCancelAndRefundService = cancelAndRefundService;
        }
        /// <summary>
        /// Fetches the initial cancel-and-refund data for a PNR, passing the authorization string
        /// through to the API call unchanged. The result is the server's response, or the empty
        /// default when offline or when every attempt failed.
        /// </summary>
        public async Task<CancelAndRefundInitResponse> InitializationAsync(Priority priority, string pnr, string authorization)
        {
            // This default is what gets returned when the device is offline or an exception is
            // caught, so the method does not hand back null for those cases.
            CancelAndRefundInitResponse cancelAndRefundInitResponse = new CancelAndRefundInitResponse();
            try
            {
                // The call is held as a delegate rather than started here, so each retry attempt
                // below issues a fresh request instead of awaiting the same failed task again.
                Func<Task<CancelAndRefundInitResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.Initialization(pnr, authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Initialization(pnr, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.Initialization(pnr, authorization);
                        break;
                    // Any priority value other than the three handled above is treated as
                    // UserInitiated.
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Initialization(pnr, authorization);
                        break;
                }
                // When offline, no request is made and no message is shown. The empty response
                // from above is returned as is.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The policy is rebuilt on every call and handles only WebException. Attempt n
                    // waits 2^n seconds, so the five retries wait 2, 4, 8, 16 and 32 seconds, up
                    // to 62 seconds in all before the sixth failure propagates to the catch
                    // blocks. Other exceptions, including Refit's ApiException, are not retried.
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // A successful attempt replaces the default response. If all attempts fail,
                    // the variable keeps its empty default.
                    cancelAndRefundInitResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                // ApiException is caught before the general Exception clause, because C# rejects a
                // more specific catch placed after a broader one. Such server error responses
                // always get the generic unknown-error message.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", pnr);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // A WebException that outlasted its retries, and anything else thrown, ends up
                // here. TransientExceptionHelper decides whether the user sees the server-error
                // message or the unknown-error message.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", pnr);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(cancelAndRefundInitResponse);
            // Returns the server's response or the untouched default, depending on which path ran
            // above.
            return cancelAndRefundInitResponse;
        }

        /// <summary>
        /// Same flow as InitializationAsync, sending the cancellation request. The request object,
        /// not a PNR, is what gets passed to the error log.
        /// </summary>
        public async Task<CancelAndRefundCancelResponse> CancellationAsync(Priority priority, CancelAndRefundCancelRequest cancelAndRefundCancelRequest, string authorization)
        {
            CancelAndRefundCancelResponse cancelAndRefundCancelResponse = new CancelAndRefundCancelResponse();
            try
            {
                Func<Task<CancelAndRefundCancelResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.Cancellation(cancelAndRefundCancelRequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Cancellation(cancelAndRefundCancelRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.Cancellation(cancelAndRefundCancelRequest, authorization);
                        break;
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Cancellation(cancelAndRefundCancelRequest, authorization);
                        break;
                }
                // Offline calls skip the request and return the empty cancellation response.
                if (CrossConnectivity.Current.IsConnected)
                {
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // The retry policy wraps the same deferred delegate, so every attempt resends
                    // the request.
                    cancelAndRefundCancelResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundCancelRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundCancelRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(cancelAndRefundCancelResponse);
            return cancelAndRefundCancelResponse;
        }

        /// <summary>
        /// Confirms a cancellation using the same priority choice, connectivity check, retry and
        /// error handling as the methods above. On failure the caller gets an empty confirmation
        /// response.
        /// </summary>
        public async Task<CancelAndRefundConfirmResponse> ConfirmationAsync(Priority priority, CancelAndRefundConfirmRequest cancelAndRefundConfirmRequest, string authorization)
        {
            CancelAndRefundConfirmResponse cancelAndRefundConfirmResponse = new CancelAndRefundConfirmResponse();
            try
            {
                Func<Task<CancelAndRefundConfirmResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.Confirmation(cancelAndRefundConfirmRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Confirmation(cancelAndRefundConfirmRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.Confirmation(cancelAndRefundConfirmRequest, authorization);
                        break;
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.Confirmation(cancelAndRefundConfirmRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // The default confirmation response is replaced only when an attempt succeeds.
                    cancelAndRefundConfirmResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                // Logs the confirmation request as context. Server error responses show the
                // unknown-error message.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundConfirmRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundConfirmRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(cancelAndRefundConfirmResponse);
            return cancelAndRefundConfirmResponse;
        }

        /// <summary>
        /// Requests fare rules through the shared pattern. A default response comes back when
        /// offline or after errors, so callers must not treat it as an empty rule set from the
        /// server.
        /// </summary>
        public async Task<CancelAndRefundFareRulesResponse> FareRulesAsync(Priority priority, CancelAndRefundFareRulesRequest cancelAndRefundFareRulesRequest, string authorization)
        {
            CancelAndRefundFareRulesResponse cancelAndRefundFareRulesResponse = new CancelAndRefundFareRulesResponse();
            try
            {
                Func<Task<CancelAndRefundFareRulesResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.FareRules(cancelAndRefundFareRulesRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.FareRules(cancelAndRefundFareRulesRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.FareRules(cancelAndRefundFareRulesRequest, authorization);
                        break;
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.FareRules(cancelAndRefundFareRulesRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // Up to six attempts are made, with delays of 2 to 32 seconds, when
                    // WebExceptions occur.
                    cancelAndRefundFareRulesResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundFareRulesRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Non-Refit failures are logged with the fare-rules request, then split into
                // transient and other messages.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", cancelAndRefundFareRulesRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(cancelAndRefundFareRulesResponse);
            return cancelAndRefundFareRulesResponse;
        }
        /// <summary>
        /// Sends a refund log request using the same dispatch, retry and error handling. Its result
        /// is either the server's RefundLogResponse or a new empty one.
        /// </summary>
        public async Task<RefundLogResponse> RefundLogAsync(Priority priority, RefundLogRequest refundLogRequest, string authorization)
        {
            RefundLogResponse refundLogResponse = new RefundLogResponse();
            try
            {
                Func<Task<RefundLogResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.RefundLog(refundLogRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.RefundLog(refundLogRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.RefundLog(refundLogRequest, authorization);
                        break;
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.RefundLog(refundLogRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // The retry policy applies only to WebException. Other errors go straight to
                    // the catch blocks.
                    refundLogResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", refundLogRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Logs the refund log request, then shows a server-error message for transient
                // failures and the unknown-error message otherwise.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", refundLogRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(refundLogResponse);
            return refundLogResponse;
        }

        /// <summary>
        /// Sends passenger contact data for a refund through the same pattern as the other methods,
        /// returning an empty response when offline or on error.
        /// </summary>
        public async Task<RefundPaxContactResponse> RefundPaxContactAsync(Priority priority, RefundPaxContactRequest refundPaxContactRequest, string authorization)
        {
            RefundPaxContactResponse refundPaxContactResponse = new RefundPaxContactResponse();
            try
            {
                Func<Task<RefundPaxContactResponse>> responsTask;
                switch (priority)
                {
                    case Priority.Background:
                        responsTask = () => apiCancelAndRefundService.Background.RefundPaxContact(refundPaxContactRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.RefundPaxContact(refundPaxContactRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responsTask = () => apiCancelAndRefundService.Speculative.RefundPaxContact(refundPaxContactRequest, authorization);
                        break;
                    default:
                        responsTask = () => apiCancelAndRefundService.UserInitiated.RefundPaxContact(refundPaxContactRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    var requestsResiliencyPolicy = Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt =>
                    {
                        return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                    });
                    // A success overwrites the default. Exhausted retries leave it in place and
                    // fall into the general catch.
                    refundPaxContactResponse = await requestsResiliencyPolicy.ExecuteAsync(async () => { return await responsTask(); });
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", refundPaxContactRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Logs the contact request before choosing the message, so the log entry is
                // written whichever message the user sees.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", refundPaxContactRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var ss = JsonConvert.SerializeObject(refundPaxContactResponse);
            // Never null on the caught-error and offline paths, because the response was
            // constructed before the try block.
            return refundPaxContactResponse;
        }
    }
}
