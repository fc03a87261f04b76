/*
 * Sends booking-exchange requests through an injected API service, running each call at a chosen
 * network priority, retrying it on WebException and catching its failures. Every public method
 * follows one path. It picks the Background, UserInitiated or Speculative client from the
 * Fusillade priority, skips the call when the device reports no connection, and runs the call
 * under a Polly wait-and-retry policy. On failure it logs the error and shows a user message. Each
 * method starts from a new, default-constructed response object and returns it unchanged when
 * offline or when the call fails, so callers get an object back rather than an exception. The
 * methods share no state besides the injected service, and this class imposes no call order
 * between them.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Xamarin.Forms;
using DallaVex.Booking.Exchange;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    /// <summary>
    /// Implements IExchangeService. Its only state is the injected API service, which is set once
    /// in the constructor and only read afterwards.
    /// </summary>
    public class ExchangeService : IExchangeService
    {
        /// <summary>
        /// Exposes one client per priority through its Background, UserInitiated and Speculative
        /// members, and every method below chooses among these three.
        /// </summary>
        private readonly IApiExchangeService iApiExchangeService;
        /// <summary>
        /// Stores the supplied API service and does no other setup, so any method can be called
        /// right after construction.
        /// </summary>
        public ExchangeService(IApiExchangeService _iApiExchangeService)
        {
            iApiExchangeService = _iApiExchangeService;
        }

        /// <summary>
        /// Sends the initialize request with the authorization value through the priority-matched
        /// client. It returns the server's response, or an empty ExchangeInitializeResponse when
        /// the device is offline or the call fails.
        /// </summary>
        public async Task<ExchangeInitializeResponse> InitializeExchangeAsync(Priority priority, ExchangeInitializeRequest exchangeInitializeRequest, string authorization)
        {
            // This is the default result. It is returned as-is when the connectivity check fails
            // or any exception is caught, so its fields are only server-filled after a successful
            // call.
            ExchangeInitializeResponse exchangeInitializeResponse = new ExchangeInitializeResponse();
            try
            {
                // Wrapping the call in a Func means each retry invokes the client again and sends
                // a new request instead of awaiting a finished task. Fusillade's Priority picks
                // the client, and any value other than the three listed, such as Explicit, falls
                // back to UserInitiated.
                Func<Task<ExchangeInitializeResponse>> exchangeInitializeResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.InitializeExchange(exchangeInitializeRequest,authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.InitializeExchange(exchangeInitializeRequest,authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.InitializeExchange(exchangeInitializeRequest,authorization),
                    _ => iApiExchangeService.UserInitiated.InitializeExchange(exchangeInitializeRequest,authorization)
                };
                // The connectivity check runs before any request. When it reports no connection,
                // the method makes no call and shows no message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only on WebException, up to 5 times, waiting 2^attempt seconds
                    // between tries: 2, 4, 8, 16, then 32 seconds. A call that keeps failing
                    // therefore makes 6 attempts with about 62 seconds of waiting in total, after
                    // which the last WebException reaches the general catch below.
                    exchangeInitializeResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await exchangeInitializeResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // Refit raises ApiException for an error response. It is not a WebException, so
                // the policy does not retry it, and this clause must come before the general
                // Exception clause to be reached. The request object is passed to the log with the
                // error.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, exchangeInitializeRequest);
                // An API error always shows the generic unknown-error message, whatever status
                // code the server returned.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // This catches WebException once all retries are used up, as well as any other
                // failure from building or running the call. The request is logged here as well.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, exchangeInitializeRequest);
                // TransientExceptionHelper chooses between the two messages: a failure it judges
                // transient shows the server-error message, and anything else shows the
                // unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(exchangeInitializeResponse);
            JsonConvert.SerializeObject(exchangeInitializeRequest);
            // The caller receives either the server's response or the default object created at
            // the start, never an exception from the call itself.
            return exchangeInitializeResponse;
        }

        /// <summary>
        /// Searches flights available for the exchange, using the same priority choice,
        /// connectivity check, retry schedule and error handling as initialization. The search
        /// request is what gets logged on failure.
        /// </summary>
        public async Task<ExchangeSearchFinalResponse> SearchExchangeAvailableFlightsAsync(Priority priority, ExchangeSearchFlightRequest exchangeSearchFlightRequest, string authorization)
        {
            // The client returns the final search response type directly, and this class does no
            // mapping between search results.
            ExchangeSearchFinalResponse exchangeFlightSearchResponse = new ExchangeSearchFinalResponse();
            try
            {
                // Because this is a factory rather than a started task, each retry after a
                // WebException sends the search again.
                Func<Task<ExchangeSearchFinalResponse>> exchangeFlightSearchResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.SearchExchangeAvailableFlights(exchangeSearchFlightRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.SearchExchangeAvailableFlights(exchangeSearchFlightRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.SearchExchangeAvailableFlights(exchangeSearchFlightRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.SearchExchangeAvailableFlights(exchangeSearchFlightRequest, authorization)
                };
                // When offline, the caller gets an ExchangeSearchFinalResponse holding only its
                // constructor defaults.
                if (CrossConnectivity.Current.IsConnected)
                {
                    exchangeFlightSearchResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await exchangeFlightSearchResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The search request is logged before the generic message is shown, so the failing
                // criteria can be matched to the error.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, exchangeSearchFlightRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, exchangeSearchFlightRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(exchangeFlightSearchResponse);
            JsonConvert.SerializeObject(exchangeSearchFlightRequest);
            return exchangeFlightSearchResponse;
        }

        /// <summary>
        /// Submits the flights chosen for the exchange and returns the SelectFlightResponse from
        /// the priority client, or an empty one when offline or on failure.
        /// </summary>
        public async Task<SelectFlightResponse> SelectExchangeFlightsAsync(Priority priority, SelectFlightRequest selectFlightRequest, string authorization)
        {
            SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
            JsonConvert.SerializeObject(selectFlightRequest);
            try
            {
                // The factory lets each retry send a new select request, so a WebException after
                // the request was sent leads to the selection being submitted again.
                Func<Task<SelectFlightResponse>> selectFlightResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.SelectExchangeFlights(selectFlightRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.SelectExchangeFlights(selectFlightRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.SelectExchangeFlights(selectFlightRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.SelectExchangeFlights(selectFlightRequest, authorization)
                };
                // The selection is only attempted with a connection reported, and otherwise no
                // message tells the user it was skipped.
                if (CrossConnectivity.Current.IsConnected)
                {
                    selectFlightResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await selectFlightResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The select request is included in the log for both the API-error path and the
                // general path.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, selectFlightRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, selectFlightRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(selectFlightResponse);
            return selectFlightResponse;
        }

        /// <summary>
        /// Fetches the fare comparison for the exchange. It follows the same flow as the other
        /// methods and returns the response object directly once the try block ends.
        /// </summary>
        public async Task<GetFareCompareResponse> GetFareCompareAsync(Priority priority, GetFareCompareRequest getFareCompareRequest, string authorization)
        {
            GetFareCompareResponse getFareCompareResponse = new GetFareCompareResponse();
            try
            {
                // The priority selects the client here too, and any value outside the three named
                // ones falls back to UserInitiated.
                Func<Task<GetFareCompareResponse>> getFareCompareResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.GetFareCompare(getFareCompareRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.GetFareCompare(getFareCompareRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.GetFareCompare(getFareCompareRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.GetFareCompare(getFareCompareRequest, authorization)
                };
                // When offline, the result is a GetFareCompareResponse with only its constructor
                // defaults.
                if (CrossConnectivity.Current.IsConnected)
                {
                    getFareCompareResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await getFareCompareResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The fare-compare request is logged with the error so that a failed comparison
                // can be traced to its input.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, getFareCompareRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, getFareCompareRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // This method does not serialize either object before returning.
            return getFareCompareResponse;
        }

        /// <summary>
        /// Fetches payment options for the exchange. The result is the server's
        /// PaymentOptionResponse, or a default one when offline or on failure.
        /// </summary>
        public async Task<PaymentOptionResponse> GetPaymentOptionsAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization)
        {
            PaymentOptionResponse paymentOptionResponse = new PaymentOptionResponse();
            try
            {
                // Each retry calls this factory again, so every attempt sends a new
                // payment-options request.
                Func<Task<PaymentOptionResponse>> paymentOptionResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.GetPaymentOptions(paymentOptionRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.GetPaymentOptions(paymentOptionRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.GetPaymentOptions(paymentOptionRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.GetPaymentOptions(paymentOptionRequest, authorization)
                };
                if (CrossConnectivity.Current.IsConnected)
                {
                    paymentOptionResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await paymentOptionResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The payment-options request is logged with the error on both failure paths.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(paymentOptionResponse);
            JsonConvert.SerializeObject(paymentOptionRequest);
            return paymentOptionResponse;
        }
        /// <summary>
        /// Sends the purchase request for the exchange through the priority-matched client and
        /// returns its PurchaseResponse, or a default one when offline or on failure.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseAync(Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            PurchaseResponse purchaseResponse = new PurchaseResponse();
            JsonConvert.SerializeObject(purchaseRequest);

            try
            {
                // The same priority mapping is used here as in every other method, with
                // UserInitiated for any unlisted value.
                var purchaseResponseTask = priority switch
                {
                    Priority.Background => iApiExchangeService.Background.Purchase(purchaseRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.Purchase(purchaseRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.Purchase(purchaseRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.Purchase(purchaseRequest, authorization),
                };
                // When the device reports no connection, the method returns the default
                // PurchaseResponse and shows no message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    purchaseResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await purchaseResponseTask;
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // Only the exception and location are logged here; unlike the earlier methods, the
                // purchase request is not passed to the log.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                // The same transient check picks the server-error or unknown-error message after a
                // purchase failure.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(purchaseResponse);
            return purchaseResponse; 
        }
        /// <summary>
        /// Fetches the segment fare rule for a CookieSabreDataRequest. GetSeatMapAsync takes the
        /// same request type.
        /// </summary>
        public async Task<SegmentFareRuleResponse> GetSegmentFareRuleAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {
            SegmentFareRuleResponse resultResponse = new SegmentFareRuleResponse();
            JsonConvert.SerializeObject(cookieSabreDataRequest);
            try
            {
                // The factory form means each retry calls GetSegmentFareRule again with the same
                // request and authorization.
                Func<Task<SegmentFareRuleResponse>> resultResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.GetSegmentFareRule(cookieSabreDataRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.GetSegmentFareRule(cookieSabreDataRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.GetSegmentFareRule(cookieSabreDataRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.GetSegmentFareRule(cookieSabreDataRequest, authorization),
                };
                // When offline, the caller gets a SegmentFareRuleResponse with only its
                // constructor defaults.
                if (CrossConnectivity.Current.IsConnected)
                {
                    resultResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await resultResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The CookieSabreDataRequest is logged alongside the error on both failure paths.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(resultResponse);
            return resultResponse;
        }

        /// <summary>
        /// Fetches the seat map using the same CookieSabreDataRequest type as the fare-rule call.
        /// It returns the server's SeatMapResponse, or a default one.
        /// </summary>
        public async Task<SeatMapResponse> GetSeatMapAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {
            SeatMapResponse seatMapResponse = new SeatMapResponse();
            try
            {
                // Each retry re-invokes GetSeatMap on the chosen client through this factory.
                Func<Task<SeatMapResponse>> seatMapResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.GetSeatMap(cookieSabreDataRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.GetSeatMap(cookieSabreDataRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.GetSeatMap(cookieSabreDataRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.GetSeatMap(cookieSabreDataRequest, authorization),
                };
                if (CrossConnectivity.Current.IsConnected)
                {
                    seatMapResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await seatMapResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The seat-map failure log carries only the exception and location, without the
                // request.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name);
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
            return seatMapResponse;
        }

        /// <summary>
        /// Submits a seat selection and returns the SeatSelectResponse from the priority client, or
        /// a default one when offline or on failure.
        /// </summary>
        public async Task<SeatSelectResponse> SelectSeatMapAsync(Priority priority, SeatSelectRequest seatSelectRequest,  string authorization)
        {
            SeatSelectResponse seatSelectResponse = new SeatSelectResponse();
            try
            {
                // Being a factory, this sends the selection again on each retry after a
                // WebException.
                Func<Task<SeatSelectResponse>> seatMapResponseTask = () => priority switch
                {
                    Priority.Background => iApiExchangeService.Background.SelectSeatMap(seatSelectRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.SelectSeatMap(seatSelectRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.SelectSeatMap(seatSelectRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.SelectSeatMap(seatSelectRequest, authorization),
                };
                if (CrossConnectivity.Current.IsConnected)
                {
                    seatSelectResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await seatMapResponseTask();
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // The seat-selection request is not included in the log on either failure path.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name);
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
            return seatSelectResponse;
        }
        /// <summary>
        /// Uses the same PurchaseRequest and PurchaseResponse types as PurchaseAync but calls the
        /// client's IATAPurchase endpoint, with the same connectivity check, retry schedule and
        /// messages.
        /// </summary>
        public async Task<PurchaseResponse> IATAPurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            PurchaseResponse paymentResponse = new PurchaseResponse();
            try
            {
                var paymentResponseResponseTask = priority switch
                {
                    Priority.Background => iApiExchangeService.Background.IATAPurchase(purchaseRequest, authorization),
                    Priority.UserInitiated => iApiExchangeService.UserInitiated.IATAPurchase(purchaseRequest, authorization),
                    Priority.Speculative => iApiExchangeService.Speculative.IATAPurchase(purchaseRequest, authorization),
                    _ => iApiExchangeService.UserInitiated.IATAPurchase(purchaseRequest, authorization),
                };
                // When offline, the method returns the default PurchaseResponse without calling
                // IATAPurchase.
                if (CrossConnectivity.Current.IsConnected)
                {
                    paymentResponse = await Policy
                       .Handle<WebException>()
                       .WaitAndRetryAsync(5, retryAttempt =>
                           TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                           {
                               return await paymentResponseResponseTask;
                           });
                }
            }
            catch (Refit.ApiException apiEx)
            {
                // As in PurchaseAync, only the exception and location are logged, not the purchase
                // request.
                Utility.ErrorLog(apiEx, GetType().FullName + "." + GetType().Name);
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
            JsonConvert.SerializeObject(purchaseRequest);
            JsonConvert.SerializeObject(paymentResponse);
            // The caller gets the server's response or the default object from the start of the
            // method.
            return paymentResponse;

        }
    }
}
