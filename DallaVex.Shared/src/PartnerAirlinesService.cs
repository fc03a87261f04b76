/*
 * Fetches the partner airline list through one of three API clients, picked by request priority,
 * and retries network failures with growing delays. The call runs only while the device is online.
 * Any failure is logged, shown to the user as a message and returned as null. Callers must
 * therefore treat null as meaning either offline or failed.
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
    /// Reads the partner airlines (master data Airlines/Partners)
    /// through the client of the asked priority.
    /// </summary>
    public class PartnerAirlinesService : IPartnerAirlinesService
    {
        private readonly IApiPartnerAirlinesService apiPartnerAirlinesService;

        public PartnerAirlinesService(IApiPartnerAirlinesService _apiPartnerAirlinesService)
        {
            apiPartnerAirlinesService = _apiPartnerAirlinesService;
        }

        public async Task<PartnerAirlinesResponse> GetPartnerAirlinesAsync(Priority priority = Priority.UserInitiated, string authorization = "Bearer OAUTH-TOKEN")
        {
            PartnerAirlinesResponse partnerAirlinesResponse = null;
            try
            {
                // Background and Speculative use their own clients; every other priority falls
                // back to UserInitiated.
                IPartnerAirlinesApi api = priority == Priority.Background ? apiPartnerAirlinesService.Background : priority == Priority.Speculative ? apiPartnerAirlinesService.Speculative : apiPartnerAirlinesService.UserInitiated;
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers a retry, up to five more attempts after waits of
                    // 2, 4, 8, 16 and 32 seconds, about a minute in all; Refit's ApiException is
                    // not retried and goes straight to the catch below.
                    partnerAirlinesResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await api.GetPartnerAirlines(authorization));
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
            return partnerAirlinesResponse;
        }
    }
}
