/*
 * Asks the bag-tracking API for tracking data on a StarBagTrackRequest through the client matching
 * the given priority. It sends the request only when CrossConnectivity reports a connection,
 * retries on WebException with exponential waits, and logs any failure together with the request.
 * No exception or message reaches the user; a failed or skipped call returns a default
 * BagTrackResponse.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex {
    public class BagTrackingService : IBagTrackingService {
        private readonly IApiBagTrackingService apiBagTracking;
        public BagTrackingService(IApiBagTrackingService _apiBagTracking) {
            apiBagTracking = _apiBagTracking;
        }

        public async Task<BagTrackResponse> GetBagTracking(Priority priority, StarBagTrackRequest starBagTrackRequest, string authorization) {


            BagTrackResponse BagTrackingResp = new BagTrackResponse();
            try {
                // The API call is chosen here and only started when the device is connected.
                Func<Task<BagTrackResponse>> BagTrackingResponseTask;
                switch (priority) {
                    case Priority.Background:
                        BagTrackingResponseTask = () => apiBagTracking.Background.GetBagTrackingAsync(starBagTrackRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        BagTrackingResponseTask = () => apiBagTracking.UserInitiated.GetBagTrackingAsync(starBagTrackRequest, authorization);
                        break;
                    case Priority.Speculative:
                        BagTrackingResponseTask = () => apiBagTracking.Speculative.GetBagTrackingAsync(starBagTrackRequest, authorization);
                        break;
                    // Unlisted Priority values use the UserInitiated client.
                    default:
                        BagTrackingResponseTask = () => apiBagTracking.UserInitiated.GetBagTrackingAsync(starBagTrackRequest, authorization);
                        break;
                }
                // If this check fails, the method returns the default BagTrackResponse created
                // above, which looks the same as the result of a failed call.
                if (CrossConnectivity.Current.IsConnected) {
                    // Retries up to five times on WebException with 2 to 32 second waits. Every
                    // attempt sends a new request.
                    BagTrackingResp = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(retryCount: 5,
                        sleepDurationProvider: retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await BagTrackingResponseTask());
                }
            } catch (ApiException ex) {
                Utility.ErrorLog<StarBagTrackRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, starBagTrackRequest);
            } catch (Exception ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, starBagTrackRequest);
            }
            // A WebException on all six attempts, or any other exception on the first, leaves this
            // at its default value.
            return BagTrackingResp;
        }
    }
}
