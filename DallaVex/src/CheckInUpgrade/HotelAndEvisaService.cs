/*
 * Fetches hotel and e-visa information through the injected IApiHotelAndEvisa. It picks the client
 * lane from the caller's Priority, calls only when CrossConnectivity reports a connection, and
 * retries on WebException with Polly. Errors are logged and never rethrown or shown to the user;
 * the caller receives the empty response created at the start.
 */
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public class HotelAndEvisaService : IHotelAndEvisaService
    {
        /// <summary>
        /// Held for the life of this object; its lanes are read only inside the retried delegate,
        /// so errors from obtaining them reach the catches.
        /// </summary>
        private readonly IApiHotelAndEvisa _apiHotelAndEvisa;
        public HotelAndEvisaService(IApiHotelAndEvisa apiHotelAndEvisa)
        {
            _apiHotelAndEvisa = apiHotelAndEvisa;
        }

        /// <summary>
        /// Get Hotel And Evisa Info
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="hotelAndEvisaRequset"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public async Task<HotelandEvisaResponse> HotelAndEvisaAsync(Priority priority, HotelandEvisaRequest hotelAndEvisaRequset, string authorization)
        {
            // Starts empty, so the offline path and every failure path still return a non-null
            // object.
            HotelandEvisaResponse hotelAndEvisaRespose = new HotelandEvisaResponse();

            try
            {
                // The request is sent on each attempt below, only when connected.
                Func<Task<HotelandEvisaResponse>> hotelAndEvisaResposeTask;
                // Background, UserInitiated and Speculative map to their own lanes; any other
                // Priority value uses UserInitiated.
                switch (priority)
                {

                    case Priority.Background:
                        hotelAndEvisaResposeTask = () => _apiHotelAndEvisa.Background.HotelAndEvisa(hotelAndEvisaRequset, authorization);
                        break;

                    case Priority.UserInitiated:
                        hotelAndEvisaResposeTask = () => _apiHotelAndEvisa.UserInitiated.HotelAndEvisa(hotelAndEvisaRequset, authorization);
                        break;

                    case Priority.Speculative:
                        hotelAndEvisaResposeTask = () => _apiHotelAndEvisa.Speculative.HotelAndEvisa(hotelAndEvisaRequset, authorization);
                        break;

                    default:
                        hotelAndEvisaResposeTask = () => _apiHotelAndEvisa.UserInitiated.HotelAndEvisa(hotelAndEvisaRequset, authorization);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, five times after 2, 4, 8, 16 and 32 seconds
                    // (62 s in all), before the error reaches the general catch.
                    hotelAndEvisaRespose = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () =>
                            await hotelAndEvisaResposeTask()
                        );
                }
            }
            catch (Refit.ApiException ex)
            {
                // ApiException and every other exception are logged the same way, so the two
                // catches differ only in type; neither one replaces the response.
                Utility.ErrorLog<HotelandEvisaRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, hotelAndEvisaRequset);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<HotelandEvisaRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, hotelAndEvisaRequset);
            }
            // Either the API result, or the empty object from the top when offline or after any
            // failure.
            return hotelAndEvisaRespose;
        }
    }
}
