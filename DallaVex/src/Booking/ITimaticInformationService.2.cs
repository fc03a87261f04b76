/*
 * Declares the Timatic health and visa lookup, which takes a Fusillade priority, the request and
 * an authorization value.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ITimaticInformationService
    {
        Task<TimaticVisaAndHealthResponse> GetTimaticInformationAsync(Priority priority, TimaticVisaAndHealthRequest timaticInformationRequest,string authorization);
    }
}
