/*
 * Sends the loyalty web login through the client of the requested priority and retries network
 * failures. Every failure is turned into a user message plus a log entry. It returns null on
 * failure or when the device is offline.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;

namespace DallaVex.Shared
{
    /// <summary>
    /// Loyalty web login through the client of the requested Fusillade priority.
    /// </summary>
    public class LogInService : ILogInService
    {
        private readonly ILogInApiService _logInApiService;

        public LogInService(ILogInApiService logInApiService)
        {
            _logInApiService = logInApiService;
        }

        public async Task<SelroriaLoginResponse> WebLogInAsync(Priority priority, SelroriaLoginRequest selroriaLoginRequest, string authorization)
        {
            SelroriaLoginResponse selroriaLoginResponse = null;
            try
            {
                // The call is held as a delegate so that each retry makes a fresh call.
                // Speculative and Background get their own clients, and any other priority goes to
                // UserInitiated.
                Func<Task<SelroriaLoginResponse>> selroriaLoginResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        selroriaLoginResponseTask = () => _logInApiService.Background.WebLogin(selroriaLoginRequest, authorization); break;
                    case Priority.Speculative:
                        selroriaLoginResponseTask = () => _logInApiService.Speculative.WebLogin(selroriaLoginRequest, authorization); break;
                    default:
                        selroriaLoginResponseTask = () => _logInApiService.UserInitiated.WebLogin(selroriaLoginRequest, authorization); break;
                }

                // When offline, nothing is sent, and null comes back with no message shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, up to five more times, after waits of 2, 4, 8,
                    // 16 and 32 seconds, which is 62 seconds of waiting in all; other exceptions
                    // go straight to the catches.
                    selroriaLoginResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await selroriaLoginResponseTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                    AppUserFreindlyMessage.ServerErrorMessage();
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }
            return selroriaLoginResponse;
        }
    }
}
