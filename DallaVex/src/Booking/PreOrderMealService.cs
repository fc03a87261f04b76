/*
 * Fetches the meal menu and saves a chosen meal through the pre-order API, using the client whose
 * Fusillade priority the caller asks for. Both methods follow the same path. They wrap the call in
 * a deferred delegate, run it only when the device reports a connection, retry network failures
 * with growing delays, and turn any error into a log entry and a user message. When the call is
 * skipped or fails, the caller gets a freshly constructed response object instead of an exception.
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
    public class PreOrderMealService : IPreOrderMealService
    {
        private IApiPreOrderMealService preOrderMealService;
        public PreOrderMealService(IApiPreOrderMealService _preOrderMealService)
        {
            preOrderMealService = _preOrderMealService;
        }
         /// <summary>
         /// Priority values other than the three named ones fall back to the user-initiated client.
         /// The call is stored as a Func so the retry policy can invoke it again on each attempt.
         /// </summary>
         public async Task<MealResponse> GetMealMenuAsync( Priority priority, PreOrderMealMenuRequest preOrderMealMenuRequest,string authorization)
        {
            MealResponse preOrderMealMenuResponse = new MealResponse();
            try
            {
                Func<Task<MealResponse>> preOrderMealMenuResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        preOrderMealMenuResponseTask = () => preOrderMealService.Background.GetMealMenu(preOrderMealMenuRequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        preOrderMealMenuResponseTask = () => preOrderMealService.UserInitiated.GetMealMenu(preOrderMealMenuRequest,authorization);
                        break;
                    case Priority.Speculative:
                        preOrderMealMenuResponseTask = () => preOrderMealService.Speculative.GetMealMenu(preOrderMealMenuRequest,authorization);
                        break;
                    default:
                        preOrderMealMenuResponseTask = () => preOrderMealService.UserInitiated.GetMealMenu(preOrderMealMenuRequest,authorization);
                        break;
                }
             
                // When the device is offline, no request is sent and the freshly constructed
                // MealResponse is returned unchanged.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers a retry. There are up to five more attempts,
                    // after waits of 2, 4, 8, 16 and 32 seconds, so a call can stall about a
                    // minute before giving up. Refit's ApiException is not retried.
                    preOrderMealMenuResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                .ExecuteAsync(async () =>
                {
                    return await preOrderMealMenuResponseTask();
                });
                }
            }
             catch (ApiException ex)
            {
                // Refit reports a non-success HTTP status as ApiException. It is logged together
                // with the request and shown to the user as an unknown error.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name,preOrderMealMenuRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name,preOrderMealMenuRequest);
                // When the retries run out, the last WebException is rethrown and lands here.
                // TransientExceptionHelper then decides between the server-error and unknown-error
                // messages.
                if (TransientExceptionHelper.IsTransient(ex))
                    AppUserFreindlyMessage.ServerErrorMessage(); 
                else
                    AppUserFreindlyMessage.UnknownErrorMessage(); 
            }
            // Every failure path returns the default instance, so a null check will not reveal an
            // error.
            return preOrderMealMenuResponse;
        }
        /// <summary>
        /// Follows the same flow as GetMealMenuAsync, applied to SaveSelectedMeal. A save that
        /// fails or is skipped while offline yields an empty SelectPreOrderMealMTOResponse.
        /// </summary>
        public async Task<SelectPreOrderMealMTOResponse> SaveSelectedMealAsync( Priority priority, PreOrderRequest preOrderMealRequest,string authorization)
        {
            SelectPreOrderMealMTOResponse preOrderMealResponse = new SelectPreOrderMealMTOResponse();
            try
            {
                Func<Task<SelectPreOrderMealMTOResponse>> preOrderMealResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        preOrderMealResponseTask = () => preOrderMealService.Background.SaveSelectedMeal(preOrderMealRequest,authorization);
                        break;
                    case Priority.UserInitiated:
                        preOrderMealResponseTask = () => preOrderMealService.UserInitiated.SaveSelectedMeal(preOrderMealRequest,authorization);
                        break;
                    case Priority.Speculative:
                        preOrderMealResponseTask = () => preOrderMealService.Speculative.SaveSelectedMeal(preOrderMealRequest,authorization);
                        break;
                    default:
                        preOrderMealResponseTask = () => preOrderMealService.UserInitiated.SaveSelectedMeal(preOrderMealRequest,authorization);
                        break;
                }
                
                if ( CrossConnectivity.Current.IsConnected)
                {
                    preOrderMealResponse = await Policy.Handle<WebException>().WaitAndRetryAsync(retryCount: 5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                .ExecuteAsync(async () =>
                {
                    return await preOrderMealResponseTask();
                });
                }
            }
             catch (ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name,preOrderMealRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name,preOrderMealRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                    AppUserFreindlyMessage.ServerErrorMessage(); 
                else
                    AppUserFreindlyMessage.UnknownErrorMessage(); 
            }

            return preOrderMealResponse;
        }
    }
}
