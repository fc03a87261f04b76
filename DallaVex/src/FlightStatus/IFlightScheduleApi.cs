/*
 * Refit contract that POSTs a schedule request as the JSON body, with an Authorization header, and
 * expects a JSON schedule response.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.FlightStatus
{
    [Headers("Accept: application/json")]
    public interface IFlightScheduleApi
    {
        [Post("/flightstatus-flightscheduleapi/V1.0/api/FlightSchedule/ByRoute")]
        Task<AllFlightScheduleResponse> GetFlightSchedule([Body] FlightScheduleRequest flightScheduleRequest, [Header("Authorization")] string authorization);
    }
}
