/*
 * Declares the service that takes a Fusillade priority, a Timatic request and an authorization
 * string, and returns the response asynchronously.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ITimaticInformationService
    {
        Task<TimaticVisaAndHealthResponse> GetTimaticInformationAsync(Priority priority, TimaticVisaAndHealthRequest timaticInformationRequest, string authorization);
    }
}
