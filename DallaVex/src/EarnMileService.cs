/*
 * Fetches the miles a request earns (GetEarnMileAsync) or an award costs (GetSpendMileAsync) from
 * a remote API, through one of the three IEarnMileApi clients held by the injected
 * ApiEarnMileService. Both methods follow the same path. They pick the client by the Priority
 * given and call only while the device reports a connection. A WebException is retried with
 * growing waits. Any failure left over is logged and shown to the user as a message, so callers
 * get null both when offline and when the call failed.
 */
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// Asks the miles calculator how many miles a route and class earns, or how many an award
    /// costs, through the client of the asked priority.
    /// </summary>
    public class EarnMileService : IEarnMileService
    {
        private readonly ApiEarnMileService apiEarnMileService;

        public EarnMileService(ApiEarnMileService _apiEarnMileService)
        {
            apiEarnMileService = _apiEarnMileService;
        }

        public async Task<EarnMileFinalResponse> GetEarnMileAsync(Priority priority, EarnMileRequest earnMileRequest, string authorization)
        {
            EarnMileFinalResponse earnMileResponse = null;
            try
            {
                // Only Background and Speculative get their own clients; every other Priority
                // value falls back to the UserInitiated client.
                IEarnMileApi api = priority == Priority.Background ? apiEarnMileService.Background : priority == Priority.Speculative ? apiEarnMileService.Speculative : apiEarnMileService.UserInitiated;
                // When offline nothing is sent and no message is shown; the method just returns
                // the initial null.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, five times after the first try, waiting
                    // 2^attempt seconds: 2, 4, 8, 16 and 32, about 62 seconds in all before the
                    // last failure escapes. Refit's ApiException is not a WebException, so an
                    // error status is never retried.
                    earnMileResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await api.GetEarnMileAsync(earnMileRequest, authorization));
                }
            }
            catch (ApiException apiException)
            {
                // Caught before the general Exception handler, so an error status from the server
                // shows the unknown-error message rather than the server-error one.
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                // Reached by anything else, including a WebException that is still failing after
                // the fifth retry.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.ServerErrorMessage();
            }
            return earnMileResponse;
        }

        public async Task<SpendMilesFinalResponse> GetSpendMileAsync(Priority priority, SpendMilesRequest spendMileRequest, string authorization)
        {
            SpendMilesFinalResponse spendMileResponse = null;
            try
            {
                // Same client choice, connection check and retry timings as GetEarnMileAsync, with
                // the spend request and response types.
                IEarnMileApi api = priority == Priority.Background ? apiEarnMileService.Background : priority == Priority.Speculative ? apiEarnMileService.Speculative : apiEarnMileService.UserInitiated;
                if (CrossConnectivity.Current.IsConnected)
                {
                    spendMileResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await api.GetSpendMileAsync(spendMileRequest, authorization));
                }
            }
            catch (ApiException apiException)
            {
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.ServerErrorMessage();
            }
            return spendMileResponse;
        }
    }
}
