/*
 * Service form of the token refresh, adding a Fusillade Priority before the authorization string.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
   public interface IRefreshTokenService
    {
        Task<AccessTokenResponse> GetBookingRefreshTokenAsync(Priority priorty, string authorization);
    }
}
