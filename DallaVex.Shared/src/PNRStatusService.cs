using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Akavache;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Settings;
using Polly;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// Sends a booking-status request through the API client for the requested priority. It logs
    /// and reports any failure, then returns a response object in every case.
    /// </summary>
    public class PNRStatusService : IPNRStatusService
    {
        private readonly IApiPNRStatusService apiPNRStatusService;
        public PNRStatusService(IApiPNRStatusService _apiPNRStatusService)
        {
            apiPNRStatusService = _apiPNRStatusService;
        }
        public async Task<PNRStatusResponse> GetPNRStatusAsync( Priority priority, PNRStatusRequest pNRStatusRequest)
        {
            // This stays an empty response when the device is offline or the call fails, so
            // callers never receive null from this method.
            PNRStatusResponse adPNRStatusResponse = new PNRStatusResponse();
            try
            {
				// The API method is called on each attempt below, only when connected; when
				// offline, no request is issued.
				Func<Task<PNRStatusResponse>> PNRStatusResponseTask;				
				switch (priority)
				{
					case Priority.Background:
						PNRStatusResponseTask = () => apiPNRStatusService.Background.GetPNRStatus(pNRStatusRequest);
						break;
					case Priority.UserInitiated:
						PNRStatusResponseTask = () => apiPNRStatusService.UserInitiated.GetPNRStatus(pNRStatusRequest);
						break;
					case Priority.Speculative:
						PNRStatusResponseTask = () => apiPNRStatusService.Speculative.GetPNRStatus(pNRStatusRequest);
						break;
					// A priority outside the three listed values uses the user-initiated client.
					default:
						PNRStatusResponseTask = () => apiPNRStatusService.UserInitiated.GetPNRStatus(pNRStatusRequest);
						break;
				}

				if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
				{
					// The policy retries only on WebException, up to 5 times. It waits 2^attempt
					// seconds between tries: 2, 4, 8, 16, then 32 s, which is 62 s of waiting in
					// the worst case. The lambda calls the API method, so every attempt sends a new
					// request.
					adPNRStatusResponse = await Policy
						.Handle<System.Net.WebException>()
						.WaitAndRetryAsync(5, retryAttempt =>
							  TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
						)
						.ExecuteAsync(async () =>
						{
							return await PNRStatusResponseTask();
						});
                }
            }
            catch (Refit.ApiException apiException)
            {
                // ApiException must be caught before the general Exception handler, because C#
                // takes the first matching catch. Server error responses therefore always show the
                // unknown-error message, not the transient-error message.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, pNRStatusRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pNRStatusRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();                    
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();                    
                }
            }
            return adPNRStatusResponse;
        }
    }
}
