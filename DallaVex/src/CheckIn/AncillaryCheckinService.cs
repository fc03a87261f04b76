/*
 * Wraps the ancillary check-in calls (offer lookup, booking, payment options and two purchase
 * steps) behind methods that pick a Refit client by Fusillade priority. Each method runs its call
 * only when the device reports a connection, and retries it with exponential back-off on
 * WebException. Each method starts from a default-constructed response and returns that object
 * when offline or when an exception is caught. Caught failures go to Utility.ErrorLog, then to one
 * of two AppUserFreindlyMessage calls chosen by exception kind. The per-priority clients come from
 * the injected IApiAncillaryCheckinService.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.CheckIn
{
    public class AncillaryCheckinService : IAncillaryCheckinService
    {

        /// <summary>
        /// Supplies the Background, UserInitiated and Speculative clients; each method reads one of
        /// them per call and keeps nothing else between calls.
        /// </summary>
        private readonly IApiAncillaryCheckinService apiAncillaryCheckinService;


        public AncillaryCheckinService(IApiAncillaryCheckinService _iAncillaryCheckinService)
        {
            apiAncillaryCheckinService = _iAncillaryCheckinService;
        }

        /// <summary>
        /// Returns the server's offer, or the empty AncillaryOfferResponse created below when the
        /// device is offline or the call ends in a caught exception.
        /// </summary>
        public async Task<AncillaryOfferResponse> GetAncillaryOffer(Priority priority, AncillaryOfferRequest ancillaryOfferRequest, string authorization)
        {
            // Default result for every path that does not finish ExecuteAsync successfully, for
            // example offline or after either catch block has run.
            var ancillaryOfferResponse = new AncillaryOfferResponse();
            try
            {
                Func<Task<AncillaryOfferResponse>> AncillaryOfferResponseTask;
                // Maps the priority to one of the three clients; each lambda captures the request
                // and authorization arguments for later use.
                switch (priority)
                {
                    case Priority.Background:
                        // The Refit method is called on each attempt below, only when connected.
                        AncillaryOfferResponseTask = () => apiAncillaryCheckinService.Background.GetAncillaryOffer(ancillaryOfferRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        AncillaryOfferResponseTask = () => apiAncillaryCheckinService.UserInitiated.GetAncillaryOffer(ancillaryOfferRequest, authorization);
                        break;
                    case Priority.Speculative:
                        AncillaryOfferResponseTask = () => apiAncillaryCheckinService.Speculative.GetAncillaryOffer(ancillaryOfferRequest, authorization);
                        break;
                    // Any Priority value other than the three listed above falls back to the
                    // UserInitiated client.
                    default:
                        AncillaryOfferResponseTask = () => apiAncillaryCheckinService.UserInitiated.GetAncillaryOffer(ancillaryOfferRequest, authorization);
                        break;
                }
                // When offline the policy is skipped entirely: no request is sent, nothing is
                // logged, no message is shown, and the empty response is returned.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    // Retries only on WebException, up to 5 times after the first try, waiting 2^n
                    // seconds before retry n: 2, 4, 8, 16 and 32 s, 62 s in all across 6 attempts.
                    // Any other exception, or a WebException still thrown after the fifth retry,
                    // leaves the policy and reaches the catch blocks below.
                    ancillaryOfferResponse = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(System.Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await AncillaryOfferResponseTask());
                }

            }
            catch (ApiException apiException)
            {
                // Refit raises ApiException for a non-success HTTP status. It is caught before the
                // general handler, so it always gets the unknown-error message and is never tested
                // for transience.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, ancillaryOfferRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, ancillaryOfferRequest);
                // TransientExceptionHelper chooses what the user sees: ServerErrorMessage for
                // exceptions it treats as transient, UnknownErrorMessage for all others.
                if (TransientExceptionHelper.IsTransient(exc))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(ancillaryOfferResponse);
            // Either the server's response or the default object from the top of the method.
            return ancillaryOfferResponse;
        }

        /// <summary>
        /// Same flow as GetAncillaryOffer, against the booking endpoint: priority picks the client,
        /// connectivity gates the call, WebException is retried with 2 to 32 s waits, and a caught
        /// failure yields the empty AncillaryBookResponse.
        /// </summary>
        public async Task<AncillaryBookResponse> BookAncillary(Priority priority, AncillaryBookRequest ancillaryBookRequest, string authorization)
        {
            var ancillaryBookResponse = new AncillaryBookResponse();
            try
            {
                Func<Task<AncillaryBookResponse>> AncillaryBookResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        AncillaryBookResponseTask = () => apiAncillaryCheckinService.Background.BookAncillary(ancillaryBookRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        AncillaryBookResponseTask = () => apiAncillaryCheckinService.UserInitiated.BookAncillary(ancillaryBookRequest, authorization);
                        break;
                    case Priority.Speculative:
                        AncillaryBookResponseTask = () => apiAncillaryCheckinService.Speculative.BookAncillary(ancillaryBookRequest, authorization);
                        break;
                    default:
                        AncillaryBookResponseTask = () => apiAncillaryCheckinService.UserInitiated.BookAncillary(ancillaryBookRequest, authorization);
                        break;
                }
                // Offline, the empty AncillaryBookResponse is returned with no request sent and no
                // message shown.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    ancillaryBookResponse = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(System.Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await AncillaryBookResponseTask());
                }

            }
            catch (ApiException apiException)
            {
                // The booking request is handed to ErrorLog together with the exception, as in the
                // other methods that take a request body.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, ancillaryBookRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, ancillaryBookRequest);
                if (TransientExceptionHelper.IsTransient(exc))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(ancillaryBookResponse);
            return ancillaryBookResponse;
        }

        /// <summary>
        /// Takes no request body; only the authorization value is forwarded to the chosen client.
        /// </summary>
        public async Task<PaymentOptionResponseCheckin> GetPaymentOption(Priority priority, string authorization)
        {
            var paymentOptionResponseCheckin = new PaymentOptionResponseCheckin();
            try
            {
                Func<Task<PaymentOptionResponseCheckin>> PaymentOptionResponseCheckinTask;
                switch (priority)
                {
                    case Priority.Background:
                        PaymentOptionResponseCheckinTask = () => apiAncillaryCheckinService.Background.GetPaymentOption(authorization);
                        break;
                    case Priority.UserInitiated:
                        PaymentOptionResponseCheckinTask = () => apiAncillaryCheckinService.UserInitiated.GetPaymentOption(authorization);
                        break;
                    case Priority.Speculative:
                        PaymentOptionResponseCheckinTask = () => apiAncillaryCheckinService.Speculative.GetPaymentOption(authorization);
                        break;
                    default:
                        PaymentOptionResponseCheckinTask = () => apiAncillaryCheckinService.UserInitiated.GetPaymentOption(authorization);
                        break;
                }
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    paymentOptionResponseCheckin = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await PaymentOptionResponseCheckinTask());
                }

            }
            catch (ApiException apiException)
            {
                // There is no request object here, so ErrorLog receives only the exception and the
                // type-name string.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(exc))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(paymentOptionResponseCheckin);
            return paymentOptionResponseCheckin;
        }

        /// <summary>
        /// Picks the client by priority and, when connected, awaits the purchase call under the
        /// same WebException retry policy. A caught failure yields the empty
        /// PurchaseResponseCheckin.
        /// </summary>
        public async Task<PurchaseResponseCheckin> Purchase(Priority priority, PurchaseRequestCheckin purchaseRequestCheckin, string authorization)
        {
            var purchaseResponseCheckin = new PurchaseResponseCheckin();
            try
            {

                Task<PurchaseResponseCheckin> PurchaseResponseCheckinTask;
                switch (priority)
                {
                    case Priority.Background:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.Background.Purchase(purchaseRequestCheckin, authorization);
                        break;

                    case Priority.UserInitiated:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.UserInitiated.Purchase(purchaseRequestCheckin, authorization);
                        break;

                    case Priority.Speculative:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.Speculative.Purchase(purchaseRequestCheckin, authorization);
                        break;


                    default:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.UserInitiated.Purchase(purchaseRequestCheckin, authorization);
                        break;

                }
                // Offline, the empty PurchaseResponseCheckin is returned and no message is shown.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    purchaseResponseCheckin = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await PurchaseResponseCheckinTask);
                }

            }
            catch (ApiException apiException)
            {
                // The purchase request is passed to ErrorLog alongside the exception.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, purchaseRequestCheckin);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, purchaseRequestCheckin);
                if (TransientExceptionHelper.IsTransient(exc))
                {

                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(purchaseResponseCheckin);
            return purchaseResponseCheckin;
        }
   
        /// <summary>
        /// Takes a Pay3DSRequest and calls the PurchaseSecond endpoint. It shares Purchase's
        /// response type, client selection, connectivity check, retry policy and error handling.
        /// </summary>
        public async Task<PurchaseResponseCheckin> PurchaseSecond(Priority priority, Pay3DSRequest purchaseRequestCheckin, string authorization)
        {
            var purchaseResponseCheckin = new PurchaseResponseCheckin();
            try
            {

                Task<PurchaseResponseCheckin> PurchaseResponseCheckinTask;
                switch (priority)
                {
                    case Priority.Background:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.Background.PurchaseSecond(purchaseRequestCheckin, authorization);
                        break;

                    case Priority.UserInitiated:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.UserInitiated.PurchaseSecond(purchaseRequestCheckin, authorization);
                        break;

                    case Priority.Speculative:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.Speculative.PurchaseSecond(purchaseRequestCheckin, authorization);
                        break;


                    default:
                        PurchaseResponseCheckinTask = apiAncillaryCheckinService.UserInitiated.PurchaseSecond(purchaseRequestCheckin, authorization);
                        break;

                }
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    purchaseResponseCheckin = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await PurchaseResponseCheckinTask);
                }

            }
            catch (ApiException apiException)
            {
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, purchaseRequestCheckin);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, purchaseRequestCheckin);
                if (TransientExceptionHelper.IsTransient(exc))
                {

                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(purchaseResponseCheckin);
            // Offline and caught failures both return the default response, so the result alone
            // does not tell those two cases apart.
            return purchaseResponseCheckin;
        }
    }

}
