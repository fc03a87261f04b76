/*
 * Exposes the booking Refit client, IBookingApi, through three getters named after Fusillade's
 * priority levels.
 */
using DallaVex.Booking.Models.Booking;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiBookingService
    {
        IBookingApi Speculative { get; }
        IBookingApi UserInitiated { get; }
        IBookingApi Background { get; }
    }
}
