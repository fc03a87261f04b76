/*
 * Contract implemented by FlightStatusService for the two flight status lookups. Each takes a
 * request priority, a request body and the Authorization value, and the implementation reports
 * failures to the user instead of throwing.
 */
using Fusillade; //3rd party library
using Refit;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public interface IFlightStatusService
    {
        Task<BulkFlightStatusResponse> FlightStatusByFlightNumberAsync(Priority priority,
                                                                       FlightStatusByFlightNoReq flightStatusByFlightNoReq,
                                                                       string authorization);

        Task<FinalFlightStatusByRouteResponse> FlightStatusByRouteAsync(Priority priority, FlightStatusByRouteReq flightStatusByRouteReq, string authorization);
    }
}
