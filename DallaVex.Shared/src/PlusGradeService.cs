/*
 * Requests the upgrade offer for a booking from the client that matches the given priority, only
 * while the device is online, and retries network errors with growing delays. Failures of any kind
 * are logged together with the request and then swallowed. The caller only ever gets a response or
 * null, and no message is shown from here.
 */
using Fusillade;
using Polly;
using System;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// Looks up the upgrade (PlusGrade) offer of a booking.
    /// </summary>
    public class PlusGradeService : IPlusGradeService
    {
        private readonly IApiPlusGrade apiPlusGradeService = null;

        public PlusGradeService(IApiPlusGrade _apiPlusGradeService)
        {
            apiPlusGradeService = _apiPlusGradeService;
        }

        public async Task<PlusGradeResponse> GetPlusGrade(Priority priority, PlusGradeRequest request, string authorization)
        {
            PlusGradeResponse response = null;
            try
            {
                // The call is kept as a delegate rather than a started task so that each retry
                // sends a fresh request; awaiting one stored task again would just give back the
                // same failure.
                Func<Task<PlusGradeResponse>> responseTask;
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => apiPlusGradeService.Background.GetPlusGrade(request, authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => apiPlusGradeService.Speculative.GetPlusGrade(request, authorization);
                        break;
                    // Any priority other than Background or Speculative uses the UserInitiated
                    // client.
                    default:
                        responseTask = () => apiPlusGradeService.UserInitiated.GetPlusGrade(request, authorization);
                        break;
                }

                // Offline, the result stays null and the caller shows its own message.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    response = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await responseTask());
                }
            }
            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, request);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, request);
            }

            return response;
        }
    }
}
