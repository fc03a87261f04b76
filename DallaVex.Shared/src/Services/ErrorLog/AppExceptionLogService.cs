/*
 * Sends an exception log entry to the remote log API through the client that matches the requested
 * priority. When the device is connected, the call runs under a Polly policy that retries on
 * WebException. Exceptions from the call are caught and not rethrown, so the caller gets the
 * response variable back instead of an error. AppExceptionLogRes has no members, so what comes
 * back carries no result data.
 */
using Fusillade;
using DallaVex.Shared.Abstractions.ErrorLog;
using DallaVex.Shared.Models.AppExceptionLog;
using Plugin.Connectivity;
using Polly;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.Shared.Services.ErrorLog
{
    public class AppExceptionLogService : IAppExceptionLogService
    {
        private readonly IApiExceptionLogService iApiExceptionLogService;
        public AppExceptionLogService(IApiExceptionLogService _iApiExceptionLogService)
        {
            iApiExceptionLogService = _iApiExceptionLogService;
        }
        /// <summary>
        /// authorization is passed to the API call itself, in addition to the token that the
        /// client's handler supplies.
        /// </summary>
        public async Task<AppExceptionLogRes> AppExceptionLogAsync(Priority priority, AppExceptionLogReq appExceptionLogReq, string authorization)
        {
            AppExceptionLogRes response = new AppExceptionLogRes();

            try
            {
                // Wrapping the call in a Func defers it, so each Polly retry calls it again and
                // sends a fresh request instead of awaiting a task that has already failed.
                Func<Task<AppExceptionLogRes>> responseTask;

                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => iApiExceptionLogService.Background.AppExceptionLog(appExceptionLogReq, authorization);
                        break;

                    case Priority.UserInitiated:
                        responseTask = () => iApiExceptionLogService.UserInitiated.AppExceptionLog(appExceptionLogReq, authorization);
                        break;

                    case Priority.Speculative:
                        responseTask = () => iApiExceptionLogService.Speculative.AppExceptionLog(appExceptionLogReq, authorization);
                        break;

                    // Any Priority value not listed above falls back to the UserInitiated client.
                    default:
                        responseTask = () => iApiExceptionLogService.UserInitiated.AppExceptionLog(appExceptionLogReq, authorization);
                        break;
                }

                // When offline no request is sent, and the empty response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries up to 5 times after the first attempt when a WebException is thrown,
                    // waiting 2^attempt seconds: 2, 4, 8, 16 and 32. That is up to 62 seconds of
                    // waiting before the last WebException goes to the catch below.
                    response = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                    TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>

                        {
                            return await responseTask();
                        });
                }
            }
            catch (Refit.ApiException) { }
            catch (Exception) { }

            // Returns either the empty response created at the start or the response the API sent.
            return response;
        }
    }
}
