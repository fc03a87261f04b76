/*
 * Asynchronously supplies a reservation's itinerary entries as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IItinerary
    {
        Task<List<MyReservationItinerary>> GetItinerariesAsync();
    }
}
