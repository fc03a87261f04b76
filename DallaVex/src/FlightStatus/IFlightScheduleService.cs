/*
 * Contract for fetching flight schedules, taking a request priority, the request body and the
 * Authorization header value that is passed through to the API.
 */
using Fusillade; //3rd party library
using Refit;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public interface IFlightScheduleService
    {
        Task<AllFlightScheduleResponse> GetFlightScheduleAsync(Priority priority,
                                                         FlightScheduleRequest flightScheduleRequest,
                                                         string authorization);
    }
}
