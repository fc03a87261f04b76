/*
 * Groups three seat-without-booking clients, one each for speculative, user-initiated and
 * background request priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiSeatWithOutBooking
    {
        ISeatWithOutBookingApi Speculative { get; }
        ISeatWithOutBookingApi UserInitiated { get; }
        ISeatWithOutBookingApi Background { get; }
    }
}
