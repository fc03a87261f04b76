/*
 * Every seat call goes through one generic path. Client picks the Refit client for the Fusillade
 * priority, and Send runs the call only while the device is online, retrying network failures.
 * Send logs any error and returns a new, empty response instead of throwing. The four public
 * methods differ only in the API method and the request type they pass to Send.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.Shared
{
    /// <summary>
    /// Seat map and seat selection for own flights (BK SeatMap/GetSeatMap, SeatSelect/SelectSeat)
    /// and partner flights (/otherflight-starapi Seat/Map, Seat/Select): picks the client by
    /// priority, retries while online, and turns any failure into a logged, empty response.
    /// </summary>
    public class SeatMapService : ISeatMapService
    {
        /// <summary>
        /// Holds the three priority clients; it is read on every call and never replaced after
        /// construction.
        /// </summary>
        private readonly IApiSeatMapService apiSeatMapService;

        public SeatMapService(IApiSeatMapService _apiSeatMapService)
        {
            this.apiSeatMapService = _apiSeatMapService;
        }

        /// <summary>
        /// Background and Speculative map to their own clients; every other priority value falls to
        /// UserInitiated.
        /// </summary>
        ISeatMapApi Client(Priority priority)
        {
            switch (priority)
            {
                case Priority.Background:
                    return apiSeatMapService.Background;
                case Priority.Speculative:
                    return apiSeatMapService.Speculative;
                default:
                    return apiSeatMapService.UserInitiated;
            }
        }

        /// <summary>
        /// The call is passed as a delegate so that Polly can invoke it again on each retry, and
        /// the request is passed only for logging. TResponse needs a parameterless constructor
        /// because the empty result is built with new.
        /// </summary>
        async Task<TResponse> Send<TRequest, TResponse>(Func<Task<TResponse>> call, TRequest request) where TResponse : new()
        {
            TResponse response = new TResponse();
            try
            {
                // When offline, the response created above is returned without any request being
                // made.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, five times, after waits of 2, 4, 8, 16 and 32
                    // seconds (2^1 to 2^5), which allows six attempts over about 62 seconds. Any
                    // other exception, or a sixth failure, goes to the catch.
                    response = await Policy.Handle<WebException>()
                    .WaitAndRetryAsync
                    (
                        5,
                        retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                    ).ExecuteAsync(call);
                }
            }
            catch (Exception ex)
            {
                // The log label joins FullName and Name, so it reads
                // "DallaVex.Shared.SeatMapService.SeatMapService".
                Utility.ErrorLog<TRequest>(ex, this.GetType().FullName + "." + this.GetType().Name, request);
                return new TResponse();
            }
            return response;
        }

        public Task<SeatMapResponse> GetSeatInfoAsync(Priority priority, SeatMapRequest seatDisplayRQ, string authorization = "Bearer OAUTH-TOKEN")
        {
            // Client(priority) runs inside the lambda, so it is evaluated again on every attempt.
            return Send(() => Client(priority).GetSeatInfo(seatDisplayRQ, authorization), seatDisplayRQ);
        }

        public Task<SeatSelectResponse> ReserveSeatAsync(Priority priority, SeatSelectRequest seatSelectRequest, string authorization = "Bearer OAUTH-TOKEN")
        {
            return Send(() => Client(priority).ReserveSeat(seatSelectRequest, authorization), seatSelectRequest);
        }

        public Task<SeatMapResponse> GetPartnerAirlineSeatMapAsync(Priority priority, PartnerAirlineSeatMapRequest seatMapRequest, string authorization = "Bearer OAUTH-TOKEN")
        {
            return Send(() => Client(priority).GetPartnerSeatMap(seatMapRequest, authorization), seatMapRequest);
        }

        public Task<SeatSelectResponse> SelectPartnerAirlineSeatAsync(Priority priority, PartnerAirlineSeatSelectRequest seatSelectRequest, string authorization = "Bearer OAUTH-TOKEN")
        {
            return Send(() => Client(priority).SelectPartnerSeat(seatSelectRequest, authorization), seatSelectRequest);
        }
    }
}
