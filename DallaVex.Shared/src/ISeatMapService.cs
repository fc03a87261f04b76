/*
 * Service form of ISeatMapApi: each method adds a Fusillade Priority and keeps the request and
 * result types, so both map calls share SeatMapResponse and both selections share
 * SeatSelectResponse.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface ISeatMapService
    {
        Task<SeatMapResponse> GetSeatInfoAsync(Priority priority, SeatMapRequest seatDisplayRQ, string authorization);

        Task<SeatSelectResponse> ReserveSeatAsync(Priority priority, SeatSelectRequest seatSelectRequest, string authorization);

        Task<SeatMapResponse> GetPartnerAirlineSeatMapAsync(Priority priority, PartnerAirlineSeatMapRequest seatMapRequest, string authorization);

        Task<SeatSelectResponse> SelectPartnerAirlineSeatAsync(Priority priority, PartnerAirlineSeatSelectRequest seatSelectRequest, string authorization);
    }
}
