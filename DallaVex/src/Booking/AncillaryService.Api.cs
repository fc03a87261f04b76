/*
 * Exposes the ancillary Refit client through three getters, one for each of Fusillade's
 * Speculative, UserInitiated and Background priorities.
 */
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Booking.Models.Booking;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiAncillaryService
    {
        IAncillaryApi Speculative { get; }
        IAncillaryApi UserInitiated { get; }
        IAncillaryApi Background { get; }
    }
}
