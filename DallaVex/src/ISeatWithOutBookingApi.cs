/*
 * Refit client that POSTs a seat map preview request as the body, with the authorization string as
 * a header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex
{
    public interface ISeatWithOutBookingApi
    {
        [Post("/flightbooking-bookingapi/V1.0/api/SeatMap/Preview")]
        Task<SeatWithOutBookingResponse> GetSeatWithOutBooking([Body]SeatWithOutBookingRequest seatWithOutBookingRequest, [Header("Authorization")]string authorization);
    }
}
