/*
 * Fetches the request-award list through the client that matches the caller's Fusillade priority.
 * It sends only when the device is online and retries network failures with exponential back-off.
 * Any exception is logged and swallowed, so the caller receives whatever result was assigned,
 * which is the initial empty OperationResult when nothing was fetched.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;

namespace DallaVex.Booking
{
    public class RequestAwardService : IRequestAwardService
    {
        int index = 0;
        readonly IRequestAwardApiService iApiRequestAwardService;
        public RequestAwardService(IRequestAwardApiService _iApiRequestAwardService)
        {
            iApiRequestAwardService = _iApiRequestAwardService;
        }
        /// <summary>
        /// Priorities other than the three named ones use the user-initiated client.
        /// </summary>
        public async Task<OperationResult> GetAllRequestAwardAsync(Priority priority, SelroRiaAwardRequest requestawardRequest, string authorization)
        {
            OperationResult requestawardearch = new OperationResult();
          
            try
            {
                Func<Task<OperationResult>> requestawardResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        requestawardResponseTask = () => iApiRequestAwardService.Background.GetRequestAward(requestawardRequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        requestawardResponseTask = () => iApiRequestAwardService.UserInitiated.GetRequestAward(requestawardRequest,authorization);
                        break;
                    case Priority.Speculative:
                        requestawardResponseTask = () => iApiRequestAwardService.Speculative.GetRequestAward(requestawardRequest,authorization);
                        break;
                    default:
                        requestawardResponseTask = () => iApiRequestAwardService.UserInitiated.GetRequestAward(requestawardRequest,authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only WebException, up to five times, after waits of 2, 4, 8, 16 and
                    // 32 seconds. Other exceptions go straight to the catch below.
                    requestawardearch = await Policy.Handle<WebException>().WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                .ExecuteAsync(async () =>
               {
                   return await requestawardResponseTask();
               });
                }
            }
            catch (Exception ex)
            {
                // Unlike the pre-order methods, this shows no user message and does not log the
                // request, so the user sees nothing when this call fails.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

            return requestawardearch;

        }

    }
}
