/*
 * Wraps each booking endpoint of an injected Refit client set in an async method. Each method
 * picks a client by Fusillade priority and calls it only when the device reports a connection.
 * Network failures are retried with growing delays. Every method follows the same path: build an
 * empty response object, choose a call delegate, run it through a Polly wait-and-retry policy, and
 * on failure log the error. All but one also show a user message. Exceptions from the call are
 * caught rather than passed on, so callers get either the server's response or the empty object
 * built at the start.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DallaVex.Shared;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;
namespace DallaVex.Booking
{
    /// <summary>
    /// Holds no state beyond the client set given to the constructor. Each call builds its own
    /// response object, delegate and retry policy, so nothing carries over from one call to the
    /// next.
    /// </summary>
    public class BookingService : IBookingService
    {
        /// <summary>
        /// Exposes Background, UserInitiated and Speculative members, each offering the same
        /// endpoint methods. Only the priority argument of each call decides which one is used. It
        /// is assigned once in the constructor and only read afterwards.
        /// </summary>
        private readonly IApiBookingService apiBookingService;

        /// <summary>
        /// Stores the client set as given. If it is null, nothing fails here. The failure comes
        /// when a call delegate first runs inside the policy, as a NullReferenceException. That
        /// exception is not a WebException, so it is not retried and goes straight to the general
        /// catch.
        /// </summary>
        public BookingService(IApiBookingService bookingService)
        {
            this.apiBookingService = bookingService;
        }

        /// <summary>
        /// Searches flights for searchRequest and passes the caller's authorization value through
        /// to the client unchanged. When the device reports no connection, the policy is skipped,
        /// no request is sent, no message is shown, and the empty SearchFinalResponse built first
        /// is returned.
        /// </summary>
        public async Task<SearchFinalResponse> SearchAvailableFlightsAsync(Fusillade.Priority priority, SearchRequest searchRequest, string authorization)
        {
            // The offline and failure paths return this object unchanged, so callers get a
            // non-null value on those paths. By type alone, they cannot tell it apart from a real
            // response.
            SearchFinalResponse searchResponse = new SearchFinalResponse();
            
            try
            {
                // Typed as a factory rather than a Task, so nothing is sent until the policy
                // invokes it. A Task started here would run once, and awaiting a faulted Task
                // again only rethrows the same exception, so no real retry would happen.
                Func<Task<SearchFinalResponse>> searchResponseTask;

                // Only the Refit call is chosen here; it is made inside the retry policy below,
                // after the connectivity check.
                switch (priority)
                {
                    // Each case only builds a closure. The client member it names is read when the
                    // closure runs inside the policy, so a null member fails on the first attempt
                    // rather than here.
                    case Fusillade.Priority.Background:
                        searchResponseTask = () => apiBookingService.Background.SearchAvailableFlights(searchRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        searchResponseTask = () => apiBookingService.UserInitiated.SearchAvailableFlights(searchRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        searchResponseTask = () => apiBookingService.Speculative.SearchAvailableFlights(searchRequest, authorization);
                        break;
                    // Any priority value other than the three named ones falls back to the
                    // user-initiated client, the same as the UserInitiated case.
                    default:
                        searchResponseTask = () => apiBookingService.UserInitiated.SearchAvailableFlights(searchRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The connectivity check above runs once, before the first attempt. A
                    // connection lost between attempts is not rechecked, and retries continue
                    // until the count runs out. Polly numbers retries from 1, so the waits between
                    // the six attempts are 2, 4, 8, 16 and 32 seconds, 62 seconds in all. After
                    // that, the last WebException is rethrown into the general catch. Only
                    // WebException and types derived from it are retried. Anything else, including
                    // Refit's ApiException for a non-success status, goes to the catch blocks on
                    // the first failure.
                    searchResponse =  await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                    {
                        // Each attempt, the first and every retry, makes a new call.
                        return await searchResponseTask();
                    });
                }

            }
            catch (ApiException e)
            {
                // The context string is the full type name followed by the short name, for example
                // "DallaVex.Booking.BookingService.BookingService". The request is logged with the
                // exception so the failing search can be reproduced.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, searchRequest);
                // An ApiException always gets the unknown-error message, without the transient
                // check made below. This catch must stay above the general one: ApiException
                // derives from Exception, and the compiler rejects a more specific catch that
                // follows a general one.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                // Also receives the final WebException once the retries are used up, and any other
                // exception raised while the delegate runs.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name , searchRequest);
                // TransientExceptionHelper decides which of the two messages the user sees. Either
                // way, the exception is swallowed and execution falls through to the return below.
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(searchRequest);
            JsonConvert.SerializeObject(searchResponse);

            // Holds the server's result when an attempt succeeded, otherwise the object created at
            // the start.
            return searchResponse;
        }


        /// <summary>
        /// Same flow as SearchAvailableFlightsAsync, but against the SearchContextAvailableFlights
        /// endpoint. Request and result types are the same, so its offline and failure results look
        /// identical to those of the plain search.
        /// </summary>
        public async Task<SearchFinalResponse> SearchContextAvailableFlightsAsync(Fusillade.Priority priority, SearchRequest searchRequest, string authorization)
        {
            SearchFinalResponse searchResponse = new SearchFinalResponse();
            
            try
            {
                // The closure captures searchRequest and authorization by reference. Every retry
                // therefore resends the same request object, and if the caller changes it during a
                // retry wait, later attempts send the changed state.
                Func<Task<SearchFinalResponse>> searchResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        searchResponseTask = () => apiBookingService.Background.SearchContextAvailableFlights(searchRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        searchResponseTask = () => apiBookingService.UserInitiated.SearchContextAvailableFlights(searchRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        searchResponseTask = () => apiBookingService.Speculative.SearchContextAvailableFlights(searchRequest, authorization);
                        break;
                    default:
                        searchResponseTask = () => apiBookingService.UserInitiated.SearchContextAvailableFlights(searchRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to six calls in total: one first attempt plus five retries, each retry
                    // made only after a WebException.
                    searchResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await searchResponseTask();
                        });
                }

            }
            catch (ApiException e)
            {
                // The request is logged with the exception, as in the plain search, so both kinds
                // of search failure can be compared in the log.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, searchRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, searchRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            
            JsonConvert.SerializeObject(searchRequest);
            JsonConvert.SerializeObject(searchResponse);

            return searchResponse;
        }

        /// <summary>
        /// Sends the user's flight choice and returns the SelectFlightResponse. On failure it logs
        /// the request and shows a message. When offline, it returns the empty response without
        /// contacting the server.
        /// </summary>
        public async Task<SelectFlightResponse> SelectFlightAsync(Fusillade.Priority priority, SelectFlightRequest selectFlightRequest, string authorization)
        {

            // Created before the try, so a failure in any attempt leaves this empty object as the
            // method's result.
            SelectFlightResponse selectFlightResponse = new SelectFlightResponse();

            try
            {
                Func<Task<SelectFlightResponse>> selectFlightResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        selectFlightResponseTask = () => apiBookingService.Background.SelectFlight(selectFlightRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        selectFlightResponseTask = () => apiBookingService.UserInitiated.SelectFlight(selectFlightRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        selectFlightResponseTask = () => apiBookingService.Speculative.SelectFlight(selectFlightRequest, authorization);
                        break;
                    default:
                        selectFlightResponseTask = () => apiBookingService.UserInitiated.SelectFlight(selectFlightRequest, authorization);
                        break;
                }

                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same policy as the searches. A WebException on one attempt causes the
                    // selection request to be sent again after the wait, so the server can receive
                    // it more than once.
                    selectFlightResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            // The async wrapper forwards the awaited result and lets any exception
                            // from the Refit task surface inside ExecuteAsync, where the policy
                            // can see it.
                            return await selectFlightResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, selectFlightRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                // Reached after retries are used up or on any other failure. The
                // selectFlightRequest goes into the log.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, selectFlightRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(selectFlightRequest);
            JsonConvert.SerializeObject(selectFlightResponse);

            return selectFlightResponse;
        }

        /// <summary>
        /// Posts passenger details and returns the server's PassengerResponse. When offline or when
        /// a call fails, it returns the empty one built first instead.
        /// </summary>
        public async Task<PassengerResponse> PostPassengerInformationAsync(Fusillade.Priority priority, PassengerRequest passengerRequest, string authorization)
        {
            // The catch blocks never reassign this, so after any failure the caller receives this
            // empty PassengerResponse.
            PassengerResponse passengerResponse = new PassengerResponse();
            try
            {
             Func<Task<PassengerResponse>> passengerResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        passengerResponseTask = () => apiBookingService.Background.PostPassengerInformation(passengerRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        passengerResponseTask = () => apiBookingService.UserInitiated.PostPassengerInformation(passengerRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        passengerResponseTask = () => apiBookingService.Speculative.PostPassengerInformation(passengerRequest, authorization);
                        break;
                    default:
                        passengerResponseTask = () => apiBookingService.UserInitiated.PostPassengerInformation(passengerRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same retry policy; each attempt makes the call chosen by the switch above.
                    passengerResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await passengerResponseTask();
                        });
                }

            }
            catch (ApiException e)
            {
                // The passengerRequest is passed to the log, so failure entries carry the
                // passenger details that were sent.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, passengerRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, passengerRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(passengerRequest);
            JsonConvert.SerializeObject(passengerResponse);

            return passengerResponse;
        }

        /// <summary>
        /// Fetches fare rules for a CookieSabreDataRequest. GetSegmentFareRulesAsync and
        /// GetSeatMapAsync take the same request type, so one request object can feed all three
        /// calls.
        /// </summary>
        public async Task<GetFareRuleResponse> GetFareRuleAsync(Fusillade.Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {

            GetFareRuleResponse getFareRuleResponse = new GetFareRuleResponse();

            try
            {
                // Chosen before the connectivity check, so the choice is made even when the device
                // is offline and the delegate is then never run.
                Func<Task<GetFareRuleResponse>> getFareRuleResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        getFareRuleResponseTask = () => apiBookingService.Background.GetFareRule(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        getFareRuleResponseTask = () => apiBookingService.UserInitiated.GetFareRule(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        getFareRuleResponseTask = () => apiBookingService.Speculative.GetFareRule(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        getFareRuleResponseTask = () => apiBookingService.UserInitiated.GetFareRule(cookieSabreDataRequest, authorization);
                        break;
                }

                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Polly builds this policy anew on every call. Retry counts start again at 1
                    // each time the method runs, whatever happened on earlier calls.
                    getFareRuleResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await getFareRuleResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                // Unlike GetSeatMapAsync, which takes the same request type, this method logs the
                // cookieSabreDataRequest alongside the exception.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(cookieSabreDataRequest);
            JsonConvert.SerializeObject(getFareRuleResponse);

            return getFareRuleResponse;
        }

        /// <summary>
        /// Fetches a fare comparison for getFareCompareRequest. Flow and error handling match the
        /// other methods that take a request, including logging the request on failure.
        /// </summary>
        public async Task<GetFareCompareResponse> GetFareCompareAsync(Fusillade.Priority priority, GetFareCompareRequest getFareCompareRequest, string authorization)
        {
            GetFareCompareResponse getFareCompareResponse = new GetFareCompareResponse();
            
            try
            {
                Func<Task<GetFareCompareResponse>> getFareCompareResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        getFareCompareResponseTask = () => apiBookingService.Background.GetFareCompare(getFareCompareRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        getFareCompareResponseTask = () => apiBookingService.UserInitiated.GetFareCompare(getFareCompareRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        getFareCompareResponseTask = () => apiBookingService.Speculative.GetFareCompare(getFareCompareRequest, authorization);
                        break;
                    default:
                        getFareCompareResponseTask = () => apiBookingService.UserInitiated.GetFareCompare(getFareCompareRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Every method in the class builds an identical policy. Changing the retry
                    // count or delays means editing each of the twelve copies.
                    getFareCompareResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await getFareCompareResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                // Refit's ApiException for a non-success status lands here on the first attempt,
                // because the policy above does not retry it.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, getFareCompareRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, getFareCompareRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(getFareCompareRequest);
            JsonConvert.SerializeObject(getFareCompareResponse);

            return getFareCompareResponse;
        }

        /// <summary>
        /// Fetches per-segment fare rules with the same CookieSabreDataRequest that
        /// GetFareRuleAsync uses, but returns a SegmentFareRuleResponse.
        /// </summary>
        public async Task<SegmentFareRuleResponse> GetSegmentFareRulesAsync(Fusillade.Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {
            SegmentFareRuleResponse segmentFareRuleResponse = new SegmentFareRuleResponse();

            try
            {
                Func<Task<SegmentFareRuleResponse>> segmentFareRuleResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        segmentFareRuleResponseTask = () => apiBookingService.Background.GetSegmentFareRules(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        segmentFareRuleResponseTask = () => apiBookingService.UserInitiated.GetSegmentFareRules(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        segmentFareRuleResponseTask = () => apiBookingService.Speculative.GetSegmentFareRules(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        segmentFareRuleResponseTask = () => apiBookingService.UserInitiated.GetSegmentFareRules(cookieSabreDataRequest, authorization);
                        break;
                }

                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each retry reissues the same segment rule request, after waits of 2, 4, 8,
                    // 16 and 32 seconds.
                    segmentFareRuleResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await segmentFareRuleResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, cookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(cookieSabreDataRequest);
            JsonConvert.SerializeObject(segmentFareRuleResponse);

            return segmentFareRuleResponse;
        }

        /// <summary>
        /// Takes no request body; only the priority and authorization reach the client. The
        /// variable named getFareCompareResponse holds a BrandCompareFareResponse, not the type
        /// GetFareCompareAsync returns.
        /// </summary>
        public async Task<BrandCompareFareResponse> GetBrandFareCompareAsync(Fusillade.Priority priority, string authorization)
        {
            BrandCompareFareResponse getFareCompareResponse = new BrandCompareFareResponse();

            try
            {
                Func<Task<BrandCompareFareResponse>> getFareCompareResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        getFareCompareResponseTask = () => apiBookingService.Background.GetBrandFareCompare(authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        getFareCompareResponseTask = () => apiBookingService.UserInitiated.GetBrandFareCompare(authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        getFareCompareResponseTask = () => apiBookingService.Speculative.GetBrandFareCompare(authorization);
                        break;
                    default:
                        getFareCompareResponseTask = () => apiBookingService.UserInitiated.GetBrandFareCompare(authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // With no request argument, each attempt differs only in which client the
                    // priority selected.
                    getFareCompareResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await getFareCompareResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                // No request object exists here, so the log call passes only the exception and the
                // context string.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(getFareCompareResponse);

            return getFareCompareResponse;
        }

        /// <summary>
        /// Fetches prohibited origins and payment options using only the authorization value. When
        /// offline or on failure, the caller gets an empty ProhibitedCardResponse.
        /// </summary>
        public async Task<ProhibitedCardResponse> GetProhibitedOriginsAndPaymentOptionsAsync(Fusillade.Priority priority, string authorization)
        {
          ProhibitedCardResponse prohibitedCardResponse = new ProhibitedCardResponse();

            try
            {
                Func<Task<ProhibitedCardResponse>> prohibitedCardResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        prohibitedCardResponseTask = () => apiBookingService.Background.GetProhibitedOriginsAndPaymentOptions(authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        prohibitedCardResponseTask = () => apiBookingService.UserInitiated.GetProhibitedOriginsAndPaymentOptions(authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        prohibitedCardResponseTask = () => apiBookingService.Speculative.GetProhibitedOriginsAndPaymentOptions(authorization);
                        break;
                    default:
                        prohibitedCardResponseTask = () => apiBookingService.UserInitiated.GetProhibitedOriginsAndPaymentOptions(authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same retry schedule. A non-WebException on the first attempt ends the call
                    // at once.
                    prohibitedCardResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await prohibitedCardResponseTask();
                        });
                }
            }
            catch (ApiException e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                // The log call takes only the exception and context string; IsTransient then
                // chooses the server-error or unknown-error message.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            JsonConvert.SerializeObject(prohibitedCardResponse);

            return prohibitedCardResponse;
        }

        /// <summary>
        /// Fetches the seat map for a CookieSabreDataRequest. Its error log omits the request
        /// object, so a failed seat map entry carries only the exception and the context string.
        /// </summary>
        public async Task<SeatMapResponse> GetSeatMapAsync(Fusillade.Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization)
        {

            SeatMapResponse seatMapResponse = new SeatMapResponse();

            try
            {
                Func<Task<SeatMapResponse>> seatMapResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        seatMapResponseTask = () => apiBookingService.Background.GetSeatMap(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        seatMapResponseTask = () => apiBookingService.UserInitiated.GetSeatMap(cookieSabreDataRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        seatMapResponseTask = () => apiBookingService.Speculative.GetSeatMap(cookieSabreDataRequest, authorization);
                        break;
                    default:
                        seatMapResponseTask = () => apiBookingService.UserInitiated.GetSeatMap(cookieSabreDataRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // A WebException here delays the seat map result by up to 62 seconds of waits
                    // before the empty response is returned.
                    seatMapResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await seatMapResponseTask();
                        });
                }

            }
            catch (ApiException e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            return seatMapResponse;
        }



        /// <summary>
        /// Sends a seat selection and returns a SeatSelectResponse. The delegate is named
        /// seatMapResponseTask but returns SeatSelectResponse. Failures are logged without the
        /// seatSelectRequest.
        /// </summary>
        public async Task<SeatSelectResponse> SelectSeatMapAsync(Fusillade.Priority priority, SeatSelectRequest seatSelectRequest, string authorization)
        {
            SeatSelectResponse seatSelectResponse = new SeatSelectResponse();

            try
            {
                Func<Task<SeatSelectResponse>> seatMapResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        seatMapResponseTask = () => apiBookingService.Background.SelectSeatMap(seatSelectRequest, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        seatMapResponseTask = () => apiBookingService.UserInitiated.SelectSeatMap(seatSelectRequest, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        seatMapResponseTask = () => apiBookingService.Speculative.SelectSeatMap(seatSelectRequest, authorization);
                        break;
                    default:
                        seatMapResponseTask = () => apiBookingService.UserInitiated.SelectSeatMap(seatSelectRequest, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // As with the flight selection, a WebException on one attempt sends the same
                    // seat selection again after the wait.
                    seatSelectResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await seatMapResponseTask();
                        });
                }

            }
            catch (ApiException e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(e))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            return seatSelectResponse;
        }

        /// <summary>
        /// Fetches an updated price breakdown, returned in the same SelectFlightResponse type that
        /// SelectFlightAsync returns. The parameter named CookieSabreData is a
        /// GetCurrentPriceRequest.
        /// </summary>
        public async Task<SelectFlightResponse> GetLatestPriceBreakDownAsync(Fusillade.Priority priority, GetCurrentPriceRequest CookieSabreData, string authorization)
        {
            SelectFlightResponse selectFlightResponse = new SelectFlightResponse();

            try
            {
                Func<Task<SelectFlightResponse>> selectFlightResponseTask;

                //Different request call based on the Task type
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        selectFlightResponseTask = () => apiBookingService.Background.GetLatestPriceBreakDown(CookieSabreData, authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        selectFlightResponseTask = () => apiBookingService.UserInitiated.GetLatestPriceBreakDown(CookieSabreData, authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        selectFlightResponseTask = () => apiBookingService.Speculative.GetLatestPriceBreakDown(CookieSabreData, authorization);
                        break;
                    default:
                        selectFlightResponseTask = () => apiBookingService.UserInitiated.GetLatestPriceBreakDown(CookieSabreData, authorization);
                        break;
                }


                //Check if is connected and excute the request
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same policy and delays as the other methods; only a WebException leads to
                    // another attempt.
                    selectFlightResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await selectFlightResponseTask();
                        });
                }

            }
            catch (ApiException e)
            {
                // Failures here are logged with the request, but neither catch calls
                // AppUserFreindlyMessage, so no message is shown to the user. Both catches behave
                // the same, and the empty response is returned.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, CookieSabreData);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, CookieSabreData);
            }

            // Either the server's latest breakdown or the empty SelectFlightResponse built at the
            // start; the caller gets no other sign of which one it received.
            return selectFlightResponse;
        }
    }
}
