/*
 * Loyalty login: the service adds a Fusillade priority, and ILogInApi is the Refit POST that sends
 * the login request as the serialized body with an Authorization header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface ILogInService
    {
        Task<SelroriaLoginResponse> WebLogInAsync(Priority priority, SelroriaLoginRequest selroriaLoginRequest,
            string authorization);
    }

    [Headers("Accept: application/json")]
    public interface ILogInApi
    {
        [Post("/loyality-profileapi/V1.0/api/DrareviaMile/Login")]
        Task<SelroriaLoginResponse> WebLogin([Body] SelroriaLoginRequest selroriaLoginRequest, [Header("Authorization")] string authorization);
    }
}
