/*
 * Exposes the airport-services Refit client through three getters named after Fusillade's request
 * priority levels.
 */
using DallaVex.Booking.Models.Booking;
using Fusillade;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiAirportServices_Service
    {
        IAirportServicesApi Speculative { get; }
        IAirportServicesApi UserInitiated { get; }
        IAirportServicesApi Background { get; }
    }
}
