/*
 * Builds a reservation's ticket number list for the base page. Passenger details from every
 * itinerary document are merged, entries without a ticket number are dropped, and duplicates are
 * grouped by ticket number.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace DallaVex.Booking
{
    /// <summary>
    /// The ticket numbers of the passengers of a stored reservation, read from its itinerary
    /// documents.
    /// </summary>
    public class ShowTicketNumbersPage : PassengerTicketNumberPage
    {
        /// <summary>
        /// A null reservation or document list gives an empty list. Each ticket appears once, named
        /// by its first entry's FullName, or LastName/FirstName when that is null.
        /// </summary>
        public ShowTicketNumbersPage(MyReservation myReservation)
            : base(new ObservableCollection<PassengerTicketNumberList>(
                (myReservation?.PassengerItineraryDocs ?? Enumerable.Empty<PassengerItineraryDoc>().ToList())
                .Where(d => d?.paxDetails != null)
                .SelectMany(d => d.paxDetails)
                .Where(p => p != null && !string.IsNullOrEmpty(p.eticketNumber))
                .GroupBy(p => p.eticketNumber)
                .Select(g => new PassengerTicketNumberList { FullName = g.First().FullName ?? $"{g.First().LastName}/{g.First().FirstName}", TicketNumber = g.Key })))
        {
        }
    }
}
