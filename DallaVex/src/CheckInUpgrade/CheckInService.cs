/*
 * Wraps the check-in API calls (check-in, Timatic verification, PNR lookup, document update,
 * boarding pass, trip detail and PNR filter) behind one pattern. The caller's Priority picks a
 * client lane of the injected IApiCheckInService, the call runs only when CrossConnectivity
 * reports a connection, and Polly retries it on WebException with growing delays. Failures are
 * logged with the request and turned into an empty response object rather than thrown, so callers
 * must tell success from failure by the response's contents. GetMyTripDetail also shows a
 * user-facing error message.
 */
using DallaVex.Shared;
using DallaVex.Shared.Helpers;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public class CheckInService : ICheckInService
    {
        #region Property
        private RemoveTimeZoneString removeTimeZoneString;
        private readonly IApiCheckInService apiCheckInService;
        #endregion

        #region constructor
        /// <summary>
        /// The API service is supplied by the caller and held for the life of this object. Each
        /// method reads a lane from it only inside the retried delegate.
        /// </summary>
        public CheckInService(IApiCheckInService _apiCheckInService)
        {
            removeTimeZoneString = new RemoveTimeZoneString();
            this.apiCheckInService = _apiCheckInService;
        }
        #endregion

        #region Method

        /// <summary>
        /// CheckIn Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="checkinRequest"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<CheckInResponse> Checkin(Priority priority, CheckinRequest checkinRequest, string authorization)
        {
            
            // The switch only picks the client; the request is sent on each attempt below,
            // only when the device is connected.
            Func<System.Threading.Tasks.Task<CheckInResponse>> CheckInResTask;
            // Starts as an empty response, so the offline path, which skips the call, still
            // returns a non-null object.
            CheckInResponse checkInResponse = new CheckInResponse();
            try
            {
                // Background, UserInitiated and Speculative map to the matching client. Any other
                // Priority value falls to the default branch and uses UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        // The Background lane property is read only when the delegate runs. Any
                        // error from obtaining it is raised inside ExecuteAsync and lands in the
                        // catch below.
                        CheckInResTask = () => apiCheckInService.Background.Checkin(checkinRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        CheckInResTask = () => apiCheckInService.UserInitiated.Checkin(checkinRequest, authorization);
                        break;

                    case Priority.Speculative:
                        CheckInResTask = () => apiCheckInService.Speculative.Checkin(checkinRequest, authorization);
                        break;

                    default:
                        CheckInResTask = () => apiCheckInService.UserInitiated.Checkin(checkinRequest, authorization);
                        break;
                }

                // When offline, the remote call is not made and the empty response from the
                // start of the method is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Polly retries only WebException: up to 5 retries after the first try,
                    // waiting 2^attempt seconds, that is 2, 4, 8, 16 and 32 s. That allows up to 6
                    // calls and 62 s of waiting before the last WebException is rethrown to the
                    // catch. Any other exception type, including Refit's ApiException for error
                    // status codes, is not retried and goes straight to the catch.
                    checkInResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await CheckInResTask()
                        );
                }
            }
            catch (Exception ex)
            {
                // The location string is the runtime type name twice, for example
                // "DallaVex.CheckInUpgrade.CheckInService.CheckInService", not the method name.
                // The request object is passed along with the exception.
                Utility.ErrorLog<CheckinRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, checkinRequest);
                // The failure is swallowed: the caller gets a fresh empty CheckInResponse, the
                // same shape as the offline result, so an error and a missing connection look
                // alike.
                return new CheckInResponse();
            }
            // Holds the API result when connected, otherwise the empty object created at the
            // start.
            return checkInResponse;
        }

        /// <summary>
        /// Timatic Verifiypa Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="timaticAddRequest"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<TimaticVerifyResponse> TimaticVerify(Priority priority, TimaticVerifyRequest timaticAddRequest, string authorization)
        {
            // Sent on each attempt below, only when connected, as in Checkin.
            Func<System.Threading.Tasks.Task<TimaticVerifyResponse>> TimaticVerifyResponseTask;
            // Empty default, returned unchanged when the device is offline.
            TimaticVerifyResponse timaticVerifyResponse = new TimaticVerifyResponse();

            try
            {
                // Same lane choice as Checkin; priorities other than the three named ones use
                // UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        TimaticVerifyResponseTask = () => apiCheckInService.Background.TimaticVerify(timaticAddRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        TimaticVerifyResponseTask = () => apiCheckInService.UserInitiated.TimaticVerify(timaticAddRequest, authorization);
                        break;

                    case Priority.Speculative:
                        TimaticVerifyResponseTask = () => apiCheckInService.Speculative.TimaticVerify(timaticAddRequest, authorization);
                        break;

                    default:
                        TimaticVerifyResponseTask = () => apiCheckInService.UserInitiated.TimaticVerify(timaticAddRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same schedule as Checkin: only WebException is retried, after 2, 4, 8, 16
                    // and 32 seconds, then the error goes to the catch.
                    timaticVerifyResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                           await TimaticVerifyResponseTask()
                        );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<TimaticVerifyRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, timaticAddRequest);
                // Any failure, retried or not, yields a new empty TimaticVerifyResponse instead of
                // an exception.
                return new TimaticVerifyResponse();
            }
            return timaticVerifyResponse;
        }

        /// <summary>
        /// Pnr Lookup Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="pNRLookupRQ"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<PNRlookupResponse> GetCheckInInformationAsync(Priority priority, PNRLookupRQ pNRLookupRQ, string authorization = "Bearer OAUTH-TOKEN")
        {
            // The lookup request is sent on each attempt below, only when connected.
            Func<System.Threading.Tasks.Task<PNRlookupResponse>> pNRLookupRSTask;
            // When the caller omits authorization, the literal default from the signature is sent
            // as it stands.
            PNRlookupResponse pnrLookupResponse = new PNRlookupResponse();
            try
            {
                // The lane is chosen by priority; unmatched values use UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        pNRLookupRSTask = () => apiCheckInService.Background.GetCheckInInformation(pNRLookupRQ, authorization);
                        break;
                    case Priority.UserInitiated:
                        pNRLookupRSTask = () => apiCheckInService.UserInitiated.GetCheckInInformation(pNRLookupRQ, authorization);
                        break;
                    case Priority.Speculative:
                        pNRLookupRSTask = () => apiCheckInService.Speculative.GetCheckInInformation(pNRLookupRQ, authorization);
                        break;
                    default:
                        pNRLookupRSTask = () => apiCheckInService.UserInitiated.GetCheckInInformation(pNRLookupRQ, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to six attempts on WebException, with 62 s of total back-off, before the
                    // last one is rethrown into the catch.
                    pnrLookupResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await pNRLookupRSTask()
                        );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<PNRLookupRQ>(ex, this.GetType().FullName + "." + this.GetType().Name, pNRLookupRQ);
                // On error a new empty PNRlookupResponse is returned, indistinguishable from the
                // offline result.
                return new PNRlookupResponse();

            }

            return pnrLookupResponse;
        } 

        /// <summary>
        /// Docs Update Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="documentUpdateRQ"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<CheckInResponse> DocumentUpdate(Priority priority, DocumentUpdateRQ documentUpdateRQ, string authorization)
        {
            // The document update request is sent on each attempt below, only when connected.
            Func<System.Threading.Tasks.Task<CheckInResponse>> documentUpdateRSTask;
            // The update returns the same CheckInResponse type as Checkin and starts empty for the
            // offline path.
            CheckInResponse documentUpdateResponse = new CheckInResponse();
            try
            {
                // Unmatched priorities go to the UserInitiated lane.
                switch (priority)
                {
                    case Priority.Background:
                        documentUpdateRSTask = () => apiCheckInService.Background.DocumentsUpdate(documentUpdateRQ, authorization);
                        break;

                    case Priority.UserInitiated:
                        documentUpdateRSTask = () => apiCheckInService.UserInitiated.DocumentsUpdate(documentUpdateRQ, authorization);
                        break;

                    case Priority.Speculative:
                        documentUpdateRSTask = () => apiCheckInService.Speculative.DocumentsUpdate(documentUpdateRQ, authorization);
                        break;

                    default:
                        documentUpdateRSTask = () => apiCheckInService.UserInitiated.DocumentsUpdate(documentUpdateRQ, authorization);
                        break;

                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // WebException alone triggers the 2, 4, 8, 16, 32 second retries; other errors
                    // reach the catch on the first failure.
                    documentUpdateResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await documentUpdateRSTask()
                        );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<DocumentUpdateRQ>(ex, this.GetType().FullName + "." + this.GetType().Name, documentUpdateRQ);
                // Errors end the method here with a new empty CheckInResponse.
                return new CheckInResponse();
            }

            var dataInput1 = JsonConvert.SerializeObject(documentUpdateRQ);
            var dataOutput1 = JsonConvert.SerializeObject(documentUpdateResponse);

            return documentUpdateResponse;
        }

        /// <summary>
        /// Get Boarding passa Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="boardingPassRequest"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<BoardingPassResponse> GetBoardingPass(Priority priority, BoardingPassRequest boardingPassRequest, string authorization = "Bearer OAUTH-TOKEN")
        {
            // Sent on each attempt below, only when connected.
            Func<System.Threading.Tasks.Task<BoardingPassResponse>> boardingPassResTask;
            // Empty default, returned as is when there is no connection.
            BoardingPassResponse boardingPassResponse = new BoardingPassResponse();
            try
            {
                // Unmatched priorities use the UserInitiated client.
                switch (priority)
                {
                    case Priority.Background:
                        boardingPassResTask = () => apiCheckInService.Background.GetBoardingPass(boardingPassRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        boardingPassResTask = () => apiCheckInService.UserInitiated.GetBoardingPass(boardingPassRequest, authorization);
                        break;

                    case Priority.Speculative:
                        boardingPassResTask = () => apiCheckInService.Speculative.GetBoardingPass(boardingPassRequest, authorization);
                        break;

                    default:
                        boardingPassResTask = () => apiCheckInService.UserInitiated.GetBoardingPass(boardingPassRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retried only on WebException, for up to six calls in all.
                    boardingPassResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await boardingPassResTask()
                        );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<BoardingPassRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, boardingPassRequest);
                // Logged with the request, then replaced by an empty BoardingPassResponse.
                return new BoardingPassResponse();
            }

            return boardingPassResponse;
        }

        /// <summary>
        /// Get Trip Detail Made
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="myTripsWebProfileRequest"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<MyTripsWebProfileResponse> GetMyTripDetail(Priority priority, MyTripsWebProfileRequest myTripsWebProfileRequest, string authorization = "Bearer OAUTH-TOKEN")
        {
            // Sent on each attempt below, only when connected.
            Func<System.Threading.Tasks.Task<MyTripsWebProfileResponse>> myTripsWebProfileResponseTask;
            // Stays empty on both the offline and the failure paths, because neither catch below
            // returns its own object.
            MyTripsWebProfileResponse myTripsWebProfileResponse = new MyTripsWebProfileResponse();
            try
            {
                // Unmatched priorities use the UserInitiated lane.
                switch (priority)
                {
                    case Priority.Background:
                        myTripsWebProfileResponseTask = () => apiCheckInService.Background.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        myTripsWebProfileResponseTask = () => apiCheckInService.UserInitiated.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;

                    case Priority.Speculative:
                        myTripsWebProfileResponseTask = () => apiCheckInService.Speculative.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;

                    default:
                        myTripsWebProfileResponseTask = () => apiCheckInService.UserInitiated.GetMyTripDetail(myTripsWebProfileRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Same WebException-only retry as the other methods; a WebException that
                    // survives all retries is handled by the general catch.
                    myTripsWebProfileResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await myTripsWebProfileResponseTask()
                        );
                }
            }
            catch (Refit.ApiException ex)
            {              
                    // Refit's ApiException, raised for a non-success HTTP status, is caught first.
                    // It is logged and always reported to the user as an unknown error, never as a
                    // network error.
                    Utility.ErrorLog<MyTripsWebProfileRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, myTripsWebProfileRequest);
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<MyTripsWebProfileRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, myTripsWebProfileRequest);
                // TransientExceptionHelper.IsTransient picks the message: a transient exception
                // shows the network message, and every other exception shows the unknown-error
                // message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }               
            }
            var input = JsonConvert.SerializeObject(myTripsWebProfileRequest);
            var output = JsonConvert.SerializeObject(myTripsWebProfileResponse);
            // Unlike the other methods, control falls through from both catches to here. After a
            // failure the caller gets the empty object created at the start.
            return myTripsWebProfileResponse;
        }

        /// <summary>
        /// Check In Pnr Filter Method
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="pnrFilterRequest"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<CheckInPnrFilterResponse> CheckInPnrFilterAsync(Priority priority, CheckInPnrFilterRequest pnrFilterRequest, string authorization)
        {
            // Sent on each attempt below, only when connected.
            Func<System.Threading.Tasks.Task<CheckInPnrFilterResponse>> filterResponseTask;
            // Empty default for the offline path.
            CheckInPnrFilterResponse filterResponse = new CheckInPnrFilterResponse();
            try
            {
                // Unmatched priorities use UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        filterResponseTask = () => apiCheckInService.Background.GetCheckInPnrFilter(pnrFilterRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        filterResponseTask = () => apiCheckInService.UserInitiated.GetCheckInPnrFilter(pnrFilterRequest, authorization);
                        break;

                    case Priority.Speculative:
                        filterResponseTask = () => apiCheckInService.Speculative.GetCheckInPnrFilter(pnrFilterRequest, authorization);
                        break;

                    default:
                        filterResponseTask = () => apiCheckInService.UserInitiated.GetCheckInPnrFilter(pnrFilterRequest, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to 5 retries on WebException, with delays of 2, 4, 8, 16 and 32 seconds.
                    filterResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await filterResponseTask()
                        );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<CheckInPnrFilterRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, pnrFilterRequest);
                // Failure returns a new empty CheckInPnrFilterResponse after logging the request.
                return new CheckInPnrFilterResponse();
            }
            return filterResponse;
        }

        #endregion
    }
}
