/*
 * Wraps the seat-map API client for fetching a check-in seat map and reserving seats. Each method
 * picks the client for the requested Fusillade priority and calls it only while the device reports
 * a connection. Network errors are retried with growing waits. Any error that still escapes is
 * logged along with its request, and the caller gets an empty response object rather than an
 * exception or null.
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
    /// <summary>
    /// Check-in seat map and seat selection (CK Seat/Map, Seat/Select): picks the client by
    /// priority, retries while online, and turns any failure into a logged, empty response.
    /// </summary>
    public class SeatMapService : ISeatMapService
    {
        /// <summary>
        /// This client exposes one client per priority: Background, Speculative and UserInitiated.
        /// </summary>
        private readonly IApiSeatMapService apiSeatMapService;

        public SeatMapService(IApiSeatMapService _apiSeatMapService)
        {
            this.apiSeatMapService = _apiSeatMapService;
        }

        public async Task<CheckInSeatMapResponse> GetSeatInfoAsync(Priority priority, CheckInSeatMapRequest cookieSabreDataRequest, string authorization)
        {
            CheckInSeatMapResponse seatMapResponse = new CheckInSeatMapResponse();
            try
            {
                // The call is wrapped in a delegate so that each retry issues a new request rather
                // than awaiting a finished task.
                Func<Task<CheckInSeatMapResponse>> seatMapTask;
                switch (priority)
                {
                    case Priority.Background:
                        seatMapTask = () => apiSeatMapService.Background.GetSeatInfo(cookieSabreDataRequest, authorization);
                        break;
                    case Priority.Speculative:
                        seatMapTask = () => apiSeatMapService.Speculative.GetSeatInfo(cookieSabreDataRequest, authorization);
                        break;
                    // Any priority other than Background or Speculative, including UserInitiated,
                    // uses the UserInitiated client.
                    default:
                        seatMapTask = () => apiSeatMapService.UserInitiated.GetSeatInfo(cookieSabreDataRequest, authorization);
                        break;
                }

                // While offline no call is made, and the empty response created above is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, up to five times after the first try, waiting
                    // 2, 4, 8, 16 and 32 seconds, which is 62 seconds in all. Other exceptions
                    // fail at once.
                    seatMapResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await seatMapTask());
                }
            }
            catch (Exception ex)
            {
                // The request is logged with the error. The returned empty response has a null
                // StatusAPI, which callers treat as no reply.
                Utility.ErrorLog<CheckInSeatMapRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, cookieSabreDataRequest);
                return new CheckInSeatMapResponse();
            }
            return seatMapResponse;
        }

        public async Task<CheckInSeatSelectResponse> ReserveSeatAsync(Priority priority, SelectSeatRequestBlk seatSelectRequest, string authorization)
        {
            CheckInSeatSelectResponse seatSelectResponse = new CheckInSeatSelectResponse();
            try
            {
                Func<Task<CheckInSeatSelectResponse>> seatSelectTask;
                switch (priority)
                {
                    case Priority.Background:
                        seatSelectTask = () => apiSeatMapService.Background.ReserveSeat(seatSelectRequest, authorization);
                        break;
                    case Priority.Speculative:
                        seatSelectTask = () => apiSeatMapService.Speculative.ReserveSeat(seatSelectRequest, authorization);
                        break;
                    default:
                        seatSelectTask = () => apiSeatMapService.UserInitiated.ReserveSeat(seatSelectRequest, authorization);
                        break;
                }

                // Here too, while offline the empty response created above is returned without
                // calling the service.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // This uses the same policy as the seat map: WebException only, five retries,
                    // waits doubling from 2 to 32 seconds.
                    seatSelectResponse = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(async () => await seatSelectTask());
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<SelectSeatRequestBlk>(ex, this.GetType().FullName + "." + this.GetType().Name, seatSelectRequest);
                return new CheckInSeatSelectResponse();
            }
            return seatSelectResponse;
        }
    }
}
