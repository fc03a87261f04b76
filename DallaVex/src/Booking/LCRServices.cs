/*
 * Fetches LCR eligibility for a logged-in user through the injected IApiLCRService, choosing the
 * client by Fusillade priority. It calls only when the device reports a connection and retries on
 * WebException. Failures are logged with the user data and turned into a user message. The method
 * then returns a new, empty LCREligibilityResponse instead of throwing.
 */
using System;
using System.Threading.Tasks;

using DallaVex.Shared;
using Fusillade;
using Polly;
using Refit;
using Plugin.Connectivity;


namespace DallaVex.Booking
{
    public class LCRServices : ILCRService
    {
        IApiLCRService apiLCRService;
        public LCRServices(IApiLCRService _preOrderMealService)
        {
            // Stores the injected API source used by every call.
            this.apiLCRService = _preOrderMealService;
        }
        /// <summary>
        /// The UserLoginRes and authorization string go unchanged to GetLCR.
        /// </summary>
        public async Task<LCREligibilityResponse> GetLCRAsync
        (Priority priority, UserLoginRes LcrRequest, string authorization)
        {
            LCREligibilityResponse _LCReligibilityResponse = new LCREligibilityResponse();
            try
            {
                // A factory, so each retry issues a new GetLCR request.
                Func<Task<LCREligibilityResponse>> _LCReligibilityResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        _LCReligibilityResponseTask = () => apiLCRService.Background.GetLCR(LcrRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        _LCReligibilityResponseTask = () => apiLCRService.UserInitiated.GetLCR(LcrRequest, authorization);
                        break;
                    case Priority.Speculative:
                        _LCReligibilityResponseTask = () => apiLCRService.Speculative.GetLCR(LcrRequest, authorization);
                        break;
                    // Unknown priorities use the user-initiated client.
                    default:
                        _LCReligibilityResponseTask = () => apiLCRService.UserInitiated.GetLCR(LcrRequest, authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Waits of 2, 4, 8, 16 and 32 seconds between up to 6 attempts, on
                    // WebException only.
                    _LCReligibilityResponse = await Policy.Handle<System.Net.WebException>().
                          WaitAndRetryAsync(5,
                                            retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                          ExecuteAsync(async () => await _LCReligibilityResponseTask());
                }
            }
            catch (ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, LcrRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, LcrRequest);
                // Transient failures here show the server error message, whereas the upgrade
                // service shows the network error message.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // The default object when offline or after a caught exception.
            return _LCReligibilityResponse;
        }
    }
}
