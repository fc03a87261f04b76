/*
 * Service form of the eligibility check, adding a Fusillade Priority.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface ISeatBlockService
    {
        Task<SeatBlocksResponse> GetSeatBlockAsync(Priority priority, SeatBlockRequest seatBlock, string authorization);
    }
}
