/*
 * Refit client for the LCR eligibility check; it posts a UserLoginRes object as the body and sends
 * the token as the Authorization header.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ILCRApi
    {
        [Post("/loyality-profileapi/api/LCREligibility/IsEligible")]
        Task<LCREligibilityResponse> GetLCR(
                [Body]UserLoginRes LcrRequest,
            [Header("Authorization")] string authorization);
    }
}
