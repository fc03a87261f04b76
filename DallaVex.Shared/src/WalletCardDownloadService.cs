/*
 * Turns a priority choice into one call on the injected API service and hides every outcome behind
 * a returned object that is never null. Each of the three public methods follows the same path. It
 * creates an empty response, picks the client for the priority, checks connectivity, then runs the
 * call under a Polly retry policy. Failures are logged and shown through AppUserFreindlyMessage
 * rather than passed to the caller. No state is shared between calls apart from the injected
 * service, so the methods can be called in any order.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared.Models.User.WalletCardDownload;
using Fusillade;
using Polly;
using Refit;
using Plugin.Connectivity;

namespace DallaVex.Shared
{
    /// <summary>
    /// Fetches boarding-pass and membership-card pass files and boarding-pass images. Each method
    /// returns a non-null response, empty when offline or on failure. Errors are logged and shown
    /// to the user instead of being thrown.
    /// </summary>
    public class WalletCardDownloadService : IWalletCardDownloadService
    {
        /// <summary>
        /// Each method reads only one of this service's Background, UserInitiated or Speculative
        /// properties, and only inside the deferred call. With the lazily built clients of
        /// ApiWalletCardDownloadService, a client is therefore first created by the first connected
        /// request at that priority.
        /// </summary>
        private readonly IApiWalletCardDownloadService apiBoardingPassWalletCardDownloadService;

        /// <summary>
        /// The argument is stored without a null check. A null service fails only when a connected
        /// call runs, and the general catch block then logs it and shows a message.
        /// </summary>
        public WalletCardDownloadService(IApiWalletCardDownloadService apiBoardingPassWalletDownloadService)
        {
            apiBoardingPassWalletCardDownloadService = apiBoardingPassWalletDownloadService;
        }

        /// <summary>
        /// authorization is forwarded unchanged to the API call along with the request body.
        /// </summary>
        public async Task<BoardingPassCardDownloadRespones> AddBoardingPassToMobileWalletPassFileAsync(Priority priority,
            BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, string authorization)
        {
            // Created before the try so the catch blocks and the final return always have an
            // instance. It stays this empty object unless the policy's execution completes and
            // assigns the result.
            BoardingPassCardDownloadRespones boardingPassCardDownloadRespones = new BoardingPassCardDownloadRespones();
            try
            {
                // A delegate rather than a started task. Nothing is sent while offline, and Polly
                // invokes the delegate again on every retry, so each attempt makes a fresh request
                // on the same client.
                Func<Task<BoardingPassCardDownloadRespones>> BoardingPassWalletCardDownloadTask;

                // Unrecognised priorities use the UserInitiated client.
                switch (priority)
                {
                    case Priority.Background:
                        BoardingPassWalletCardDownloadTask = () => apiBoardingPassWalletCardDownloadService.Background.AddBoardingPassToMobileWalletPassFileAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        BoardingPassWalletCardDownloadTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddBoardingPassToMobileWalletPassFileAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    case Priority.Speculative:
                        BoardingPassWalletCardDownloadTask = () => apiBoardingPassWalletCardDownloadService.Speculative.AddBoardingPassToMobileWalletPassFileAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    default:
                        BoardingPassWalletCardDownloadTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddBoardingPassToMobileWalletPassFileAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                }

                // Offline, the empty response is returned with no log entry and no message shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers the policy. Waits grow as 2^attempt seconds: 2,
                    // 4, 8, 16, 32. The five retries add up to 62 seconds before the exception
                    // reaches the catch blocks.
                    boardingPassCardDownloadRespones = await Policy
                     .Handle<System.Net.WebException>()
                     .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await BoardingPassWalletCardDownloadTask());
                }
            }
            catch (ApiException aex)
            {
                // ApiException is caught before the general handler, so API errors always get the
                // unknown-error message, never the server-error one.
                Utility.ErrorLog(aex, this.GetType().FullName + "." + this.GetType().Name, boardingPassCardDownloadRespones);
                // Refit's ApiException is not a WebException, so the policy does not retry it. An
                // error such as a non-success status reaches here on the first attempt, with no
                // waiting.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Reached by a WebException only after all six attempts (one plus five retries)
                // have failed. Any other exception type arrives after a single attempt, because
                // the policy does not handle it.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, boardingPassCardDownloadRespones);
                // Only non-API exceptions are classified. Transient ones show the server-error
                // message; everything else shows the unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // The return value alone does not tell the caller whether it was offline or a call
            // failed, since both give the empty instance. Only a failure also shows a message.
            return boardingPassCardDownloadRespones;
        }


        /// <summary>
        /// Same flow as the boarding-pass download, including the five-retry policy and the message
        /// rules, but it calls the membership-card endpoint.
        /// </summary>
        public async Task<MembershipCardResponse> AddMembershipCardToMobileWalletPassFileAsync(Priority priority,
          MembershipRequest membershipRequest, string authorization)
        {
            MembershipCardResponse membershipCardResponse = new MembershipCardResponse();
            try
             {
                Func<Task<MembershipCardResponse>> membershipCardResponseTask;

                // As in the boarding-pass method, the default branch sends any unrecognised
                // priority to the UserInitiated client.
                switch (priority)
                {
                    case Priority.Background:
                        membershipCardResponseTask = () => apiBoardingPassWalletCardDownloadService.Background.AddToMembershipCardMobileWalletPassFileAsync(membershipRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        membershipCardResponseTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddToMembershipCardMobileWalletPassFileAsync(membershipRequest, authorization);
                        break;
                    case Priority.Speculative:
                        membershipCardResponseTask = () => apiBoardingPassWalletCardDownloadService.Speculative.AddToMembershipCardMobileWalletPassFileAsync(membershipRequest, authorization);
                        break;
                    default:
                        membershipCardResponseTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddToMembershipCardMobileWalletPassFileAsync(membershipRequest, authorization);
                        break;
                }

                // Connectivity is checked once, before the first attempt. Retries go ahead without
                // checking it again.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Worked case: the first two attempts throw WebException and the third
                    // succeeds. The policy waits 2 seconds and then 4 seconds, assigns the result
                    // after 6 seconds of waiting in total, and no message is shown.
                    membershipCardResponse = await Policy
                     .Handle<System.Net.WebException>()
                     .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await membershipCardResponseTask());
                }
            }
            catch (ApiException aex)
            {
                // The object logged here is the empty instance created above, because the
                // assignment from the policy never happened.
                Utility.ErrorLog(aex, this.GetType().FullName + "." + this.GetType().Name, membershipCardResponse);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, membershipCardResponse);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();

                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return membershipCardResponse;
        }

        /// <summary>
        /// Same flow again, against the boarding-pass image endpoint. The empty-on-failure and
        /// message rules match the other two methods.
        /// </summary>
        public async Task<BoardingPassImageResopnse> AddBoardingPassToMobileGalleryAsync(Priority priority,
         BoardingPassCardDownloadRequest boardingPassCardDownloadRequest, string authorization)
        {
            // Despite the variable's name, this holds the image response type. This same instance
            // is returned on every path through the method.
            BoardingPassImageResopnse boardingPassCardDownloadRespones = new BoardingPassImageResopnse();
            try
            {
                Func<Task<BoardingPassImageResopnse>> BoardingPassWalletImageTask;

                switch (priority)
                {
                    case Priority.Background:
                        BoardingPassWalletImageTask = () => apiBoardingPassWalletCardDownloadService.Background.AddBoardingPassToMobileImageAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        BoardingPassWalletImageTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddBoardingPassToMobileImageAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    case Priority.Speculative:
                        BoardingPassWalletImageTask = () => apiBoardingPassWalletCardDownloadService.Speculative.AddBoardingPassToMobileImageAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                    default:
                        BoardingPassWalletImageTask = () => apiBoardingPassWalletCardDownloadService.UserInitiated.AddBoardingPassToMobileImageAsync(boardingPassCardDownloadRequest, authorization);
                        break;
                }

                // Offline, no request is made and no client is created. The empty image response
                // is returned without logging or a message.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to six attempts in total. The delegate is called again after waits of 2,
                    // 4, 8, 16 and 32 seconds, but only for WebException.
                    boardingPassCardDownloadRespones = await Policy
                     .Handle<System.Net.WebException>()
                     .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await BoardingPassWalletImageTask());
                }
            }
            catch (ApiException aex)
            {
                Utility.ErrorLog(aex, this.GetType().FullName + "." + this.GetType().Name, boardingPassCardDownloadRespones);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, boardingPassCardDownloadRespones);
                // Only non-API exceptions reach this classification. A transient one gets the
                // server-error message; every other exception gets the unknown-error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            // The caller gets either the server's image response or the empty instance, and never
            // an exception from the API call.
            return boardingPassCardDownloadRespones;
        }
    }
}
