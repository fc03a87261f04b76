/*
 * Declares sending an SFTA request with a priority and authorization value.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ISFTAService
    {
        Task<OperationResult> GetSFTA(Priority priority, SFTARequest sFTARequest, string authorization);
    }
}
