/*
 * Wraps the flat-free-upgrade API calls: upgrade offers, adding offers, award options, payment
 * options and purchase. Each method takes its client from the injected IApiFlatFreeUpgradeService
 * according to the requested Fusillade priority. It awaits the call only when the device reports a
 * connection and retries on WebException. Failures become a logged error plus a user-facing
 * message. Each method starts with a new, empty response object and returns it unchanged when
 * offline or after a caught exception, so callers receive an object rather than an exception.
 */
using System;
using System.Threading.Tasks;

using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using Refit;
using Plugin.Connectivity;

namespace DallaVex.Booking
{
    public class FlatFreeUpgradeService : IFlatFreeUpgradeService
    {
        /// <summary>
        /// Source of the priority-specific clients; every method reads one of its properties when
        /// the call is made.
        /// </summary>
        readonly IApiFlatFreeUpgradeService apiFlatFreeUpgradeService;

        public FlatFreeUpgradeService(IApiFlatFreeUpgradeService flatFreeUpgrade)
        {
            this.apiFlatFreeUpgradeService = flatFreeUpgrade;
        }
        /// <summary>
        /// Fetches upgrade offers for the given request; the authorization string is passed
        /// straight through to the API call.
        /// </summary>
        public async Task<GetUpgradeOfferResponse> GetPNRDetailAsync
       (Priority priority, FlightUpgradeRequest pnr, string authorization)
        {
            // Default result, returned as is when offline or when the call throws.
            GetUpgradeOfferResponse response = new GetUpgradeOfferResponse();
            try
            {
                // This is a factory rather than a started task, so the request is sent only when
                // the retry policy invokes it, and each retry sends a fresh one.
                Func<Task<GetUpgradeOfferResponse>> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => apiFlatFreeUpgradeService.Background.GetPNRDetail(pnr, authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetPNRDetail(pnr, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiFlatFreeUpgradeService.Speculative.GetPNRDetail(pnr, authorization);
                        break;
                    // Any priority value other than the three named ones falls back to the
                    // user-initiated client.
                    default:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetPNRDetail(pnr, authorization);
                        break;
                }
                // With no reported connection, no request is made and no message is shown; the
                // empty response from above is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers a retry. With 5 retries and a wait of 2 to the
                    // power of the attempt number, the waits are 2, 4, 8, 16 and 32 seconds. That
                    // allows up to 6 attempts and 62 seconds of waiting before the last
                    // WebException reaches the catch below. Other exceptions, such as Refit's
                    // ApiException, are not retried.
                    response = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await responseTask());
                }
            }
            catch (ApiException ex)
            {
                // ApiException, which Refit raises for non-success responses, always gets the
                // generic message, never the network one.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, pnr);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Other exceptions are logged with the request and then classified: transient ones
                // show the network error message, the rest the unknown error message.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, pnr);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(response);
            // Either the API's result or the default object created at the start.
            return response;
        }

        /// <summary>
        /// Sends the chosen upgrade offers, with the same priority choice, connectivity check,
        /// retry and error handling as GetPNRDetailAsync.
        /// </summary>
        public async Task<AddUpgradeOfferResponse> AddUpgradeOffersAsync
       (Priority priority, AddUpgradeOfferRequest addUpgradeOfferRequest, string authorization)
        {
            AddUpgradeOfferResponse response = new AddUpgradeOfferResponse();
            try
            {
                // A factory, so each retry re-invokes AddUpgradeOffers instead of awaiting a
                // finished task.
                Func<Task<AddUpgradeOfferResponse>> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => apiFlatFreeUpgradeService.Background.AddUpgradeOffers(addUpgradeOfferRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.AddUpgradeOffers(addUpgradeOfferRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiFlatFreeUpgradeService.Speculative.AddUpgradeOffers(addUpgradeOfferRequest, authorization);
                        break;
                    default:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.AddUpgradeOffers(addUpgradeOfferRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same backoff: up to 5 retries after 2, 4, 8, 16 and 32 seconds, on
                    // WebException only.
                    response = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await responseTask());
                }
            }
            catch (ApiException ex)
            {
                // The request object is logged together with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, addUpgradeOfferRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, addUpgradeOfferRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(response);
            return response;
        }

        /// <summary>
        /// Retrieves award options for a CookieSabreDataRequest, following the same pattern.
        /// </summary>
        public async Task<GetAwardOptionResponse> GetAwardOptionDetailAsync
      (Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {
            GetAwardOptionResponse response = new GetAwardOptionResponse();
            try
            {
                Func<Task<GetAwardOptionResponse>> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => apiFlatFreeUpgradeService.Background.GetAwardOptionDetail(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetAwardOptionDetail(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiFlatFreeUpgradeService.Speculative.GetAwardOptionDetail(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetAwardOptionDetail(cookieSabreDataRequest, authorization);
                        break;
                }
                // Offline, the empty GetAwardOptionResponse is returned without a call.
                if (CrossConnectivity.Current.IsConnected)
                {
                    response = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await responseTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(response);
            return response;
        }

        /// <summary>
        /// Takes the same AddUpgradeOfferRequest type as AddUpgradeOffersAsync and passes it
        /// unchanged to GetPaymentOptions.
        /// </summary>
        public async Task<PaymentOptionResponse> GetPaymentOptionsAsync
       (Priority priority, AddUpgradeOfferRequest cookieSabreDataRequest, string authorization)
        {
            PaymentOptionResponse response = new PaymentOptionResponse();
            try
            {
                Func<Task<PaymentOptionResponse>> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => apiFlatFreeUpgradeService.Background.GetPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiFlatFreeUpgradeService.Speculative.GetPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        responseTask = () => apiFlatFreeUpgradeService.UserInitiated.GetPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                }
                // The retry below runs only inside this check; offline callers get the empty
                // PaymentOptionResponse.
                if (CrossConnectivity.Current.IsConnected)
                {
                    response = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await responseTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(response);
            return response;
        }

        /// <summary>
        /// Submits a purchase with the same priority selection and error handling as the other
        /// methods.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseAsync
      (Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            PurchaseResponse response = new PurchaseResponse();
            try
            {
                // Unlike the other methods, this holds a Task, not a factory: the Purchase call
                // begins as soon as the switch assigns it, before the connectivity check below.
                Task<PurchaseResponse> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = apiFlatFreeUpgradeService.Background.Purchase(purchaseRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = apiFlatFreeUpgradeService.UserInitiated.Purchase(purchaseRequest, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = apiFlatFreeUpgradeService.Speculative.Purchase(purchaseRequest, authorization);
                        break;
                    default:
                        responseTask = apiFlatFreeUpgradeService.UserInitiated.Purchase(purchaseRequest, authorization);
                        break;
                }
                // The connectivity check decides only whether the already started task is awaited.
                if (CrossConnectivity.Current.IsConnected)
                {
                    response = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await responseTask);
                }
            }
            catch (ApiException ex)
            {
                // Unlike the other methods, the purchase request is not passed to the log, only
                // the exception and the type name.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(response);
            // The API's result, or the empty PurchaseResponse when offline or after a caught
            // exception.
            return response;
        }
    }
}
