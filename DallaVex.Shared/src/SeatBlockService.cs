/*
 * Sends a seat-block request through the client that matches the given Fusillade priority, with no
 * caching, retrying on WebException while the device is online. Every exception is caught and
 * logged, and only transient ones also show a server-error message. Callers therefore always get a
 * response object back rather than an exception.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Fusillade;
using Microsoft.AppCenter.Crashes;
using Refit;
using System.Net.Http;
using DallaVex.Shared;
using Plugin.Connectivity;
using Polly;
namespace DallaVex.Shared
{
    public class SeatBlockService : ISeatBlockService
    {
        private readonly IApiSeatBlockService apiSeatBlockService;


        public SeatBlockService(IApiSeatBlockService _iApiSeatBlockService)
        {
            this.apiSeatBlockService = _iApiSeatBlockService;
        }


       
        public async Task<SeatBlocksResponse> GetSeatBlockAsync(Priority priority, SeatBlockRequest seatBlockRequest, string authorization)
        {
            // Starts as an empty response, which is what gets returned when the device is offline
            // or the call fails.
            SeatBlocksResponse seatMapResponse = new SeatBlocksResponse();
            try
            {
                // The request is sent on each attempt below, only when the device is online.
                Func<Task<SeatBlocksResponse>> seatMapResponseTask;
                var priortyValue = priority;

                // Each case stores a lambda rather than a task, so every retry sends a new
                // request. Unrecognised priorities use the UserInitiated client.
                switch (priortyValue)
                {
                    case Priority.Background:
                        seatMapResponseTask = () => apiSeatBlockService.Background.GetSeatBlock(seatBlockRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        seatMapResponseTask = () => apiSeatBlockService.UserInitiated.GetSeatBlock(seatBlockRequest, authorization);
                        break;
                    case Priority.Speculative:
                        seatMapResponseTask = () => apiSeatBlockService.Speculative.GetSeatBlock(seatBlockRequest, authorization);
                        break;
                    default:
                        seatMapResponseTask = () => apiSeatBlockService.UserInitiated.GetSeatBlock(seatBlockRequest, authorization);
                        break;
                }


                if (CrossConnectivity.Current.IsConnected)
                {
                    // Up to five retries on WebException with exponential waits of 2 to 32
                    // seconds, each sending the request again.
                    seatMapResponse = await Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await seatMapResponseTask());
                }
            }
            catch (ApiException ex)
            {
                // Error status responses from Refit are only logged here; no user message is
                // shown.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                
            }
            catch (Exception ex)
            {
                // Also catches the WebException rethrown after the last retry. The log name is
                // built as, for example, DallaVex.Shared.SeatBlockService.SeatBlockService.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);

                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
            }

            return seatMapResponse;
        }

    }
}
