/*
 * Refit interface for two airport-services POST calls: one fetches a schedule and one selects a
 * service. Each call sends its request object as the body, asks for JSON and passes the caller's
 * Authorization string as a header.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IAirportServicesApi
    {
        [Post("/managetrip-managetripapi/api/AirportServices/GetSchedule")]
        Task<GetScheduleResponse> GetSchedule([Body] AirportServicesReq pnr, [Header("Authorization")] string authorization);

        [Post("/managetrip-managetripapi/api/AirportServices/SelectService")]
        Task<ServiceSelectResponse> SelectService([Body] SelectAirportServiceRequest selectServiceRequest, [Header("Authorization")] string authorization);
    }
}
