/*
 * Fetches Timatic visa and health information by sending the request through the client of the
 * requested priority, taken from the injected api service. The call is made only when the
 * connectivity plugin reports a connection, and Polly retries it when it throws a WebException.
 * Every exception is logged rather than thrown, so callers get a response object whether the call
 * succeeded, failed or was skipped.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public class TimaticInformationService : ITimaticInformationService
    {
        readonly ITimaticInformationApiService iApiTimaticInformationService;
        public TimaticInformationService(ITimaticInformationApiService _iApiTimaticInformationService)
        {
            iApiTimaticInformationService = _iApiTimaticInformationService;
        }

        /// <summary>
        /// Returns an empty response object when the device is offline or the call fails. Errors
        /// are logged, not thrown.
        /// </summary>
        public async Task<TimaticVisaAndHealthResponse> GetTimaticInformationAsync(Priority priority, TimaticVisaAndHealthRequest timaticInformationRequest, string authorization)
        {
            // Setting this first means the offline path and the catch path both return a non-null
            // object.
            TimaticVisaAndHealthResponse timaticInformationResponse = new TimaticVisaAndHealthResponse();
            try
            {
                Func<Task<TimaticVisaAndHealthResponse>> TimaticInformationResponseTask;
                // The request factory is chosen here, before the connectivity check.
                switch (priority)
                {
                    case Priority.Background:
                        // The lambda defers the property read, so the client is created inside the
                        // try and the retry policy. Each retry calls the lambda again and sends a
                        // new request through the same cached client.
                        TimaticInformationResponseTask = () => iApiTimaticInformationService.Background.GetTimaticInformation(timaticInformationRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        TimaticInformationResponseTask = () => iApiTimaticInformationService.UserInitiated.GetTimaticInformation(timaticInformationRequest, authorization);
                        break;
                    case Priority.Speculative:
                        TimaticInformationResponseTask = () => iApiTimaticInformationService.Speculative.GetTimaticInformation(timaticInformationRequest, authorization);
                        break;
                    // An unrecognised priority falls back to UserInitiated.
                    default:
                        TimaticInformationResponseTask = () => iApiTimaticInformationService.UserInitiated.GetTimaticInformation(timaticInformationRequest, authorization);
                        break;
                }
                // When offline, the request is never sent and the default object assigned above is
                // returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Waits 2^attempt seconds for up to 5 WebException retries: 2, 4, 8, 16 and 32
                    // seconds, 62 seconds in total.
                    timaticInformationResponse = await Polly.Policy.Handle<WebException>().WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(System.Math.Pow(2.0, retryAttempt))).ExecuteAsync(async () => await TimaticInformationResponseTask());
                }
            }
            catch (Exception ex)
            {
                // An exception that is not a WebException skips the retries and arrives here
                // directly. A WebException arrives here only after the fifth retry has also
                // failed, because Polly rethrows it once the retries are used up.
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            var jsonRequest = JsonConvert.SerializeObject(timaticInformationRequest, Formatting.None);
            var jsonResponse = JsonConvert.SerializeObject(timaticInformationResponse, Formatting.None);
            // After a failure this is still the default object, because the assignment from the
            // await never completed.
            return timaticInformationResponse;
        }
    }
}
