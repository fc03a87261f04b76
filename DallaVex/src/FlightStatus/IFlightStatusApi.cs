/*
 * Refit contract for the two flight status POST endpoints, by flight number and by route. Each
 * call sends its request as the body and the caller's token in the Authorization header, and asks
 * for JSON back.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.FlightStatus
{
    [Headers("Accept: application/json")]
    public interface IFlightStatusApi
    {
        [Post("/flightstatus-flightstatusapi/V1.0/api/FlightStatus/ByFlightNumber")]
        Task<BulkFlightStatusResponse> FlightStatusByFlightNumber([Body] FlightStatusByFlightNoReq flightStatusByFlightNoReq,
                                                                            [Header("Authorization")] string authorization);

        [Post("/flightstatus-flightstatusapi/V1.0/api/FlightStatus/ByRoute")]
        Task<FinalFlightStatusByRouteResponse> FlightStatusByRoute([Body] FlightStatusByRouteReq flightStatusByRouteReq, [Header("Authorization")] string authorization);
    }
}
