/*
 * Saves a reservation together with its ticketed flag; the Task yields a bool result.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IMyReservation
    {
        Task<bool> SaveMyReservationAsync(MyReservation myReservation, bool isTicketed);
    }
}
