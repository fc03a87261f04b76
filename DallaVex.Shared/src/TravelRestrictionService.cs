/*
 * Sends one travel-restriction request through the client matching the requested Fusillade
 * priority, wrapping the call in a delegate so the retry policy can send it again on each attempt.
 * The preset response is the result whenever the request is skipped or throws.
 */
using Akavache;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// Fetches travel restrictions without caching. On error it returns an empty response and logs
    /// the failure, but shows the user no message.
    /// </summary>
    public class TravelRestrictionService: ITravelRestrictionService
    {
        private readonly IApiTravelRestrictionService iApiTravelRestrictionService;
        public TravelRestrictionService(IApiTravelRestrictionService _iApiTravelRestrictionService)
        {
            iApiTravelRestrictionService = _iApiTravelRestrictionService;
        }
        public async Task<TravelRestrictionResponse> GetTravelRestrictionAsync(Priority priority, string authorization)
        {
            // Created before the try so the catch blocks and the offline path still return a
            // non-null object.
            TravelRestrictionResponse travelRestrictionResponse = new TravelRestrictionResponse();
           
            try
            {
                Func<Task<TravelRestrictionResponse>> TravelRestrictionResponsetask;
                // In ApiTravelRestrictionService, reading a priority property builds that client
                // on first use, so only priorities actually requested create an HttpClient.
                switch (priority)
                {
                    case Priority.Background:
                        TravelRestrictionResponsetask = () => iApiTravelRestrictionService.Background.GetTravelRestrictionAsync(authorization);
                        break;
                    case Priority.UserInitiated:
                        TravelRestrictionResponsetask = () => iApiTravelRestrictionService.UserInitiated.GetTravelRestrictionAsync(authorization);
                        break;
                    case Priority.Speculative:
                        TravelRestrictionResponsetask = () => iApiTravelRestrictionService.Speculative.GetTravelRestrictionAsync(authorization);
                        break;
                    // Any priority other than the three listed goes through the UserInitiated
                    // client.
                    default:
                        TravelRestrictionResponsetask = () => iApiTravelRestrictionService.UserInitiated.GetTravelRestrictionAsync(authorization);
                        break;
                }
                // When offline, no request is sent and an empty response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Backoff of 2, 4, 8, 16 and 32 seconds. Each retry makes a new HTTP request.
                    travelRestrictionResponse = await Policy
                      .Handle<WebException>()
                      .WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                      .ExecuteAsync(async () => await TravelRestrictionResponsetask());
                }
            }
            catch (ApiException apiException)
            {
                // A Refit ApiException, raised for a non-success HTTP status, is not a
                // WebException, so it is not retried and arrives here after the first attempt.
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name);
            }

            catch (Exception exception)
            {
                // This also receives a WebException still thrown after the fifth retry, about 62
                // seconds after the first attempt, along with any other failure.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }
            return travelRestrictionResponse;
        }
    }
}
