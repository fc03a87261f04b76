/*
 * Internal counterpart of ILCRApi.GetLCR that adds a Fusillade Priority to the eligibility check.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    internal interface ILCRService
    {
        Task<LCREligibilityResponse> GetLCRAsync(Priority priority, UserLoginRes LcrRequest, string authorization);
    }
}
