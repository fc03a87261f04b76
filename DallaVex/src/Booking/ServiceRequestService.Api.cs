/*
 * Exposes the service-request Refit client through three getters named after Fusillade's priority
 * levels.
 */
using Fusillade;
using Refit;
using DallaVex.Booking.Models.Booking;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiServiceRequestService
    {
        IServiceRequestApi Speculative { get; }
        IServiceRequestApi UserInitiated { get; }
        IServiceRequestApi Background { get;  }
    }
}
