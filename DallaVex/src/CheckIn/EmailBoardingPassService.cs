/*
 * Sends boarding-pass email requests through one of three priority clients from the injected
 * IApiEmailBoardingPass: one method checks an email address and the other sends the email. Both
 * run the call only when the device reports a connection, and retry it on WebException with waits
 * of 2, 4, 8, 16 and 32 seconds. Both return a default-constructed response when offline or when
 * an exception is caught. They differ in failure handling: only SendEmail shows a user message,
 * while CheckEmailAddress just passes the exception to Utility.ErrorLog.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class EmailBoardingPassService : IEmailBoardingPassSevice
    {
        private readonly IApiEmailBoardingPass _iApiEmailBoardingPass;
        public EmailBoardingPassService(IApiEmailBoardingPass apiEmailBoardingPass)
        {
            _iApiEmailBoardingPass = apiEmailBoardingPass;
        }
        /// <summary>
        /// Failures here are silent to the user: both catch blocks only log, and the empty
        /// CheckEmailAddressResponse is returned.
        /// </summary>
        public async Task<CheckEmailAddressResponse> CheckEmailAddress(Priority priority, EmailBoardingPassRequest emailBoadingPassRequest, string authorization)
        {
            var checkEmailAddressResponse = new CheckEmailAddressResponse();
            try
            {
                // Kept as a delegate, so each retry attempt calls the chosen client again.
                Func<Task<CheckEmailAddressResponse>> checkEmailAddressResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        checkEmailAddressResponseTask = () => _iApiEmailBoardingPass.Background.CheckEmailAddress(emailBoadingPassRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        checkEmailAddressResponseTask = () => _iApiEmailBoardingPass.UserInitiated.CheckEmailAddress(emailBoadingPassRequest, authorization);
                        break;
                    case Priority.Speculative:
                        checkEmailAddressResponseTask = () => _iApiEmailBoardingPass.Speculative.CheckEmailAddress(emailBoadingPassRequest, authorization);
                        break;
                    // Priorities not listed above use the UserInitiated client.
                    default:
                        checkEmailAddressResponseTask = () => _iApiEmailBoardingPass.UserInitiated.CheckEmailAddress(emailBoadingPassRequest, authorization);
                        break;
                }
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    // Only WebException triggers a retry: at most 6 attempts with 62 s of waiting
                    // in total before the exception reaches the catch below.
                    checkEmailAddressResponse = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(System.Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await checkEmailAddressResponseTask());
                }
            }
            catch (ApiException apiException)
            {
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, emailBoadingPassRequest);
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, emailBoadingPassRequest);
            }
            return checkEmailAddressResponse;
        }

        /// <summary>
        /// Takes the same request type as CheckEmailAddress, so one EmailBoardingPassRequest can be
        /// checked first and then sent.
        /// </summary>
        public async Task<EmailBoardingPassResponse> SendEmail(Priority priority, EmailBoardingPassRequest emailBoadingPassRequest, string authorization)
        {
            var emailBoardingPassResponse = new EmailBoardingPassResponse();
            try
            {
                Func<Task<EmailBoardingPassResponse>> emailBoardingPassResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        emailBoardingPassResponseTask = () => _iApiEmailBoardingPass.Background.SendEmail(emailBoadingPassRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        emailBoardingPassResponseTask = () => _iApiEmailBoardingPass.UserInitiated.SendEmail(emailBoadingPassRequest, authorization);
                        break;
                    case Priority.Speculative:
                        emailBoardingPassResponseTask = () => _iApiEmailBoardingPass.Speculative.SendEmail(emailBoadingPassRequest, authorization);
                        break;
                    default:
                        emailBoardingPassResponseTask = () => _iApiEmailBoardingPass.UserInitiated.SendEmail(emailBoadingPassRequest, authorization);
                        break;
                }
                // Offline, no request is sent and the empty EmailBoardingPassResponse is returned
                // without a message.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {

                    emailBoardingPassResponse = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                          TimeSpan.FromSeconds(System.Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await emailBoardingPassResponseTask());
                }
            }
            catch (ApiException apiException)
            {
                // ApiException is caught first and always maps to the unknown-error message.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, emailBoadingPassRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, emailBoadingPassRequest);
                // Transient exceptions, as judged by TransientExceptionHelper, get the
                // server-error message; all others get the unknown-error message.
                if (TransientExceptionHelper.IsTransient(exc))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // The server's response, or the default object when offline or after a caught
            // exception.
            return emailBoardingPassResponse;
        }
    }
}
