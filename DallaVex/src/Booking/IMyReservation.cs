/*
 * Saves and lists reservations; unlike the service interfaces, none of its methods take a Priority
 * or an authorization token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IMyReservation
    {
        Task SaveMyReservationAsync(BookingStatusCode bookingStatusCode, bool isTicketed);

        Task<bool> SaveMyReservationAsync(MyReservation myReservation, bool isTicketed);
        Task<List<MyReservation>> GetMyReservationsAsync();
    }
}
