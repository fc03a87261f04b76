/*
 * Declares the seat map preview call, which adds a Fusillade priority to the request.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface ISeatWithOutBookingService
    {
        Task<SeatWithOutBookingResponse> GetSeatWithOutBooking(Priority priority, SeatWithOutBookingRequest seatWithOutBookingRequest, string authorization);
    }
}
