/*
 * Exposes the loyalty API calls to the app as awaitable methods that all follow one template. Each
 * builds a delegate for the Refit client that matches the requested Fusillade priority. It runs
 * that delegate under a Polly retry policy only if CrossConnectivity reports a connection, and
 * turns any exception into a log entry and, for most methods, a user-facing message. The only
 * shared state is the injected IApiSelroRiaService, which every method reads and none changes
 * after construction, so the methods need no calling order among themselves. What a caller gets
 * back on failure differs by method: eight return a fresh empty model or list, and three return
 * null.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Polly;
using Refit;
using Xamarin.Forms;
using DallaVex.Shared.Models;
using Newtonsoft.Json;
using Plugin.Connectivity;
using DallaVex.Shared.Models.User;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Wraps each loyalty API call in the same steps: pick a client by Fusillade priority, await it
    /// only when the device reports a connection, retry on WebException, and log and absorb any
    /// failure so callers always get a result instead of an exception.
    /// </summary>
    public class SelroRiaService : ISelroRiaService
    {
        /// <summary>
        /// Assigned once by the constructor and read by every method. The lambdas dereference it
        /// only when invoked, so a null here surfaces only when online, as a NullReferenceException
        /// inside the try. That exception is not a WebException, so it is not retried and ends in
        /// the general catch.
        /// </summary>
        private readonly IApiSelroRiaService _iApiSelroRiaService;
        /// <summary>
        /// The injected service exposes one Refit client per priority (Background, UserInitiated,
        /// Speculative). Every method below picks one of them.
        /// </summary>
        public SelroRiaService(IApiSelroRiaService iApiSelroRiaService) {
            _iApiSelroRiaService = iApiSelroRiaService;
        }
        /// <summary>
        /// Returns an empty SelroriaEnrollmentResponse, not null, when offline or when the call
        /// fails. Callers cannot tell a failure from an empty reply by null-checking.
        /// </summary>
        public async Task<SelroriaEnrollmentResponse> EnrollmentAsync(Priority priority, SelroriaEnrollmentRequest selroriaEnrollmentRequest, string authorization)
        {
            // Created before the try so that the offline path and both catch paths return this
            // same instance. If the awaited call itself yields null, that null replaces this
            // instance and reaches the caller.
            var selroriaEnrollmentResponse = new SelroriaEnrollmentResponse();
          
            // The connectivity query, the policy run and the request all sit inside this try, so
            // an exception raised by any of them ends in one of the two catches below rather than
            // in the caller.
            try
            {
                // If this held a Task that had already started, each retry would await the same
                // failed task again. A factory lets every attempt send a fresh request.
                Func<Task<SelroriaEnrollmentResponse>> selroriaEnrollmentResponseTask;

                // The call is picked here and issued on each attempt below, after the
                // connectivity check.
                switch (priority)
                {
                    // The cases differ only in which client property is read; the request object
                    // and the authorization string reach every client unchanged.
                    case Priority.Background:
                        selroriaEnrollmentResponseTask = () => _iApiSelroRiaService.Background.SelroriaRegister(selroriaEnrollmentRequest, authorization); break;
                    case Priority.UserInitiated:
                        selroriaEnrollmentResponseTask = () => _iApiSelroRiaService.UserInitiated.SelroriaRegister(selroriaEnrollmentRequest, authorization); break;
                    case Priority.Speculative:
                        selroriaEnrollmentResponseTask = () => _iApiSelroRiaService.Speculative.SelroriaRegister(selroriaEnrollmentRequest, authorization); break;
                    // Any priority value not listed falls back to UserInitiated, so an unknown
                    // priority is never rejected.
                    default:
                        selroriaEnrollmentResponseTask = () => _iApiSelroRiaService.UserInitiated.SelroriaRegister(selroriaEnrollmentRequest, authorization); break;
                }

                // When offline, the await is skipped and the default response built above is
                // returned, with no message shown to the user.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Waits 2^attempt seconds before each of up to 5 retries: 2, 4, 8, 16, then 32
                    // seconds, for up to 62 seconds of waiting. Only WebException is handled here;
                    // anything else goes straight to the catch blocks.
                    selroriaEnrollmentResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaEnrollmentResponseTask());
                }
            }
            catch (ApiException ae)
            {
                // The request object is passed to the log together with the exception.
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, selroriaEnrollmentRequest);
                // Refit raises ApiException for a non-success HTTP response, and it is not a
                // WebException, so such responses are never retried and land here on the first
                // attempt. This catch must stay above the general one, since C# rejects a catch
                // that an earlier catch already covers.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // A WebException still failing after the fifth retry is rethrown by Polly and
                // arrives here, as does any exception other than ApiException.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, selroriaEnrollmentRequest);
                // Transient failures get the server-error message and everything else gets the
                // unknown-error message. An ApiException always gets the unknown-error message
                // from the block above.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // Every path ends here: online success, the skipped offline branch, or either catch.
            return selroriaEnrollmentResponse;
        }
        /// <summary>
        /// Unlike most methods here, failures are only logged and no message is shown to the user.
        /// Returns an empty ActivityRes, not null, when offline or on failure.
        /// </summary>
        public async Task<ActivityRes> GetActivitiesAsync(ActivityReq activityRequest, Priority priority, string authorization)
        {
            // Offline and failing calls both return this instance, so its content in those cases
            // is whatever a new ActivityRes holds.
            var activityResponse = new ActivityRes();
            try
            {
                Func<Task<ActivityRes>> activityResponseTask;

                // Same mapping as in EnrollmentAsync: the three named priorities each pick their
                // own client, and any other value uses UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        activityResponseTask = () => _iApiSelroRiaService.Background.GetActivities(activityRequest, authorization); break;
                    case Priority.UserInitiated:
                        activityResponseTask = () => _iApiSelroRiaService.UserInitiated.GetActivities(activityRequest, authorization); break;
                    case Priority.Speculative:
                        activityResponseTask = () => _iApiSelroRiaService.Speculative.GetActivities(activityRequest, authorization); break;
                    default:
                        activityResponseTask = () => _iApiSelroRiaService.UserInitiated.GetActivities(activityRequest, authorization); break;
                }

                // The connection is checked once, before the first attempt. It is not checked
                // again between retries, so a connection lost midway is met only by the retry
                // policy.
                if (CrossConnectivity.Current.IsConnected)
                {
                    activityResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await activityResponseTask());
                }
            }
            catch (ApiException ae)
            {
                // The log label is the same in every method. For an instance of this class,
                // FullName plus "." plus Name gives
                // "DallaVex.Shared.SelroRiaService.SelroRiaService". The request object logged
                // beside it is what shows which call failed.
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, activityRequest);
            }
            catch (Exception ex)
            {
                // Because nothing is shown to the user, a screen that needs to report a failed
                // activity load must infer the failure from the returned object.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, activityRequest);
            }
            return activityResponse;
        }
        /// <summary>
        /// Returns an empty MyExpiryStatusRes when offline or on failure. Errors show a user
        /// message the same way as enrolment.
        /// </summary>
        public async Task<MyExpiryStatusRes> GetMyExpiryStatusAsync(MyStatusReq myStatusReq, Priority priority, string authorization)
        {
            // Offline and failing fetches both return this default, so a caller cannot use a null
            // check to spot a status that was not fetched.
            var myExpiryStatusRes = new MyExpiryStatusRes();
            try
            {
                Func<Task<MyExpiryStatusRes>> myExpiryStatusResTask;

                switch (priority)
                {
                    case Priority.Background:
                        myExpiryStatusResTask = () => _iApiSelroRiaService.Background.GetMyExpiryStatus(myStatusReq, authorization); break;
                    case Priority.UserInitiated:
                        myExpiryStatusResTask = () => _iApiSelroRiaService.UserInitiated.GetMyExpiryStatus(myStatusReq, authorization); break;
                    case Priority.Speculative:
                        myExpiryStatusResTask = () => _iApiSelroRiaService.Speculative.GetMyExpiryStatus(myStatusReq, authorization); break;
                    default:
                        myExpiryStatusResTask = () => _iApiSelroRiaService.UserInitiated.GetMyExpiryStatus(myStatusReq, authorization); break;
                }

                // When offline, neither the retry policy nor any message runs, so the user is not
                // told that the status was not fetched.
                if (CrossConnectivity.Current.IsConnected)
                {
                    myExpiryStatusRes = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await myExpiryStatusResTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, myStatusReq);
                // An HTTP error response skips the transient check below and always shows the
                // unknown-error message.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myStatusReq);
                // IsTransient only chooses between the two messages. Whether a retry happened was
                // already settled by the WebException-only policy.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return myExpiryStatusRes;
        }
        /// <summary>
        /// Resets the password using a membership-based request and returns a UserLoginRes. The
        /// result is a new, empty instance when offline or on failure.
        /// </summary>
        public async Task<UserLoginRes> ResetPasswordwithMembershipAsync(Priority priority, SelroriaResetPasswordRequestwithMembership resetPasswordRequest, string authorization)
        {
            // This reset replies with a UserLoginRes, whereas ResetPasswordwithPasswordAsync
            // replies with OperationResultStatus, so the default here is an empty UserLoginRes.
            var ShebammilesResetPawsswordWithMembership = new UserLoginRes();

            try
            {
                Func<Task<UserLoginRes>> selroriaPasswordResetResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.Background.ResetPasswordwithMembership(resetPasswordRequest, authorization); break;
                    case Priority.UserInitiated:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.UserInitiated.ResetPasswordwithMembership(resetPasswordRequest, authorization); break;
                    case Priority.Speculative:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.Speculative.ResetPasswordwithMembership(resetPasswordRequest, authorization); break;
                    default:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.UserInitiated.ResetPasswordwithMembership(resetPasswordRequest, authorization); break;
                }

                // Each retry re-sends the whole reset request. If every attempt fails with
                // WebException, the server can receive it up to six times: the first attempt plus
                // five retries.
                if (CrossConnectivity.Current.IsConnected)
                {
                    ShebammilesResetPawsswordWithMembership = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaPasswordResetResponseTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, resetPasswordRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Reached by a reset that still failed after the retries or by any non-Refit
                // exception. The request object, including whatever it carries, is handed to the
                // log.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, resetPasswordRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // The caller gets null only if the server call itself yields null; every failure path
            // returns the empty UserLoginRes.
            return ShebammilesResetPawsswordWithMembership;
        }
        /// <summary>
        /// Resets the password using a password-based request. The result is an empty
        /// OperationResultStatus, not null, on failure or when offline.
        /// </summary>
        public async Task<OperationResultStatus> ResetPasswordwithPasswordAsync(Priority priority, SelroriaResetPasswordRequestWithPassword resetPasswordRequest, string authorization)
        {
            // Defaults to an empty OperationResultStatus. SebamilesChangePasswordAsync returns the
            // same type but starts from null, so callers of the two methods need different checks.
            var selroriaPasswordResetResponsewithPassword = new OperationResultStatus();

            try
            {
                Func<Task<OperationResultStatus>> selroriaPasswordResetResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.Background.ResetPasswordwithPassword(resetPasswordRequest, authorization); break;
                    case Priority.UserInitiated:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.UserInitiated.ResetPasswordwithPassword(resetPasswordRequest, authorization); break;
                    case Priority.Speculative:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.Speculative.ResetPasswordwithPassword(resetPasswordRequest, authorization); break;
                    default:
                        selroriaPasswordResetResponseTask = () => _iApiSelroRiaService.UserInitiated.ResetPasswordwithPassword(resetPasswordRequest, authorization); break;
                }

                // The caller's await lasts through every retry wait, so on a failing network a
                // password reset does not return until the policy gives up and the catch has run.
                if (CrossConnectivity.Current.IsConnected)
                {
                    selroriaPasswordResetResponsewithPassword = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaPasswordResetResponseTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, resetPasswordRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // The user sees the server-error or unknown-error message, and the caller still
                // receives the empty OperationResultStatus built above.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, resetPasswordRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return selroriaPasswordResetResponsewithPassword;
        }
        /// <summary>
        /// Returns an empty list, never null, when offline or when the claim fails. Callers should
        /// check Count rather than null.
        /// </summary>
        public async Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnEtFlight(Priority priority, RetroactiveMilageClaimBOReq retroactiveMilageClaimBOReq, string authorization) {
            // With an empty list as the default, a loop over the result needs no null guard unless
            // the server call itself yields null.
            var selroriaRetroClaimResponse = new List<RetroactiveMileageClaimBOResponse>();

            try
            {
                Func<Task<List<RetroactiveMileageClaimBOResponse>>> selroriaRetroClaimResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.Background.RetroClaimOnEtFlight(retroactiveMilageClaimBOReq, authorization); break;
                    case Priority.UserInitiated:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.UserInitiated.RetroClaimOnEtFlight(retroactiveMilageClaimBOReq, authorization); break;
                    case Priority.Speculative:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.Speculative.RetroClaimOnEtFlight(retroactiveMilageClaimBOReq, authorization); break;
                    default:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.UserInitiated.RetroClaimOnEtFlight(retroactiveMilageClaimBOReq, authorization); break;
                }

                // One claim request is sent per attempt. With WebException on every try, the same
                // claim is posted up to six times.
                if (CrossConnectivity.Current.IsConnected)
                {
                    selroriaRetroClaimResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaRetroClaimResponseTask());
                }
            }
            catch (ApiException ae)
            {
                // An HTTP error response for the claim is logged with the claim request, shows the
                // unknown-error message, and leaves the list empty.
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, retroactiveMilageClaimBOReq);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, retroactiveMilageClaimBOReq);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // The returned list comes either from the server or from the default built above;
            // nothing is added to it locally.
            return selroriaRetroClaimResponse;
        }
        /// <summary>
        /// Same contract as RetroClaimOnEtFlight, but for partner flights: an empty list is
        /// returned on failure or when offline.
        /// </summary>
        public async Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnPartnerFlight(Priority priority, PartnerRetroactiveMileageClaimBOReq partnerRetroactiveMileageClaimBOReq, string authorization)
        {
            // Same result type as RetroClaimOnEtFlight; only the request type and the client
            // method called differ.
            var selroriaRetroClaimResponse = new List<RetroactiveMileageClaimBOResponse>();

            try
            {
                Func<Task<List<RetroactiveMileageClaimBOResponse>>> selroriaRetroClaimResponseTask;

                // Priorities map to clients exactly as in the other methods, with any unlisted
                // value falling back to UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.Background.RetroClaimOnPartnerFlight(partnerRetroactiveMileageClaimBOReq, authorization); break;
                    case Priority.UserInitiated:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.UserInitiated.RetroClaimOnPartnerFlight(partnerRetroactiveMileageClaimBOReq, authorization); break;
                    case Priority.Speculative:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.Speculative.RetroClaimOnPartnerFlight(partnerRetroactiveMileageClaimBOReq, authorization); break;
                    default:
                        selroriaRetroClaimResponseTask = () => _iApiSelroRiaService.UserInitiated.RetroClaimOnPartnerFlight(partnerRetroactiveMileageClaimBOReq, authorization); break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    selroriaRetroClaimResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaRetroClaimResponseTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, partnerRetroactiveMileageClaimBOReq);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // The same transient check decides the message here. The log again receives the
                // partner request object that was sent.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, partnerRetroactiveMileageClaimBOReq);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var docSelroRia = JsonConvert.SerializeObject(partnerRetroactiveMileageClaimBOReq);
            var respSelroRia = JsonConvert.SerializeObject(selroriaRetroClaimResponse);

            // Holds the server's list, or the empty list built above when offline or after a
            // caught failure.
            return selroriaRetroClaimResponse;
        }
        /// <summary>
        /// Returns an empty ViewMembershipCardResponse on failure or when offline.
        /// </summary>
        public async Task<ViewMembershipCardResponse> ViewMembershipCardAsync(Priority priority, ViewMembershipCardRequest viewMembershipCardRequest, string authorization)
        {
            // The local shares its name with its type. Each later use refers to the variable, so
            // this default instance reaches the caller unless the awaited call completes.
            var ViewMembershipCardResponse = new ViewMembershipCardResponse();

            try
            {
                Func<Task<ViewMembershipCardResponse>> ViewMembershipCardResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        ViewMembershipCardResponseTask = () => _iApiSelroRiaService.Background.OnViewDigitalMembershipCardAsync(viewMembershipCardRequest, authorization); break;
                    case Priority.UserInitiated:
                        ViewMembershipCardResponseTask = () => _iApiSelroRiaService.UserInitiated.OnViewDigitalMembershipCardAsync(viewMembershipCardRequest, authorization); break;
                    case Priority.Speculative:
                        ViewMembershipCardResponseTask = () => _iApiSelroRiaService.Speculative.OnViewDigitalMembershipCardAsync(viewMembershipCardRequest, authorization); break;
                    default:
                        ViewMembershipCardResponseTask = () => _iApiSelroRiaService.UserInitiated.OnViewDigitalMembershipCardAsync(viewMembershipCardRequest, authorization); break;
                }

                // Offline, the card request is never sent and no message appears, so the screen
                // receives the empty ViewMembershipCardResponse.
                if (CrossConnectivity.Current.IsConnected)
                {
                    ViewMembershipCardResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await ViewMembershipCardResponseTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, viewMembershipCardRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, viewMembershipCardRequest);
                // A non-Refit exception, including the final WebException after the retries, is
                // shown as a server error if IsTransient accepts it, and as an unknown error
                // otherwise.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return ViewMembershipCardResponse;
        }

        /// <summary>
        /// Unlike the reset methods, this one returns null when offline or on failure. Callers must
        /// null-check the result.
        /// </summary>
        public async Task<OperationResultStatus> SebamilesChangePasswordAsync(Priority priority, SelroriaChangePassword changePasswordRequest, string authorization)
        {
            // Starts as null, so null is what reaches the caller unless the awaited call
            // completes.
            OperationResultStatus ShebammilesChangePawssword = null;

            try
            {
                Func<Task<OperationResultStatus>> selroriaChangePasswordResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        selroriaChangePasswordResponseTask = () => _iApiSelroRiaService.Background.ChangePasswordAsync(changePasswordRequest, authorization); break;
                    case Priority.UserInitiated:
                        selroriaChangePasswordResponseTask = () => _iApiSelroRiaService.UserInitiated.ChangePasswordAsync(changePasswordRequest, authorization); break;
                    case Priority.Speculative:
                        selroriaChangePasswordResponseTask = () => _iApiSelroRiaService.Speculative.ChangePasswordAsync(changePasswordRequest, authorization); break;
                    default:
                        selroriaChangePasswordResponseTask = () => _iApiSelroRiaService.UserInitiated.ChangePasswordAsync(changePasswordRequest, authorization); break;
                }

                // Offline, this method returns null without showing any message. A null result can
                // therefore mean offline, a caught error, or a null reply from the server.
                if (CrossConnectivity.Current.IsConnected)
                {
                    ShebammilesChangePawssword = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await selroriaChangePasswordResponseTask());
                }
            }
            catch (ApiException ae)
            {
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, changePasswordRequest);
                // Both catches leave the result null. The message is the only sign to the user
                // that the password change did not go through.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, changePasswordRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // Callers must handle null before reading any status from the result.
            return ShebammilesChangePawssword;
        }

        /// <summary>
        /// Returns null when offline or on failure, and shows no user message. Only the log records
        /// the error.
        /// </summary>
        public async Task<MemberFetchResponse> MemberFetchAsync(MemberFetchRequest memberFetchreq, Priority priority, string authorization)
        {
			// Stays null unless the awaited call completes, so callers must treat null as "no
			// member data".
			MemberFetchResponse memberFetchResponse = null;
            try
            {
                // The local Func and the client method share the MemberFetchAsync name with this
                // method, but the lambda calls the method on a client object, not this wrapper.
                Func<Task<MemberFetchResponse>> memberfetchResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        memberfetchResponseTask = () => _iApiSelroRiaService.Background.MemberFetchAsync(memberFetchreq, authorization); break;
                    case Priority.UserInitiated:
                        memberfetchResponseTask = () => _iApiSelroRiaService.UserInitiated.MemberFetchAsync(memberFetchreq, authorization); break;
                    case Priority.Speculative:
                        memberfetchResponseTask = () => _iApiSelroRiaService.Speculative.MemberFetchAsync(memberFetchreq, authorization); break;
                    default:
                        memberfetchResponseTask = () => _iApiSelroRiaService.UserInitiated.MemberFetchAsync(memberFetchreq, authorization); break;
                }

                // Offline, the fetch is skipped silently and null is returned, exactly as after a
                // caught failure.
                if (CrossConnectivity.Current.IsConnected)
                {
                    memberFetchResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await memberfetchResponseTask());
                }
            }
            catch (ApiException ae)
            {
                // HTTP error responses and all other exceptions are handled alike here: they are
                // logged with the request and nothing else happens.
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, memberFetchreq);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, memberFetchreq);
            }
            // Null covers offline, an HTTP error, exhausted retries and a null server reply alike.
            // The log is the only place these are told apart.
            return memberFetchResponse;
        }

        /// <summary>
        /// Saves contact preferences. Returns null when offline or on failure, and, like
        /// MemberFetchAsync, shows no user message.
        /// </summary>
        public async Task<ConsentAcceptanceRes> CommunicationPreferenceAsync(ConsentAcceptanceReq communicationPreferenceReq, Priority priority, string authorization)
        {
            // Stays null unless the awaited call completes, so callers must null-check before
            // reading the result.
            ConsentAcceptanceRes consentAcceptancResponse = null;

            try
            {
                Func<Task<ConsentAcceptanceRes>> consentAcceptancResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        // The preferences request and authorization go unchanged to the chosen
                        // client; only the client instance varies with priority.
                        consentAcceptancResponseTask = () => _iApiSelroRiaService.Background.CommunicationPreferenceAsync(communicationPreferenceReq, authorization); break;
                    case Priority.UserInitiated:
                        consentAcceptancResponseTask = () => _iApiSelroRiaService.UserInitiated.CommunicationPreferenceAsync(communicationPreferenceReq, authorization); break;
                    case Priority.Speculative:
                        consentAcceptancResponseTask = () => _iApiSelroRiaService.Speculative.CommunicationPreferenceAsync(communicationPreferenceReq, authorization); break;
                    default:
                        consentAcceptancResponseTask = () => _iApiSelroRiaService.UserInitiated.CommunicationPreferenceAsync(communicationPreferenceReq, authorization); break;
                }

                // When offline, the preferences are not sent, nothing is queued for later, and the
                // caller receives null.
                if (CrossConnectivity.Current.IsConnected)
                {
                    consentAcceptancResponse = await Policy
                   .Handle<WebException>()
                   .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                   .ExecuteAsync(async () => await consentAcceptancResponseTask());
                }
            }
            catch (ApiException ae)
            {
                // A rejected preferences update is logged with the request, and the user sees no
                // message.
                Utility.ErrorLog(ae, GetType().FullName + "." + GetType().Name, communicationPreferenceReq);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, communicationPreferenceReq);
            }
            // Callers must treat null as the update not being confirmed, whatever the cause.
            return consentAcceptancResponse;
        }
    }
}
