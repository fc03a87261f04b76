/*
 * Refit contract for seat maps and seat selection: two calls go to the booking API and two go to a
 * partner-airline route. Both map calls return SeatMapResponse and both selection calls return
 * SeatSelectResponse, so callers read one shape on either route. Every call posts a JSON body with
 * Authorization.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface ISeatMapApi
    {
        [Post("/flightbooking-bookingapi/V1.0/api/SeatMap/GetSeatMap")]
        Task<SeatMapResponse> GetSeatInfo([Body] SeatMapRequest seatMapRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/SeatSelect/SelectSeat")]
        Task<SeatSelectResponse> ReserveSeat([Body] SeatSelectRequest seatSelectRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Same response type as GetSeatInfo, but it takes its own PartnerAirlineSeatMapRequest.
        /// </summary>
        [Post("/otherflight-starapi/v1.0/api/Seat/Map")]
        Task<SeatMapResponse> GetPartnerSeatMap([Body] PartnerAirlineSeatMapRequest seatMapRequest, [Header("Authorization")] string authorization);

        [Post("/otherflight-starapi/v1.0/api/Seat/Select")]
        Task<SeatSelectResponse> SelectPartnerSeat([Body] PartnerAirlineSeatSelectRequest seatSelectRequest, [Header("Authorization")] string authorization);
    }
}
