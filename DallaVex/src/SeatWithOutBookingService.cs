using Fusillade;
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Plugin.Connectivity;
using Polly;
using System.Net;

namespace DallaVex
{
    /// <summary>
    /// SeatWithOutBooking service
    /// </summary>
    public class SeatWithOutBookingService : ISeatWithOutBookingService
    {
        #region Private Variables
        private readonly IApiSeatWithOutBooking apiSeatWithOutBooking;
        #endregion

        #region Construtor
        /// <summary>
        /// Initializes a new instance of the <see cref="SeatWithOutBookingService"/> class.
        /// </summary>
        /// <param name="_apiSeatWithOutBooking">The API seat with out booking.</param>
        public SeatWithOutBookingService(IApiSeatWithOutBooking _apiSeatWithOutBooking)
        {
            apiSeatWithOutBooking = _apiSeatWithOutBooking;
        }
        #endregion

        #region ActionMethods

        /// <summary>
        /// Gets the seat with out booking.
        /// </summary>
        /// <param name="priority">The priority.</param>
        /// <param name="seatWithOutBookingRequest">The seat with out booking request.</param>
        /// <param name="authorization">The authorization.</param>
        /// <returns></returns>
        public async Task<SeatWithOutBookingResponse> GetSeatWithOutBooking(Priority priority, SeatWithOutBookingRequest seatWithOutBookingRequest, string authorization)
        {
            var seatWithOutBookingResponse = new SeatWithOutBookingResponse();
            try
            {

               
                    // The request is started each time this function is invoked, after the
                    // connectivity check below.
                    Func<Task<SeatWithOutBookingResponse>> seatWithOutBookingResponseTask;

                    switch (priority)
                    {
                        case Priority.Background:
                            {
                                seatWithOutBookingResponseTask = () => apiSeatWithOutBooking.Background.GetSeatWithOutBooking(seatWithOutBookingRequest, authorization);
                                break;
                            }
                        case Priority.UserInitiated:
                            {
                                seatWithOutBookingResponseTask = () => apiSeatWithOutBooking.UserInitiated.GetSeatWithOutBooking(seatWithOutBookingRequest, authorization);
                                break;
                            }
                        case Priority.Speculative:
                            {
                                seatWithOutBookingResponseTask = () => apiSeatWithOutBooking.Speculative.GetSeatWithOutBooking(seatWithOutBookingRequest, authorization);
                                break;
                            }
                        default:
                            {
                                // Any priority other than the three handled above falls back to
                                // the UserInitiated client.
                                seatWithOutBookingResponseTask = () => apiSeatWithOutBooking.UserInitiated.GetSeatWithOutBooking(seatWithOutBookingRequest, authorization);
                                break;
                            }
                    }

                    // When the device is offline no request is sent, and the empty
                    // response created at the start is returned.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        // Retries on WebException up to 5 times with waits of 2, 4, 8, 16 and 32
                        // seconds. Every attempt sends a new request.
                        seatWithOutBookingResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await seatWithOutBookingResponseTask();
                        });
                    }
                
            }
            catch (Refit.ApiException ex)
            {
                // Errors are logged together with the request and not rethrown. The caller gets an
                // empty response.
                Utility.ErrorLog<SeatWithOutBookingRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, seatWithOutBookingRequest);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<SeatWithOutBookingRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, seatWithOutBookingRequest);
            }
            return seatWithOutBookingResponse;
        }
        #endregion
    }
}
