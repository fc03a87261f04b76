/*
 * Declares an asynchronous pair for booking price breakdowns: a getter that returns a list of
 * BookingPriceList, and a save that takes one BookingPriceList.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Fusillade;
using DallaVex.Booking.Models.Booking;

namespace DallaVex.Booking
{
    public interface IBookingPriceBreakDown
    {
        Task<List<BookingPriceList>> GetBookingPriceBreakDownAsync();

        Task SaveBookingPriceBreakDownAsync(BookingPriceList bookingPriceBreakDown);
    }
}
