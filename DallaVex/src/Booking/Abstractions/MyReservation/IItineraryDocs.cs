/*
 * Declares async access to My Reservation itinerary documents: read all, delete by PNR, and save
 * either from a booking status code or from a ready document.
 */
using DallaVex.Booking.Models.MyReservation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.MyReservation
{
    public interface IItineraryDocs
    {
        Task<List<MyReservationItineraryDocs>> GetItinerariesAsync();
        Task<bool> DeleteMyItineraryDocsAsync(string PNR);
        Task SaveItineraryDocsAsync(BookingStatusCode bookingStatusCode);
        Task<bool> SaveItineraryDocsAsync(MyReservationItineraryDocs myReservationItineraryDocs);
    }
}
