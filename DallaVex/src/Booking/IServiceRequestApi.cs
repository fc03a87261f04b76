/*
 * Declares a Refit client that gets the service request list from master data as JSON, with an
 * Authorization header.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IServiceRequestApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/ServiceRequest/List")]
        Task<ServiceRequestResponse> GetServiceRequest([Header("Authorization")] string authorization);
    }
}
