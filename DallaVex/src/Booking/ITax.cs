/*
 * Declares reading a list of MyReservationTax entries asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ITax
    {
        Task<List<MyReservationTax>> GetTaxesAsync();
    }
}
