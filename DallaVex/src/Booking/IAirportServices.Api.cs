/*
 * Declares asynchronous calls to fetch an airport service schedule and to select a service, each
 * taking a Fusillade priority, a request model and an authorization string.
 */
using DallaVex.Booking.Abstractions.Booking;
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models.Booking;
using Fusillade;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IAirportServices_Service
    {
        Task<GetScheduleResponse> GetServiceScheduleAsync(Priority priority, AirportServicesReq pnr, string authorization);
        Task<ServiceSelectResponse> SelectServiceAsync(Priority priority, SelectAirportServiceRequest selectServiceRequest, string authorization);
    }
}
