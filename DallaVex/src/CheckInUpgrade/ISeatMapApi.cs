/*
 * Refit client for reading a check-in seat map and reserving a seat. Both calls post a JSON body
 * with the caller's Authorization header and expect JSON back.
 */
using System.Net;
using System.Threading.Tasks;
using DallaVex.Shared;
using Refit;

namespace DallaVex.CheckInUpgrade
{
    [Headers("Accept: application/json")]
    public interface ISeatMapApi
    {
        [Post("/flightcheckin-checkinapi/V1.0/api/Seat/Map")]
        Task<CheckInSeatMapResponse> GetSeatInfo([Body] CheckInSeatMapRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/Seat/Select")]
        Task<CheckInSeatSelectResponse> ReserveSeat([Body] SelectSeatRequestBlk seatSelectRequest, [Header("Authorization")] string authorization);
    }
}
