/*
 * Sends a login request through the client that matches the requested priority. When the device is
 * connected, the call runs under the same retry-on-WebException policy as AppExceptionLogService.
 * Failures are logged through Utility.ErrorLog and turned into a user-facing message through
 * AppUserFreindlyMessage. The UserLoginRes created at the start comes back whenever the call is
 * skipped or fails.
 */
using DallaVex.Shared.Abstractions.SelroRia;
using Fusillade;
using DallaVex.Shared.Models.User;
using Plugin.Connectivity;
using Polly;
using System;
using System.Net;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared.Services.SelroRia
{
    public class SelroRiaLoginService : ISelroRiaLoginService
    {
        private readonly IApiSelroRiaService apiSelroRiaService;

        public SelroRiaLoginService(IApiSelroRiaService _iApiSelroRiaService)
        {
            apiSelroRiaService = _iApiSelroRiaService;
        }

        /// <summary>
        /// Sends the login request whenever the device is connected; nothing in this method checks
        /// whether a session already exists.
        /// </summary>
        public async Task<UserLoginRes> LoginIfNotYetAsync(UserLogInBOReq loginRequest, Priority priority)
        {
            UserLoginRes userLoginRes = new UserLoginRes();
            try
            {
                // Deferred, so each retry sends a new Login request.
                Func<Task<UserLoginRes>> userLoginResTask;

                switch (priority)
                {
                    case Priority.Background:
                        userLoginResTask = () => apiSelroRiaService.Background.Login(loginRequest);
                        break;

                    case Priority.UserInitiated:
                        userLoginResTask = () => apiSelroRiaService.UserInitiated.Login(loginRequest);
                        break;

                    case Priority.Speculative:
                        userLoginResTask = () => apiSelroRiaService.Speculative.Login(loginRequest);
                        break;

                    // Priorities not listed above use the UserInitiated client.
                    default:
                        userLoginResTask = () => apiSelroRiaService.UserInitiated.Login(loginRequest);
                        break;
                }

                // The call is made only when connected; offline, no request is sent and the
                // empty response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Makes up to 5 retries on WebException, waiting 2, 4, 8, 16 and 32 seconds. A
                    // sixth failure goes to the general Exception catch below.
                    userLoginRes = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                    TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>

                        {
                            return await userLoginResTask();
                        });
                }
            }
            catch (ApiException ex)
            {
                // The log context joins the full and short type names, for example
                // "DallaVex.Shared.Services.SelroRia.SelroRiaLoginService.SelroRiaLoginService",
                // so the class name appears twice.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                // Errors that TransientExceptionHelper classes as transient get the server-error
                // message, and all others get the unknown-error message. This includes a
                // WebException left over after the retries, if it counts as transient.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            // Offline or failed calls return the default-constructed object rather than throwing,
            // so callers must check its contents.
            return userLoginRes;
        }
    }
}
