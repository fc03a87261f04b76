/*
 * Declares fetching the service request list with a Fusillade priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IServiceRequestService
    {
        Task<ServiceRequestResponse> GetServiceRequestAsync(Priority priority, string authorization);
    }
}
