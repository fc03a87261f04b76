/*
 * Priority-aware counterpart of ISeatMapApi, with matching request and response types for seat map
 * reading and seat reservation.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public interface ISeatMapService
    {
        Task<CheckInSeatMapResponse> GetSeatInfoAsync(Priority priority, CheckInSeatMapRequest cookieSabreDataRequest, string authorization);
        Task<CheckInSeatSelectResponse> ReserveSeatAsync(Priority priority, SelectSeatRequestBlk seatSelectRequest, string authorization);
    }
}
