/*
 * Sends an SFTA request through the priority-matched client of an ISFTAApiService and returns its
 * OperationResult. A WebException is retried with exponential back-off. Any failure is logged and
 * swallowed, so the caller gets an empty OperationResult instead of an exception.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using Refit;
using DallaVex.Shared;


namespace DallaVex.Booking
{
    /// <summary>
    /// S Fta service.
    /// </summary>
    public class SFTAService: ISFTAService
    {
        readonly ISFTAApiService iApisFTAService;
        public SFTAService(ISFTAApiService _iApisFTAService)
        {
            iApisFTAService = _iApisFTAService;
        }
        /// <summary>
        /// Gets the S FTA.
        /// </summary>
        /// <returns>The S FTA.</returns>
        /// <param name="priority">Priority.</param>
        /// <param name="sFTARequest">S F TA request.</param>
        public async Task<OperationResult> GetSFTA(Priority priority, SFTARequest sFTARequest, string authorization)
        {
            // When offline, a network message is shown but the method goes on. The second
            // connectivity check below then skips the call, so the new, empty result is returned.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }

            OperationResult sFTAResponse = new OperationResult();
            try
            {
                Func<Task<OperationResult>> sFTAResponseTask;
                // Any other priority value falls back to UserInitiated, the same client as the
                // explicit UserInitiated case.
                switch (priority)
                {
                    case Priority.Background:
                        // The request is issued by the retry policy below, once per attempt.
                        sFTAResponseTask = () => iApisFTAService.Background.GetSFTA(sFTARequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        sFTAResponseTask = () => iApisFTAService.UserInitiated.GetSFTA(sFTARequest, authorization);
                        break;
                    case Priority.Speculative:
                        sFTAResponseTask = () => iApisFTAService.Speculative.GetSFTA(sFTARequest, authorization);
                        break;
                    default:
                        sFTAResponseTask = () => iApisFTAService.UserInitiated.GetSFTA(sFTARequest, authorization);
                        break;
                }
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Polly retries up to 5 times after the first attempt, and only for
                    // WebException. Before retry n it waits 2^n seconds: 2, 4, 8, 16 and 32, so 62
                    // s at most in all. Any other exception, or the last WebException, reaches the
                    // catch and leaves sFTAResponse empty.
                    sFTAResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await sFTAResponseTask());
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

            var request = JsonConvert.SerializeObject(sFTARequest);
            var response = JsonConvert.SerializeObject(sFTAResponse);
            return sFTAResponse;
        }
    }
}
