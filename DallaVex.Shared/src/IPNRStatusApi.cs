/*
 * Refit contract that posts a PNRStatusRequest as the JSON body to the itinerary-read PNR status
 * route; unlike most APIs here it sends no Authorization header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IPNRStatusApi
    {
        [Post("/TravelItineraryReadAPI/V2.0/api/TravelItineraryRead/PNRStatus")]
        Task<PNRStatusResponse> GetPNRStatus([Body] PNRStatusRequest PNRStatusRequest);
    }
}
