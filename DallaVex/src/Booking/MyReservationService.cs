/*
 * Routes the app's reservation requests to an injected holder of per-priority API clients: trip
 * lookup, PNR, seat and ancillary initialization, passenger updates, seat map, seat reservation,
 * purchase and payment options. Each method builds its own Polly policy on each call and keeps no
 * state beyond the injected holder, so concurrent calls share no results or retry counts. Control
 * runs from the priority switch to the connectivity check to the policy, and from any thrown
 * exception to the logger and a user message. A WebException still thrown after the last retry
 * ends in the general catch. PurchaseAsync is the only method that hands the policy a started task
 * instead of a factory.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using DallaVex.CheckIn;
using Refit;

namespace DallaVex.Booking
{
    /// <summary>
    /// Wraps each reservation API call in the same pattern: pick a client by priority, await it
    /// under a retry policy when the device is online, and on failure log the request, show a user
    /// message and return a default response. Callers always get a non-null object, never an
    /// exception, so they must tell failure from success by inspecting the response contents.
    /// </summary>
    public class MyReservationService :  IMyReservationService
    {
        /// <summary>
        /// Holds one client per priority, exposed as Background, UserInitiated and Speculative;
        /// every method here selects one of the three.
        /// </summary>
        private readonly IApiMyReservationService apiMyReservationService;

        /// <summary>
        /// Receives the client holder by injection and does not check it for null. A null holder is
        /// only noticed when a method dereferences it inside its try block, where the general catch
        /// logs it and shows a message.
        /// </summary>
        public MyReservationService(IApiMyReservationService myReservation)
        {
            apiMyReservationService = myReservation;
        }

        /// <summary>
        /// Returns a freshly constructed, empty response when offline or when any exception is
        /// caught, so an empty result can mean "no trip", "no network" or "server error".
        /// </summary>
        public async Task<MyTripsWebProfileResponse> GetMyTripDetail(Priority priority,MyTripsWebProfileRequest myTripsWebProfileRequest, string authorization)
        {
            // Holds a factory, not a started task, so the policy can call it afresh on each
            // attempt. Every branch of the switch, default included, assigns it, which
            // definite-assignment rules require before the lambda below captures it.
            Func<Task<MyTripsWebProfileResponse>> response;
            // The policy's await is the only place this is reassigned, so an exception thrown at
            // any point before that assignment leaves this instance untouched.
            MyTripsWebProfileResponse myTripsWebProfileResponse = new MyTripsWebProfileResponse();

            // Covers the switch as well as the awaited call, so a failure while choosing a client
            // is also logged and reported instead of reaching the caller.
            try
            {
                // Any priority value other than the three named ones falls back to UserInitiated,
                // so an unexpected enum value still sends the request rather than throwing.
                switch (priority)
                {
                    // Background, UserInitiated and Speculative are the three properties of the
                    // holder, and the case taken decides which of them carries the request.
                    case Priority.Background:
                        // Only the call is chosen here; it is started inside the retry policy below,
                        // once per attempt, and never when the device is offline.
                        response = () => apiMyReservationService.Background.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;
                }
                // When offline no message is shown and the empty default response is returned
                // silently.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries up to 5 times on WebException, waiting 2^attempt seconds: 2, 4, 8,
                    // 16, 32, about 62 seconds in all. Each attempt sends the request again.
                    myTripsWebProfileResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        // Calling the factory here sends a new request on each attempt. A
                        // WebException leads to the next wait, while any other exception leaves
                        // the policy at once and goes to a catch below.
                        return await response();
                    });
                }


            }
            catch (Refit.ApiException errApi)
            {
                // The logging tag is the full type name followed by the short name, so it reads
                // like "DallaVex.Booking.MyReservationService.MyReservationService" rather than
                // naming the method that failed.
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, myTripsWebProfileRequest);
                // A Refit.ApiException means the server answered with an error status, so it is
                // reported as an unknown error and never as a network problem.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                // Also receives the WebException that the policy rethrows once all five retries
                // have failed, along with every exception that is not a Refit.ApiException. The
                // same tag is used as in the first catch.
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, myTripsWebProfileRequest);
                // Only exceptions judged transient get the network message; everything else,
                // including deserialization failures, gets the generic one.
                if (TransientExceptionHelper.IsTransient(err))
                {
                    // Connectivity is not checked again here; the choice of message rests only on
                    // how the helper classifies err.
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    // Non-transient failures get the same message as a Refit.ApiException, so the
                    // user sees the same text for a server rejection and a local fault.
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // The serialized string is discarded, so this line has no effect on the returned
            // value.
            JsonConvert.SerializeObject(myTripsWebProfileResponse);
            // Reached on every path, because neither catch rethrows.
            return myTripsWebProfileResponse;

        }

        /// <summary>
        /// Same pattern as GetMyTripDetail; failures and offline state yield an empty
        /// InitializeSeatsMTOResponse.
        /// </summary>
        public async Task<InitializeSeatsMTOResponse> InitializePassengerPNR(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization)
        {
            // Uses the same factory approach as GetMyTripDetail, so each of up to six attempts
            // (the first plus five retries) posts the PNR request again.
            Func<Task<InitializeSeatsMTOResponse>> response;
            InitializeSeatsMTOResponse initializeSeatsMTOResponse = new InitializeSeatsMTOResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.InitializePassengerPNR(initializeSeatsMTORequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Besides the 2 + 4 + 8 + 16 + 32 = 62 seconds of waits, the caller's await
                    // also lasts through the time taken by up to six requests before a persistent
                    // WebException reaches the catch.
                    initializeSeatsMTOResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }


            }
            catch (Refit.ApiException errApi)
            {
                // This handler comes before the general one because C# rejects a catch for a
                // derived exception type placed after a catch for its base type.
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // This call sits outside the try, so an exception raised while serializing would reach
            // the caller, unlike every failure handled above.
            JsonConvert.SerializeObject(initializeSeatsMTOResponse);
            return initializeSeatsMTOResponse;
        }

        /// <summary>
        /// Shares the request and response types with InitializePassengerPNR and
        /// PostAncillaryInitialization; only the endpoint called differs.
        /// </summary>
        public async Task<InitializeSeatsMTOResponse> PostSeatInitialization(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization)
        {
            // Mirrors InitializePassengerPNR step for step, and only the endpoint called on the
            // chosen client differs. A change to the retry or error handling has to be repeated in
            // each copy to keep the methods consistent.
            Func<Task<InitializeSeatsMTOResponse>> response;
            InitializeSeatsMTOResponse initializeSeatsMTOResponse = new InitializeSeatsMTOResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.PostSeatInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.PostSeatInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.PostSeatInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.PostSeatInitialization(initializeSeatsMTORequest, authorization);
                        break;
                }
                // IsConnected is read once, before the first attempt. If the link drops during the
                // retries, the remaining attempts still run until the policy gives up or a
                // non-WebException ends them.
                if (CrossConnectivity.Current.IsConnected)
                {
                    initializeSeatsMTOResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }


            }
            catch (Refit.ApiException errApi)
            {
                // Logged with the seat request as context, so each failure entry carries the data
                // that was posted.
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(initializeSeatsMTOResponse);
            return initializeSeatsMTOResponse;
        }

        /// <summary>
        /// Same request and response types as the seat initialization call, sent to the ancillary
        /// endpoint.
        /// </summary>
        public async Task<InitializeSeatsMTOResponse> PostAncillaryInitialization(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization)
        {
            Func<Task<InitializeSeatsMTOResponse>> response;
            // An empty InitializeSeatsMTOResponse from this method looks the same as one from
            // InitializePassengerPNR or PostSeatInitialization, since all three return this type
            // on failure.
            InitializeSeatsMTOResponse initializeSeatsMTOResponse = new InitializeSeatsMTOResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        // Each case sends the same request and authorization; the cases differ
                        // only in which client receives them.
                        response = () => apiMyReservationService.Background.PostAncillaryInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.PostAncillaryInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.PostAncillaryInitialization(initializeSeatsMTORequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.PostAncillaryInitialization(initializeSeatsMTORequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // For example, if the first two attempts throw WebException and the third
                    // succeeds, the policy waits 2 seconds, then 4, and returns the third
                    // response.
                    initializeSeatsMTOResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }


            }
            catch (Refit.ApiException errApi)
            {
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                // The request logged here is the ancillary initialization request, so log entries
                // from this method and the two seat-related ones can be told apart only by the
                // exception and the data.
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, initializeSeatsMTORequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            JsonConvert.SerializeObject(initializeSeatsMTOResponse);
            return initializeSeatsMTOResponse;
        }

        /// <summary>
        /// Callers cannot distinguish a rejected update from an offline device by exception, since
        /// both return a default response.
        /// </summary>
        public async Task<PassengerDetailUpdateResponse> PassnegerDetailUpdateMTO(Priority priority, PassengerDetailUpdateRequest passengersRequest, string authorization)
        {
            // Each retry posts the full passenger update again, through a new call to the factory.
            Func<Task<PassengerDetailUpdateResponse>> response;
            PassengerDetailUpdateResponse myTripUpdatePassengersResponse = new PassengerDetailUpdateResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.PassnegerDetailUpdateMTO(passengersRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.PassnegerDetailUpdateMTO(passengersRequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.PassnegerDetailUpdateMTO(passengersRequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.PassnegerDetailUpdateMTO(passengersRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The policy rethrows a WebException only after the fifth retry. Any other
                    // failure, such as a Refit.ApiException for a rejected update, stops the
                    // retries at once.
                    myTripUpdatePassengersResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }
            }
            catch (Refit.ApiException errApi)
            {
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, passengersRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, passengersRequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Unlike the first four methods, no serialization runs before returning.
            return myTripUpdatePassengersResponse;
        }

        /// <summary>
        /// The parameter name matches its type name; inside this method it refers to the parameter.
        /// </summary>
        public async Task<SeatMapResponse> GetSeatInfoAsync(Priority priority, CookieSabreDataRequest CookieSabreDataRequest, string authorization)
        {
            Func<Task<SeatMapResponse>> response;
            SeatMapResponse seatMapFinalResponse = new SeatMapResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.GetSeatInfo(CookieSabreDataRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.GetSeatInfo(CookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.GetSeatInfo(CookieSabreDataRequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.GetSeatInfo(CookieSabreDataRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The seat map is fetched under the same policy as the writes. A run of
                    // WebExceptions can therefore hold this read for the full 62 seconds of
                    // back-off before the empty map is returned.
                    seatMapFinalResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }
            }
            catch (Refit.ApiException errApi)
            {
                // The cookie request is the context logged for seat map failures.
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, CookieSabreDataRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, CookieSabreDataRequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return seatMapFinalResponse;
        }

        /// <summary>
        /// Reserves the seat. When offline nothing is sent and the caller receives an empty
        /// response.
        /// </summary>
        public async Task<SelectSeatMTOResponse> ReserveSeatAsync(Priority priority, SeatSelectRequest selectSeatMTORequest, string authorization)
        {
            // Seat reservation is retried in the same way as the reads: each WebException sends
            // the same SeatSelectRequest again through a new factory call.
            Func<Task<SelectSeatMTOResponse>> response;
            SelectSeatMTOResponse seatSelectResponse = new SelectSeatMTOResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.ReserveSeat(selectSeatMTORequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.ReserveSeat(selectSeatMTORequest,authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.ReserveSeat(selectSeatMTORequest,authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.ReserveSeat(selectSeatMTORequest,authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    seatSelectResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }
            }
            catch (Refit.ApiException errApi)
            {
                // Logged with the seat selection request, which the two-argument ErrorLog call in
                // PurchaseAsync does not pass.
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, selectSeatMTORequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, selectSeatMTORequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return seatSelectResponse;
        }

        /// <summary>
        /// Unlike the other methods, errors here are logged without the request object, so purchase
        /// request contents are not passed to the logger.
        /// </summary>
        public async Task<PurchaseResponse> PurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization)
        {
            // Holds a task, not a factory, so the Purchase call is made once, when the switch
            // assigns it, and the policy can only await that one task.
            Task<PurchaseResponse> response;
            PurchaseResponse purchaseResponse = new PurchaseResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        // Purchase is invoked here, inside the switch and before the connectivity
                        // check, so the task exists whether or not the device reports a
                        // connection.
                        response = apiMyReservationService.Background.Purchase(purchaseRequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        response = apiMyReservationService.UserInitiated.Purchase(purchaseRequest,authorization);
                        break;
                    case Priority.Speculative:
                        response = apiMyReservationService.Speculative.Purchase(purchaseRequest,authorization);
                        break;
                    default:
                        response = apiMyReservationService.UserInitiated.Purchase(purchaseRequest,authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Awaiting the same task again means a purchase request is sent at most once
                    // by this method, whatever the retry count.
                    purchaseResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        // If the task faulted with a WebException, awaiting it again rethrows that
                        // same exception. Each retry therefore fails in the same way after its
                        // wait, and after 62 seconds in all the last one reaches the general
                        // catch.
                        return await response;
                    });
                }
            }
            catch (Refit.ApiException errApi)
            {
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return purchaseResponse;
        }

        /// <summary>
        /// Returns an empty PaymentOptionResponse on any failure or when offline.
        /// </summary>
        public async Task<PaymentOptionResponse> GetPaymentOptionAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization)
        {
            // Uses the same factory pattern as the other non-purchase calls, so each retry
            // requests the payment options again.
            Func<Task<PaymentOptionResponse>> response;
            var paymentOptionResponse = new PaymentOptionResponse();

            try
            {

                switch (priority)
                {
                    case Priority.Background:
                        response = () => apiMyReservationService.Background.GetPaymentOption(paymentOptionRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        response = () => apiMyReservationService.UserInitiated.GetPaymentOption(paymentOptionRequest, authorization);
                        break;
                    case Priority.Speculative:
                        response = () => apiMyReservationService.Speculative.GetPaymentOption(paymentOptionRequest, authorization);
                        break;
                    default:
                        response = () => apiMyReservationService.UserInitiated.GetPaymentOption(paymentOptionRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // If all six attempts throw WebException, the policy rethrows the last one
                    // after 62 seconds of waiting, and the general catch below decides the
                    // message.
                    paymentOptionResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () =>
                    {
                        return await response();
                    });
                }
            }
            catch (Refit.ApiException errApi)
            {
                Utility.ErrorLog (errApi, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception err)
            {
                // Logged with the payment option request as context, as in every method except
                // PurchaseAsync.
                Utility.ErrorLog (err, GetType().FullName + "." + GetType().Name, paymentOptionRequest);
                if (TransientExceptionHelper.IsTransient(err))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Nothing after the try block changes the response, so the caller receives either the
            // server's result or the empty instance created above.
            return paymentOptionResponse;
        }

    }


}
