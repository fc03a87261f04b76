/*
 * Wraps the BNPL purchase endpoints so callers get a response object instead of an exception. Each
 * method picks the client for the requested Fusillade priority from the injected
 * IApiBNPLPurchaseService and sends only when the device reports a connection. It retries
 * web-level failures with exponential back-off through Polly and turns any exception into a log
 * entry plus a user-facing message. When a call fails or the device is offline, the caller
 * receives a freshly constructed empty response, so the two cases cannot be told apart by the
 * return value alone.
 */
using Fusillade;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Akavache;
using DallaVex.Shared;
using System.Threading.Tasks;
using Polly;
using Plugin.Connectivity;
using Refit;
using Microsoft.AppCenter.Analytics;

namespace DallaVex.Booking
{
    public class BNPLPurchaseService : IBNPLPurchaseService
    {
        /// <summary>
        /// Supplies the Background, UserInitiated and Speculative clients that the methods choose
        /// between.
        /// </summary>
        readonly IApiBNPLPurchaseService apiBNPLPurchaseService;
        public BNPLPurchaseService(IApiBNPLPurchaseService BNPLPurchaseService)
        {
            this.apiBNPLPurchaseService = BNPLPurchaseService;
        }
        public async Task<GetPNRBNPLResponse> GetPNRForBNPLAsync(Priority priority, GetPNRBNPLRequest PNR, string authorization)
        {
            // Starts as an empty response so the offline path and each catch path still return an
            // object.
            GetPNRBNPLResponse getPNRBNPLResponse = new GetPNRBNPLResponse();
            try
            {
                // The switch only chooses the call; the retry policy below starts it per attempt.
                Func<Task<GetPNRBNPLResponse>> getPNRBNPLResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        getPNRBNPLResponseTask = () => apiBNPLPurchaseService.Background.GetPNRForBNPL(PNR, authorization);
                        break;
                    case Priority.UserInitiated:
                        getPNRBNPLResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetPNRForBNPL(PNR, authorization);
                        break;
                    case Priority.Speculative:
                        getPNRBNPLResponseTask = () => apiBNPLPurchaseService.Speculative.GetPNRForBNPL(PNR, authorization);
                        break;
                    // Any priority other than the three named ones falls back to the UserInitiated
                    // client.
                    default:
                        getPNRBNPLResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetPNRForBNPL(PNR, authorization);
                        break;
                }
                // When offline, nothing is sent, no message is shown, and the empty response from
                // above is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, up to 5 times after the first attempt, waiting
                    // 2^attempt seconds: 2, 4, 8, 16, then 32 s, 62 s in all across six sends. Any
                    // other exception, including Refit's ApiException for a non-success status,
                    // leaves the policy at once. If the fifth retry fails, the WebException itself
                    // is rethrown to the catch below.
                    getPNRBNPLResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await getPNRBNPLResponseTask());
                }
            }
            catch (ApiException exception)
            {
                // An ApiException means the server answered with an error status. It is logged
                // together with the request and reported to the user as an unknown error.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, PNR);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                // The source label joins the full and short runtime type names, giving
                // "DallaVex.Booking.BNPLPurchaseService.BNPLPurchaseService" here rather than a
                // method name.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, PNR);
                // TransientExceptionHelper decides which message the user sees: a transient
                // failure gets the server-error message, anything else gets the generic
                // unknown-error one.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Either the server's response or the empty one created at the start, so callers must
            // inspect its content to tell success from failure.
            return getPNRBNPLResponse;
        }

        /// <summary>
        /// Runs the same select, connectivity-check, retry and catch pipeline as GetPNRForBNPLAsync
        /// against the payment-option endpoint. Failures are logged with paymentOptionRequest.
        /// </summary>
        public async Task<PaymentOptionResponse> GetPaymentOptionBNPLAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization)
        {
            PaymentOptionResponse paymentOptionResponse = new PaymentOptionResponse();
            try
            {
                Func<Task<PaymentOptionResponse>> paymentOptionResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        paymentOptionResponseTask = () => apiBNPLPurchaseService.Background.GetPaymentOptionBNPL(paymentOptionRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        paymentOptionResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetPaymentOptionBNPL(paymentOptionRequest, authorization);
                        break;
                    case Priority.Speculative:
                        paymentOptionResponseTask = () => apiBNPLPurchaseService.Speculative.GetPaymentOptionBNPL(paymentOptionRequest, authorization);
                        break;
                    default:
                        paymentOptionResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetPaymentOptionBNPL(paymentOptionRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt invokes the factory again, so a retried WebException causes a
                    // new request to be sent.
                    paymentOptionResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await paymentOptionResponseTask());
                }
            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Empty PaymentOptionResponse when offline or after any caught exception.
            return paymentOptionResponse;
        }

        /// <summary>
        /// Sends a BNPL purchase. Unlike the methods above, the switch stores a started Task rather
        /// than a factory, which changes when the request goes out and how often.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseBNPLAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            PurchaseResponse purchaseResponse = new PurchaseResponse();
            try
            {
                Task<PurchaseResponse> purchaseResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        // Calling the Refit method here begins the request at once, before the
                        // connectivity check below. So it is started even if IsConnected then
                        // reads false, and in that case its result is never awaited.
                        purchaseResponseTask = apiBNPLPurchaseService.Background.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        purchaseResponseTask = apiBNPLPurchaseService.UserInitiated.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    case Priority.Speculative:
                        purchaseResponseTask = apiBNPLPurchaseService.Speculative.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    default:
                        purchaseResponseTask = apiBNPLPurchaseService.UserInitiated.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Every retry awaits the same task, and awaiting a faulted task rethrows its
                    // original exception, so nothing is sent again. On a WebException the policy
                    // still waits 2+4+8+16+32 = 62 s before rethrowing it.
                    purchaseResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await purchaseResponseTask);
                }
            }
            catch (ApiException exception)
            {
                // Unlike the methods that use factories, this one does not pass the purchase
                // request to the log, only the exception and the source label.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Empty PurchaseResponse unless the single started request succeeded while the device
            // reported a connection.
            return purchaseResponse;
        }

        /// <summary>
        /// Asks for the TravelBank BNPL payment option using a login request. It follows the
        /// factory-per-attempt pattern, so retries resend, and failures are logged with
        /// travelBankLoginRequest.
        /// </summary>
        public async Task<TravelBankResponse> GetTravelBankBNPLPaymentOption(Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization)
        {
            TravelBankResponse paymentResponse = new TravelBankResponse();
            try
            {
                Func<Task<TravelBankResponse>> paymentResponseResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        paymentResponseResponseTask = () => apiBNPLPurchaseService.Background.GetTravelBankBNPLPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        paymentResponseResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetTravelBankBNPLPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    case Priority.Speculative:
                        paymentResponseResponseTask = () => apiBNPLPurchaseService.Speculative.GetTravelBankBNPLPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    default:
                        paymentResponseResponseTask = () => apiBNPLPurchaseService.UserInitiated.GetTravelBankBNPLPaymentOption(travelBankLoginRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // If every attempt fails with WebException, the login request is sent six
                    // times in total.
                    paymentResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await paymentResponseResponseTask());
                }
            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, travelBankLoginRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, travelBankLoginRequest);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Empty TravelBankResponse when offline or after any caught exception.
            return paymentResponse;
        }

        /// <summary>
        /// IATA variant of the purchase call, using the same PurchaseRequest type. Like
        /// PurchaseBNPLAsync, it starts the request inside the switch and retries by re-awaiting
        /// that one task.
        /// </summary>
        public async Task<PurchaseResponse> IATAPurchaseBNPLAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            PurchaseResponse paymentResponse = new PurchaseResponse();
            try
            {
                Task<PurchaseResponse> paymentResponseResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        paymentResponseResponseTask = apiBNPLPurchaseService.Background.IATAPurchase(purchaseRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        paymentResponseResponseTask = apiBNPLPurchaseService.UserInitiated.IATAPurchase(purchaseRequest, authorization);
                        break;
                    case Priority.Speculative:
                        paymentResponseResponseTask = apiBNPLPurchaseService.Speculative.IATAPurchase(purchaseRequest, authorization);
                        break;
                    default:
                        paymentResponseResponseTask = apiBNPLPurchaseService.UserInitiated.IATAPurchase(purchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same back-off schedule, but no new request per attempt. A WebException is
                    // rethrown after the full 62 s of waits.
                    paymentResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(retryCount: 5, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await paymentResponseResponseTask);
                }
            }
            catch (ApiException exception)
            {
                // Logged without the request, the same as in PurchaseBNPLAsync.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Empty PurchaseResponse when offline or after any caught exception.
            return paymentResponse;
        }
    }
}
