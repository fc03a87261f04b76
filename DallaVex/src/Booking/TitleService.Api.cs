/*
 * Exposes the title Refit client through three getters named after Fusillade's priority levels.
 */
using Fusillade;
using Refit;
using DallaVex.Booking.Models.Booking;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiTitleService
    {
        ITitleApi Speculative { get; }
        ITitleApi UserInitiated { get; }
        ITitleApi Background { get; } 
    }
}
