/*
 * Fetches the voice configuration through one of the priority-specific clients exposed by
 * IApiVoiceConfigService, retrying WebException failures with exponential waits. When the device
 * is offline or the request fails, the error is logged and the caller gets a freshly constructed,
 * empty VoiceConfigResponse rather than an exception.
 */
using System;
using System.Threading.Tasks;
using Polly;

namespace DallaVex.Shared
{
    public class VoiceConfigService : IVoiceConfigService
    {
        private readonly IApiVoiceConfigService iApiVoiceConfigService;
        public VoiceConfigService(IApiVoiceConfigService _iApiVoiceConfigService)
        {
            iApiVoiceConfigService = _iApiVoiceConfigService;
        }

        public async Task<VoiceConfigResponse> GetVoiceConfigAsync(Fusillade.Priority priority, string authorization)
        {
            // This is the default result, and also what the caller gets when every attempt fails.
            VoiceConfigResponse VoiceConfigResponse = new VoiceConfigResponse();
            try
            {
                // Issued on each attempt below, only when online.
                Func<Task<VoiceConfigResponse>> VoiceConfigResponsetask;
                switch (priority)
                {
                    case Fusillade.Priority.Background:
                        VoiceConfigResponsetask = () => iApiVoiceConfigService.Background.GetVoiceConfigAsync(authorization);
                        break;
                    case Fusillade.Priority.UserInitiated:
                        VoiceConfigResponsetask = () => iApiVoiceConfigService.UserInitiated.GetVoiceConfigAsync(authorization);
                        break;
                    case Fusillade.Priority.Speculative:
                        VoiceConfigResponsetask = () => iApiVoiceConfigService.Speculative.GetVoiceConfigAsync(authorization);
                        break;
                    // Priorities other than the three listed use the UserInitiated client.
                    default:
                        VoiceConfigResponsetask = () => iApiVoiceConfigService.UserInitiated.GetVoiceConfigAsync(authorization);
                        break;
                }

                // Checked only before the first attempt. When it reports no connection, no request
                // is sent at all.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Retries up to five times on WebException, waiting 2, 4, 8, 16 and 32
                    // seconds. Each attempt issues the request again.
                    VoiceConfigResponse = await Policy
                                .Handle<System.Net.WebException>()
                                .WaitAndRetryAsync(
                                    5,
                                    retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                                )
                                .ExecuteAsync(async () => await VoiceConfigResponsetask());
                }
            }
            catch (Refit.ApiException ex)
            {
                // ApiException, which Refit throws for error responses, is not in the policy's
                // Handle list, so it ends the call after one attempt.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            catch (Exception ex)
            {
                // A WebException still failing after the fifth retry, following about 62 seconds
                // of waiting, is logged here along with any other error.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return VoiceConfigResponse;
        }
    }
}
