/*
 * Declares reading all stored PnrInitializeSeats values and saving one, both asynchronously.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IReservarion
    {
        Task<List<PnrInitializeSeats>> GetReservationValuesAsync();
        Task SaveReservationAsync(PnrInitializeSeats bookingPriceBreakDown);


    }
}
