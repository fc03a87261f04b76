/*
 * Sends an exchange request through the client that matches the requested Fusillade priority and
 * retries network failures with Polly. The method returns the server's ExchangeResponse on
 * success, or the empty one created at the start when the device is offline or after an error has
 * been logged.
 */
using DallaVex.Shared.Models;
using Fusillade;
using Polly;
using System;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class ExchangeRequestService : IExchangeRequestServices
    {
        private int index;
        private readonly IApiExchangeRequestService apiExchangeRequestService = null;

        public ExchangeRequestService(IApiExchangeRequestService _apiExchangeRequestService)
        {
            index = 0;
            apiExchangeRequestService = _apiExchangeRequestService;
        }
        /// <summary>
        /// Errors are logged together with the request and then swallowed, so the caller receives
        /// the empty ExchangeResponse. The authorization value is passed to the API call unchanged.
        /// </summary>
        public async Task<ExchangeResponse> GetExchangeRequestAsync(Priority priority, TelnoNexExchangeRequest ExchangeREquest, string authorization)
        {
            ExchangeResponse ExchangeRespose = new ExchangeResponse();
            try
            {
                // The request is sent on each attempt below, only when the device reports a
                // connection.
                Func<Task<ExchangeResponse>> ExchangeResposeTask;
                switch (priority)
                {
                    case Priority.Background:
                        ExchangeResposeTask = () => apiExchangeRequestService.Background.GetExchangeRequest(ExchangeREquest, authorization);
                        break;
                    case Priority.UserInitiated:
                        ExchangeResposeTask = () => apiExchangeRequestService.UserInitiated.GetExchangeRequest(ExchangeREquest, authorization);
                        break;

                    case Priority.Speculative:
                        ExchangeResposeTask = () => apiExchangeRequestService.Speculative.GetExchangeRequest(ExchangeREquest, authorization);
                        break;
                    // Any other priority value falls back to the UserInitiated client.
                    default:
                        ExchangeResposeTask = () => apiExchangeRequestService.UserInitiated.GetExchangeRequest(ExchangeREquest, authorization);
                        break;

                }

                // When the device is offline, no request is made and the empty response from the
                // start is returned.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Polly retries five times on WebException, waiting 2, 4, 8, 16 and 32 seconds
                    // (62 seconds in all). Every attempt sends a fresh request.
                    ExchangeRespose = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await ExchangeResposeTask());
                } 
            }

            catch (Refit.ApiException ex)
            {
                // A Refit.ApiException, such as one raised for a non-success HTTP status, is not
                // retried by the policy and ends up here. The name passed to ErrorLog joins the
                // full and short type names.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, ExchangeREquest);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, ExchangeREquest);
            }

            return ExchangeRespose;
        }


    }
}
