/*
 * Service form of the PNR status call, adding a Fusillade Priority that ranks the request.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IPNRStatusService
    {
        Task<PNRStatusResponse> GetPNRStatusAsync(Priority priority, PNRStatusRequest PNRStatusRequest);
    }
}
