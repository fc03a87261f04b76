/*
 * Refit POST that trades the Authorization header value for an AccessTokenResponse; no body is
 * sent.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
   [Headers("Accept: application/json")]
    public interface IRefreshTokenApi
    {
        [Post("/Access/AuthenticationAPI/V1.0/api/Tokens/refresh")]
        Task<AccessTokenResponse> GetBookingRefreshToken([Header("Authorization")] string authorization); 
    }
}
