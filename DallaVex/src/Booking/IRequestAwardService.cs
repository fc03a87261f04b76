/*
 * Declares sending an award request with a Fusillade priority, returning the OperationResult.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IRequestAwardService
    {
        Task<OperationResult> GetAllRequestAwardAsync(Priority priority, SelroRiaAwardRequest requestAwardRequest, string authorization);
    }
}
