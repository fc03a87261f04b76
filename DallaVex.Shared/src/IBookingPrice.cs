/*
 * Asynchronously supplies a reservation's total booking price entries as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IBookingPrice
    {
        Task<List<MyReservationTotalBookingPrice>> GetBookingPriceAsync();
    }
}
