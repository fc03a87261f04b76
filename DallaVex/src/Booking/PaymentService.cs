/*
 * Wraps each payment endpoint of an injected client in one pattern: choose the client member that
 * matches a Fusillade priority, run the call under a Polly policy that retries on WebException
 * with growing delays, and turn failures into a logged error plus a user-facing message instead of
 * a thrown exception. Every public method first builds an empty response object and returns it
 * when the device is offline or an exception is caught, so the empty object stands in for a
 * failure. Some methods hold the call as a factory, so each retry sends a new request. The others
 * start the request once and await that same task on every attempt. The only state the class keeps
 * is the injected client, but the two TelveRia initialize methods also write an order id into the
 * shared booking globals.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using DallaVex.Booking.Models.Payment;
using Newtonsoft.Json;
using Polly;
using Refit;
using DallaVex.Shared;
using Plugin.Connectivity;
using DallaVex.Booking.Models.Payment.SDK;

namespace DallaVex.Booking
{
    /// <summary>
    /// Each method is independent of the others and keeps no per-call state on the instance. The
    /// only exception to that independence is the shared OrderId written by the TelveRia initialize
    /// calls, where the last call to finish decides the stored value.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        /// <summary>
        /// Client with Background, UserInitiated and Speculative members, each offering the same
        /// endpoint methods. Every method here picks one of them per call from its priority
        /// argument. The constructor assigns it and nothing here reassigns it.
        /// </summary>
        private IApiPaymentService paymentService;

        /// <summary>
        /// Stores the injected client as given. No null check is made, so a null client only shows
        /// up once a call reaches it inside a try block, where the general catch logs it like any
        /// other failure.
        /// </summary>
        public PaymentService(IApiPaymentService _paymentService)
        {
            paymentService = _paymentService;
        }

        /// <summary>
        /// Sends an installment request and returns the server's response. If the device is offline
        /// or any exception is caught, it returns the empty InstallmentsResponse created first,
        /// after logging the error and showing a message.
        /// </summary>
        public async Task<InstallmentsResponse> SubmitInstallmentPaymentRequestAsync(Fusillade.Priority priority, InstallmentsRequest installmentsRequest, string authorization)
        {
            // Default result that survives offline runs and caught failures. Callers cannot tell
            // it from a real reply by nullness and have to inspect its contents.
            InstallmentsResponse paymentOptionResponse = new InstallmentsResponse();
            try
            {
                Func<Task<InstallmentsResponse>> paymentOptionResponseTask;
                // The call is only chosen here; the retry policy below starts it once per attempt.
                // Any exception raised while starting it lands in the catch blocks the same way as
                // a failed await.
                switch (priority)
                {
                    // The three named priorities map one-to-one onto the client member of the same
                    // name. This only changes which member sends the request, not the request body
                    // or the headers built from the arguments.
                    case Fusillade.Priority.Background:
                        paymentOptionResponseTask = () => paymentService.Background.SubmitInstallmentPaymentRequests(installmentsRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentOptionResponseTask = () => paymentService.UserInitiated.SubmitInstallmentPaymentRequests(installmentsRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentOptionResponseTask = () => paymentService.Speculative.SubmitInstallmentPaymentRequests(installmentsRequest, authorization);
                        break;
                    default:
                        // Any priority value not listed above falls back to the UserInitiated
                        // member, so an unlisted value behaves exactly like UserInitiated.
                        paymentOptionResponseTask = () => paymentService.UserInitiated.SubmitInstallmentPaymentRequests(installmentsRequest, authorization);
                        break;
                }
                // When offline the call is never started, and the method returns the empty
                // response created above without showing any message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers a retry. There are up to 5 retries after the
                    // first try, with a wait of 2^n seconds before retry n: 2, 4, 8, 16 and 32
                    // seconds, or 62 seconds of waiting at most. If the sixth attempt also throws
                    // WebException, it reaches the general catch. Every other exception skips the
                    // retries.
                    paymentOptionResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await paymentOptionResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // The context string is the full type name followed by the short type name, for
                // example "DallaVex.Booking.PaymentService.PaymentService". It carries no method
                // name, so log entries from different methods here look the same.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // Refit raises ApiException when the server answers with a non-success status.
                // That case lands here and shows the unknown-error message, never the server-error
                // one, whatever the status code was.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Everything else lands here, including a WebException left over after the last
                // retry and any exception from building the request. The helper's verdict on
                // whether the exception is transient picks which of the two messages the user
                // sees.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(installmentsRequest);
            var responseJson = JsonConvert.SerializeObject(paymentOptionResponse);

            return paymentOptionResponse;
        }
        /// <summary>
        /// Fetches the available payment options for a request. It follows the same
        /// factory-and-retry flow as the installment call, returning the empty
        /// PaymentOptionResponse when offline or on failure.
        /// </summary>
        public async Task<PaymentOptionResponse> GetPaymentOptionsAsync(Fusillade.Priority priority, 
            PaymentOptionRequest paymentOptionRequest, string authorization)
        {
            // Returned unchanged when the device is offline or either catch block runs.
            PaymentOptionResponse paymentOptionResponse = new PaymentOptionResponse();
            try
            {
                // A factory, not a started task, so nothing is sent before the connectivity check,
                // and every retry invokes it again to send a fresh request.
                Func<Task<PaymentOptionResponse>> paymentOptionResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentOptionResponseTask = () => paymentService.Background.GetPaymentOptions(paymentOptionRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentOptionResponseTask = () => paymentService.UserInitiated.GetPaymentOptions(paymentOptionRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentOptionResponseTask = () => paymentService.Speculative.GetPaymentOptions(paymentOptionRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member here as well.
                        paymentOptionResponseTask = () => paymentService.UserInitiated.GetPaymentOptions(paymentOptionRequest, authorization);
                        break;
                }
                // Offline means no request at all and no message; the caller just receives the
                // empty options object.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same policy as the other calls: up to 5 retries on WebException after waits
                    // of 2, 4, 8, 16 and 32 seconds, each one invoking the factory anew.
                    paymentOptionResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await paymentOptionResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // Unlike the installment call, both catch blocks here pass the request as a third
                // argument, so the request accompanies the logged error.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, paymentOptionRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // A WebException that outlasts all retries ends here and is logged with the
                // request, then classified by the transient helper.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, paymentOptionRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(paymentOptionRequest);
            var responseJson = JsonConvert.SerializeObject(paymentOptionResponse);

            return paymentOptionResponse;
        }
        /// <summary>
        /// Fetches award payment options for a CookieSabreDataRequest. Its flow is the same as the
        /// other lookups: it returns the empty PaymentOptionAWARDResponse when offline or when an
        /// exception is caught.
        /// </summary>
        public async Task<PaymentOptionAWARDResponse> GetAwardPaymentOptionsAsync(Fusillade.Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {
            PaymentOptionAWARDResponse awardPaymentOptionResponse = new PaymentOptionAWARDResponse();
            try
            {
                // Held as a factory, so each retry sends a new award request instead of reusing a
                // finished one.
                Func<Task<PaymentOptionAWARDResponse>> awardPaymentOptionResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        awardPaymentOptionResponseTask = () => paymentService.Background.GetAwardPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        awardPaymentOptionResponseTask = () => paymentService.UserInitiated.GetAwardPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        awardPaymentOptionResponseTask = () => paymentService.Speculative.GetAwardPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values fall back to the UserInitiated member.
                        awardPaymentOptionResponseTask = () => paymentService.UserInitiated.GetAwardPaymentOptions(cookieSabreDataRequest, authorization);
                        break;
                }
                // When there is no connection no call is made, and the empty award response is
                // returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to 6 attempts in total; only WebException is retried, with waits doubling
                    // from 2 to 32 seconds.
                    awardPaymentOptionResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await awardPaymentOptionResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // The cookie request is passed to the logger together with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                // The transient helper decides between the server-error and unknown-error
                // messages; either way the empty award response is returned.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(cookieSabreDataRequest);
            var responseJson = JsonConvert.SerializeObject(awardPaymentOptionResponse);

            return awardPaymentOptionResponse;
        }
        /// <summary>
        /// Fetches BNPL payment options. It uses the same factory-and-retry flow as the other
        /// lookups and returns the empty GetPNPLOptionsResponse when offline or on a caught
        /// exception.
        /// </summary>
        public async Task<GetPNPLOptionsResponse> GetBNPLPaymentOptionsAsync(Fusillade.Priority priority, 
            GetPNPLOptionsRequest getPNPLOptionsRequest, string authorization)
        {
            GetPNPLOptionsResponse getPNPLOptionsResponse = new GetPNPLOptionsResponse();
            try
            {
                // Factory form: each invocation starts one request, so retries send new requests.
                Func<Task<GetPNPLOptionsResponse>> getPNPLOptionsResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        getPNPLOptionsResponseTask = () => paymentService.Background.GetBNPLPaymentOptions(getPNPLOptionsRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        getPNPLOptionsResponseTask = () => paymentService.UserInitiated.GetBNPLPaymentOptions(getPNPLOptionsRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        getPNPLOptionsResponseTask = () => paymentService.Speculative.GetBNPLPaymentOptions(getPNPLOptionsRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values are sent through the UserInitiated member.
                        getPNPLOptionsResponseTask = () => paymentService.UserInitiated.GetBNPLPaymentOptions(getPNPLOptionsRequest, authorization);
                        break;
                }
                // When offline, the factory is never invoked and no message is shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // A WebException is retried up to 5 times after waits of 2, 4, 8, 16 and 32
                    // seconds; other exceptions go straight to the catches.
                    getPNPLOptionsResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await getPNPLOptionsResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // The options request is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, getPNPLOptionsRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, getPNPLOptionsRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(getPNPLOptionsRequest);
            var responseJson = JsonConvert.SerializeObject(getPNPLOptionsResponse);

            return getPNPLOptionsResponse;
        }
        /// <summary>
        /// Submits a purchase. The response comes back from the server, or the empty
        /// PurchaseResponse is returned when offline or on a caught exception. It holds a started
        /// task rather than a factory.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseAsync(Fusillade.Priority priority,
            PurchaseRequest purchaseRequest, string authorization)
        {
            // Stays empty if the connectivity check fails or either catch block runs.
            PurchaseResponse purchaseResponse = new PurchaseResponse();

            var requestJson = JsonConvert.SerializeObject(purchaseRequest);

            try
            {
                // Calling a client method here starts the request at once, inside the switch and
                // before the connectivity check below.
                Task<PurchaseResponse> purchaseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        purchaseResponseTask = paymentService.Background.Purchase(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        purchaseResponseTask = paymentService.UserInitiated.Purchase(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        purchaseResponseTask = paymentService.Speculative.Purchase(purchaseRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        purchaseResponseTask = paymentService.UserInitiated.Purchase(purchaseRequest, authorization);
                        break;
                }
                // This check decides only whether the already-started task is awaited and its
                // result taken; it does not decide whether the request was sent.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Every attempt awaits the same task, so a retry never sends a second purchase
                    // request. If that task faulted with WebException, each attempt sees the same
                    // exception, and after the waits of 2, 4, 8, 16 and 32 seconds it reaches the
                    // general catch.
                    purchaseResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await purchaseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // No request object is passed to the logger in this method, unlike the option
                // lookups.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // The outcome is logged without the request, then the transient helper picks the
                // message.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            requestJson = JsonConvert.SerializeObject(purchaseRequest);
            var responseJson = JsonConvert.SerializeObject(purchaseResponse);

            return purchaseResponse;
        }
        /// <summary>
        /// Submits a BNPL purchase through the client's PurchaseBNPL endpoint. It works like
        /// PurchaseAsync, returning the empty PurchaseResponse when offline or on failure.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseBNPLAsync(Fusillade.Priority priority, 
            PurchaseRequest purchaseRequest, string authorization)
        {
            // Default result for offline runs and caught exceptions.
            PurchaseResponse purchaseResponse = new PurchaseResponse();

            try
            {
                // Started task, not a factory: the request is sent as soon as a branch of the
                // switch runs.
                Task<PurchaseResponse> purchaseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        purchaseResponseTask = paymentService.Background.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        purchaseResponseTask = paymentService.UserInitiated.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        purchaseResponseTask = paymentService.Speculative.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values fall back to the UserInitiated member.
                        purchaseResponseTask = paymentService.UserInitiated.PurchaseBNPL(purchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries re-await this single task, so at most one BNPL purchase request is
                    // sent per call.
                    purchaseResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await purchaseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The purchase request is not logged here.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(purchaseRequest);
            var responseJson = JsonConvert.SerializeObject(purchaseResponse);

            return purchaseResponse;
        }

        /// <summary>
        /// Submits FloCash payment details and returns the FloCashOrderResponse from the server, or
        /// the empty one when offline or on failure.
        /// </summary>
        public async Task<FloCashOrderResponse> SubmitFlowCashPaymentDetailAsync(Fusillade.Priority priority, FloCashPurchaseRequest floCashPurchaseRequest, string authorization)
        {
            // Returned as-is when offline or when an exception is caught.
            FloCashOrderResponse floCashOrderResponse = new FloCashOrderResponse();
            try
            {
                // The request starts in the switch, before the connectivity check.
                Task<FloCashOrderResponse> floCashOrderResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        floCashOrderResponseTask = paymentService.Background.SubmitFlowCashPaymentDetail(floCashPurchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        floCashOrderResponseTask = paymentService.UserInitiated.SubmitFlowCashPaymentDetail(floCashPurchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        floCashOrderResponseTask = paymentService.Speculative.SubmitFlowCashPaymentDetail(floCashPurchaseRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values are routed to the UserInitiated member.
                        floCashOrderResponseTask = paymentService.UserInitiated.SubmitFlowCashPaymentDetail(floCashPurchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // A retry awaits the same task again instead of sending the details a second
                    // time.
                    floCashOrderResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await floCashOrderResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The FloCash request is logged along with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(floCashPurchaseRequest);
            var responseJson = JsonConvert.SerializeObject(floCashOrderResponse);

            return floCashOrderResponse;
        }
        /// <summary>
        /// Exchange variant of the FloCash purchase. It takes the same request and response types
        /// as SubmitFlowCashPaymentDetailAsync but calls the client's FloCashPurchaseExchange
        /// endpoint.
        /// </summary>
        public async Task<FloCashOrderResponse> FloCashPurchaseExchange(Fusillade.Priority priority, FloCashPurchaseRequest floCashPurchaseRequest, string authorization)
        {
            // Empty order response kept for the offline and failure paths.
            FloCashOrderResponse floCashOrderResponse = new FloCashOrderResponse();
            try
            {
                // Started task: the exchange request goes out as soon as a branch of the switch
                // runs.
                Task<FloCashOrderResponse> floCashOrderResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        floCashOrderResponseTask = paymentService.Background.FloCashPurchaseExchange(floCashPurchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        floCashOrderResponseTask = paymentService.UserInitiated.FloCashPurchaseExchange(floCashPurchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        floCashOrderResponseTask = paymentService.Speculative.FloCashPurchaseExchange(floCashPurchaseRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        floCashOrderResponseTask = paymentService.UserInitiated.FloCashPurchaseExchange(floCashPurchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt awaits the one exchange task, so a retry cannot create a second
                    // exchange.
                    floCashOrderResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await floCashOrderResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The exchange request is passed to the logger.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(floCashPurchaseRequest);
            var responseJson = JsonConvert.SerializeObject(floCashOrderResponse);

            return floCashOrderResponse;
        }
        /// <summary>
        /// FloCash BNPL purchase. It shares the request and response types of the other FloCash
        /// calls and returns the empty response when offline or on failure.
        /// </summary>
        public async Task<FloCashOrderResponse> FloCashPurchaseBNPLAsync(Fusillade.Priority priority, FloCashPurchaseRequest floCashPurchaseBNPLRequest, string authorization)
        {
            // Default returned when offline or when an exception is caught.
            FloCashOrderResponse response = new FloCashOrderResponse();
            try
            {
                // The request starts inside the switch, ahead of the connectivity check.
                Task<FloCashOrderResponse> responseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        responseTask = paymentService.Background.FloCashPurchaseBNPL(floCashPurchaseBNPLRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        responseTask = paymentService.UserInitiated.FloCashPurchaseBNPL(floCashPurchaseBNPLRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        responseTask = paymentService.Speculative.FloCashPurchaseBNPL(floCashPurchaseBNPLRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values fall back to the UserInitiated member.
                        responseTask = paymentService.UserInitiated.FloCashPurchaseBNPL(floCashPurchaseBNPLRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Re-awaits the same task on each attempt, sending one BNPL request per call
                    // at most.
                    response = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await responseTask);
                }
            }
            catch (ApiException ex)
            {
                // The BNPL request is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseBNPLRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, floCashPurchaseBNPLRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(floCashPurchaseBNPLRequest);
            var responseJson = JsonConvert.SerializeObject(response);

            return response;
        }
        /// <summary>
        /// Fetches the countries list for FloCash payment options. It takes no request body, only
        /// the authorization value, and returns the empty FlocashPaymentOptionsCountriesResponse
        /// when offline or on failure.
        /// </summary>
        public async Task<FlocashPaymentOptionsCountriesResponse> GetFlocashPaymentOptionsCountriesResponseAsync(Fusillade.Priority priority, string authorization)
        {
            // Left empty if the device is offline or an exception is caught.
            FlocashPaymentOptionsCountriesResponse flocashPaymentOptionsCountriesResponse = new FlocashPaymentOptionsCountriesResponse();
            try
            {
                // A factory again, so each retry issues a fresh countries request.
                Func<Task<FlocashPaymentOptionsCountriesResponse>> flocashPaymentOptionsCountriesResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        flocashPaymentOptionsCountriesResponseTask = () => paymentService.Background.GetFlocashPaymentOptionsCountriesResponse(authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        flocashPaymentOptionsCountriesResponseTask = () => paymentService.UserInitiated.GetFlocashPaymentOptionsCountriesResponse(authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        flocashPaymentOptionsCountriesResponseTask = () => paymentService.Speculative.GetFlocashPaymentOptionsCountriesResponse(authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        flocashPaymentOptionsCountriesResponseTask = () => paymentService.UserInitiated.GetFlocashPaymentOptionsCountriesResponse(authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to 6 attempts in total; waits of 2, 4, 8, 16 and 32 seconds come between
                    // them, and only WebException is retried.
                    flocashPaymentOptionsCountriesResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await flocashPaymentOptionsCountriesResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // With no request object to attach, both catch blocks log the exception and
                // context only.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var responseJson = JsonConvert.SerializeObject(flocashPaymentOptionsCountriesResponse);

            return flocashPaymentOptionsCountriesResponse;
        }
        /// <summary>
        /// Initializes a TelveRia payment. It also writes the returned order id into the booking
        /// globals, on success and failure alike.
        /// </summary>
        public async Task<TelveRiaPaymentResponse> SubmitTelveRiaPaymentDetailAsync(Fusillade.Priority priority, InitializeRequest initializeRequest, string authorization)
        {
            // Default response. When offline or on failure it supplies the OrderId written into
            // the globals after the try/catch.
            TelveRiaPaymentResponse paymentResponse = new TelveRiaPaymentResponse();

                try
                {
                    // The initialize request starts here, before the connectivity check.
                    Task<TelveRiaPaymentResponse> paymentResponseResponseTask;
                    switch (priority)
                    {
                        case Fusillade.Priority.Background:
                        paymentResponseResponseTask = paymentService.Background.SubmitTelveRiaPaymentDetailAsync(initializeRequest, authorization);
                            break;
                        case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaPaymentDetailAsync(initializeRequest, authorization);
                            break;
                        case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = paymentService.Speculative.SubmitTelveRiaPaymentDetailAsync(initializeRequest, authorization);
                            break;
                        default:
                        // Unlisted priority values go through the UserInitiated member.
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaPaymentDetailAsync(initializeRequest, authorization);
                            break;
                    }
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        // Retries re-await this one task, so a single initialize request is sent
                        // per call.
                        paymentResponse = await Policy.Handle<WebException>()
                                .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                    .ExecuteAsync(async () => await paymentResponseResponseTask);
                    }
                }
                catch (ApiException ex)
                {
                    // The initialize request is logged with the exception.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, initializeRequest);
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, initializeRequest);
                    if (TransientExceptionHelper.IsTransient(ex))
                    {
                        AppUserFreindlyMessage.ServerErrorMessage();
                    }
                    else
                    {
                        AppUserFreindlyMessage.UnknownErrorMessage();
                    }
                }

            // This runs after the try/catch, so the shared OrderId is replaced on every path,
            // including offline. After a failure it holds whatever the empty response object
            // carries, and any earlier order id stored there is gone.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrderId = paymentResponse.OredrId;

            var requestJson = JsonConvert.SerializeObject(initializeRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Initializes a TelveRia payment through the SDK request shape and stores the nested
        /// order number in the booking globals.
        /// </summary>
        public async Task<TelveRiaSDKPaymentResponse> SubmitTelveRiaSDKPaymentDetailAsync(Fusillade.Priority priority, TelveRiaSDKPaymentRequest telveRiaSDKPaymentRequest, string authorization)
        {
            // Default response. Its nested objects decide what OrderId receives when the call
            // fails or the device is offline.
            TelveRiaSDKPaymentResponse paymentResponse = new TelveRiaSDKPaymentResponse();

            try
            {
                // Started task: the SDK initialize request is sent from within the switch.
                Task<TelveRiaSDKPaymentResponse> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = paymentService.Background.SubmitTelveRiaSDKPaymentDetailAsync(telveRiaSDKPaymentRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaSDKPaymentDetailAsync(telveRiaSDKPaymentRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = paymentService.Speculative.SubmitTelveRiaSDKPaymentDetailAsync(telveRiaSDKPaymentRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values are sent through the UserInitiated member.
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaSDKPaymentDetailAsync(telveRiaSDKPaymentRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt awaits the same task, so a retry does not initialize a second
                    // payment.
                    paymentResponse = await Policy.Handle<WebException>()
                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                .ExecuteAsync(async () => await paymentResponseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The SDK request is logged together with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, telveRiaSDKPaymentRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, telveRiaSDKPaymentRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // Runs on every path after the try/catch. If the response, initializepayment or
            // transaction is null, the null-conditional chain stores null as OrderId instead of
            // throwing. On a full reply it stores the nested order number.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrderId = paymentResponse?.initializepayment?.transaction?.orderno;

            var requestJson = JsonConvert.SerializeObject(telveRiaSDKPaymentRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Exchange variant of the TelveRia initialization. Unlike
        /// SubmitTelveRiaPaymentDetailAsync, it does not touch the stored OrderId.
        /// </summary>
        public async Task<TelveRiaPaymentResponse> SubmitTelveRiaExchangePaymentDetailAsync(Fusillade.Priority priority, InitializeExchangeRequest initializeExchangeRequest, string authorization)
        {
            // Default response returned when offline or on failure; unlike the other initialize
            // calls, nothing is read from it afterwards.
            TelveRiaPaymentResponse paymentResponse = new TelveRiaPaymentResponse();

            try
            {
                // Started task: the exchange initialize request goes out as soon as a branch of
                // the switch runs.
                Task<TelveRiaPaymentResponse> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = paymentService.Background.SubmitTelveRiaExchangePaymentDetailAsync(initializeExchangeRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaExchangePaymentDetailAsync(initializeExchangeRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = paymentService.Speculative.SubmitTelveRiaExchangePaymentDetailAsync(initializeExchangeRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaExchangePaymentDetailAsync(initializeExchangeRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The same task is awaited on each attempt, so retries never repeat the
                    // exchange initialize.
                    paymentResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await paymentResponseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The exchange request is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, initializeExchangeRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, initializeExchangeRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(initializeExchangeRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Sends a TelveRia SDK transaction update. An empty UpdateTransactionResponse comes back
        /// if the call fails or the device is offline.
        /// </summary>
        public async Task<UpdateTransactionResponse> SubmitTelveRiaSDKUpdateTransactionAsync(Fusillade.Priority priority, UpdateTransactionRequest updateTransactionRequest, string authorization)
        {
            // Default returned unchanged on offline runs and caught exceptions.
            UpdateTransactionResponse paymentResponse = new UpdateTransactionResponse();

            try
            {
                // The update request starts inside the switch, ahead of the connectivity check.
                Task<UpdateTransactionResponse> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = paymentService.Background.SubmitTelveRiaSDKUpdateTransactionAsync(updateTransactionRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaSDKUpdateTransactionAsync(updateTransactionRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = paymentService.Speculative.SubmitTelveRiaSDKUpdateTransactionAsync(updateTransactionRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values fall back to the UserInitiated member.
                        paymentResponseResponseTask = paymentService.UserInitiated.SubmitTelveRiaSDKUpdateTransactionAsync(updateTransactionRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries re-await this task rather than sending another update, so at most
                    // one update is sent per call.
                    paymentResponse = await Policy.Handle<WebException>()
                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                .ExecuteAsync(async () => await paymentResponseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The update request is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, updateTransactionRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, updateTransactionRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(updateTransactionRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Looks up the travel bank payment option for a TravelBankLoginRequest. It returns the
        /// empty TravelBankResponse when offline or on a caught exception.
        /// </summary>
        public async Task<TravelBankResponse> GetTravelBankPaymentOption(Fusillade.Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization)
        {
            // Left empty on the offline and failure paths.
            TravelBankResponse paymentResponse = new TravelBankResponse();

            try
            {
                // A factory, so each retry sends the lookup again with the same request and
                // authorization.
                Func<Task<TravelBankResponse>> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = () => paymentService.Background.GetTravelBankPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = () => paymentService.UserInitiated.GetTravelBankPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = () => paymentService.Speculative.GetTravelBankPaymentOption(travelBankLoginRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        paymentResponseResponseTask = () => paymentService.UserInitiated.GetTravelBankPaymentOption(travelBankLoginRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to 5 retries on WebException, each a new request, after waits of 2, 4, 8,
                    // 16 and 32 seconds.
                    paymentResponse = await Policy.Handle<WebException>()
                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                .ExecuteAsync(async () => await paymentResponseResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // The login request object is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelBankLoginRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelBankLoginRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(travelBankLoginRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Travel bank login. It takes the same request type as GetTravelBankPaymentOption but
        /// returns a TravelBankLoginResponse, or the empty one when offline or on failure.
        /// </summary>
        public async Task<TravelBankLoginResponse> TravelBankLogin(Fusillade.Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization)
        {
            // Default result if no login reply is received.
            TravelBankLoginResponse paymentResponse = new TravelBankLoginResponse();

            try
            {
                // Factory form: each retry resubmits the login request.
                Func<Task<TravelBankLoginResponse>> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = () => paymentService.Background.TravelBankLogin(travelBankLoginRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = () => paymentService.UserInitiated.TravelBankLogin(travelBankLoginRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = () => paymentService.Speculative.TravelBankLogin(travelBankLoginRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values are routed to the UserInitiated member.
                        paymentResponseResponseTask = () => paymentService.UserInitiated.TravelBankLogin(travelBankLoginRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried; an ApiException from a rejected login goes
                    // straight to the first catch.
                    paymentResponse = await Policy.Handle<WebException>()
                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                .ExecuteAsync(async () => await paymentResponseResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // The login request object is passed to the logger with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelBankLoginRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelBankLoginRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(travelBankLoginRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Purchase through the client's IATAPurchase endpoint. It uses the same request and
        /// response types as PurchaseAsync and returns the empty PurchaseResponse when offline or
        /// on failure.
        /// </summary>
        public async Task<PurchaseResponse> IATAPurchaseAsync(Fusillade.Priority priority,
            PurchaseRequest purchaseRequest, string authorization)
        {
            // Default result kept for the offline and failure paths.
            PurchaseResponse paymentResponse = new PurchaseResponse();

            try
            {
                // The IATA purchase request starts in the switch, before the connectivity check.
                Task<PurchaseResponse> paymentResponseResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        paymentResponseResponseTask = paymentService.Background.IATAPurchase(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        paymentResponseResponseTask = paymentService.UserInitiated.IATAPurchase(purchaseRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        paymentResponseResponseTask = paymentService.Speculative.IATAPurchase(purchaseRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        paymentResponseResponseTask = paymentService.UserInitiated.IATAPurchase(purchaseRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt awaits the one task, so retries never send a second IATA
                    // purchase.
                    paymentResponse = await Policy.Handle<WebException>()
                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                .ExecuteAsync(async () => await paymentResponseResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The purchase request is not attached to the log entry here.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(purchaseRequest);
            var responseJson = JsonConvert.SerializeObject(paymentResponse);

            return paymentResponse;
        }
        /// <summary>
        /// Submits payment details to the FlyGate endpoint. It takes the FloCash request type but
        /// returns a FlyGateResponse, which is left empty when offline or on failure.
        /// </summary>
        public async Task<FlyGateResponse> SubmitFlyGatePaymentDetailAsync(Fusillade.Priority priority, FloCashPurchaseRequest flyGateRequest, string authorization)
        {
            // Returned unchanged when offline or when an exception is caught.
            FlyGateResponse flyGateResponse = new FlyGateResponse();
            try
            {
                // Started task: the FlyGate request is sent from inside the switch.
                Task<FlyGateResponse> flyGateResponseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        flyGateResponseTask = paymentService.Background.SubmitFlyGatePaymentDetail(flyGateRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        flyGateResponseTask = paymentService.UserInitiated.SubmitFlyGatePaymentDetail(flyGateRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        flyGateResponseTask = paymentService.Speculative.SubmitFlyGatePaymentDetail(flyGateRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values fall back to the UserInitiated member.
                        flyGateResponseTask = paymentService.UserInitiated.SubmitFlyGatePaymentDetail(flyGateRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries re-await this task, so one FlyGate request is sent per call at most.
                    flyGateResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await flyGateResponseTask);
                }
            }
            catch (ApiException ex)
            {
                // The request is logged with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGateRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGateRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(flyGateRequest);
            var responseJson = JsonConvert.SerializeObject(flyGateResponse);

            return flyGateResponse;
        }
        /// <summary>
        /// FlyGate BNPL purchase. It uses the FloCash request type and a FlyGateResponse result,
        /// which is left empty when offline or on a caught exception.
        /// </summary>
        public async Task<FlyGateResponse> FlyGatePurchaseBNPLAsync(Fusillade.Priority priority, FloCashPurchaseRequest flyGatePurchaseBNPLRequest, string authorization)
        {
            // Default returned if the device is offline or either catch block runs.
            FlyGateResponse response = new FlyGateResponse();
            try
            {
                // The BNPL request starts within the switch, ahead of the connectivity check.
                Task<FlyGateResponse> responseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        responseTask = paymentService.Background.FlyGatePurchaseBNPL(flyGatePurchaseBNPLRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        responseTask = paymentService.UserInitiated.FlyGatePurchaseBNPL(flyGatePurchaseBNPLRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        responseTask = paymentService.Speculative.FlyGatePurchaseBNPL(flyGatePurchaseBNPLRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values use the UserInitiated member.
                        responseTask = paymentService.UserInitiated.FlyGatePurchaseBNPL(flyGatePurchaseBNPLRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The same task is awaited on every attempt, so retries send no extra BNPL
                    // purchase.
                    response = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await responseTask);
                }
            }
            catch (ApiException ex)
            {
                // The BNPL request is logged alongside the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGatePurchaseBNPLRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGatePurchaseBNPLRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(flyGatePurchaseBNPLRequest);
            var responseJson = JsonConvert.SerializeObject(response);

            return response;
        }
        /// <summary>
        /// Requests the FlyGate purchase redirect and returns the server's
        /// FlyGatePurchaseRedirectResponse, or the empty one when offline or on failure.
        /// </summary>
        public async Task<FlyGatePurchaseRedirectResponse> FlyGatePurchaseRedirectAsync(Fusillade.Priority priority, FlyGatePurchaseRedirectRequest flyGatePurchaseRedirectRequest, string authorization)
        {
            // Empty redirect response kept for the offline and failure paths.
            FlyGatePurchaseRedirectResponse response = new FlyGatePurchaseRedirectResponse();
            try
            {
                // Started task: the redirect request is sent as soon as a branch of the switch
                // runs.
                Task<FlyGatePurchaseRedirectResponse> responseTask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        responseTask = paymentService.Background.FlyGatePurchaseRedirect(flyGatePurchaseRedirectRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        responseTask = paymentService.UserInitiated.FlyGatePurchaseRedirect(flyGatePurchaseRedirectRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        responseTask = paymentService.Speculative.FlyGatePurchaseRedirect(flyGatePurchaseRedirectRequest, authorization);
                        break;
                    default:
                        // Unlisted priority values are sent through the UserInitiated member.
                        responseTask = paymentService.UserInitiated.FlyGatePurchaseRedirect(flyGatePurchaseRedirectRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt awaits this single task, with waits of 2, 4, 8, 16 and 32
                    // seconds between WebException failures.
                    response = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                            .ExecuteAsync(async () => await responseTask);
                }
            }
            catch (ApiException ex)
            {
                // The redirect request is passed to the logger with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGatePurchaseRedirectRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, flyGatePurchaseRedirectRequest);
                // The transient helper picks between the server-error and unknown-error messages
                // before the empty redirect response is returned.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var requestJson = JsonConvert.SerializeObject(flyGatePurchaseRedirectRequest);
            var responseJson = JsonConvert.SerializeObject(response);

            return response;
        }
    }
}
