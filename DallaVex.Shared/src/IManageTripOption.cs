/*
 * Manage-trip seat setup: three async methods each take the same InitializeSeatsMTOResponse to
 * prepare the itinerary, the reservation and the total price.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IManageTripOption
    {
        Task PrepareItinerarySeatMTOAsync(InitializeSeatsMTOResponse initSeatsMTOResponse);
        Task PrepareReservationSeatMTO(InitializeSeatsMTOResponse initSeatsMTOResponse);
        Task PrepareTotBookingPriceSeatMTOAsync(InitializeSeatsMTOResponse initSeatsMTOResponse);
    }
}
