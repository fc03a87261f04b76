/*
 * Booking token fetch: IAccessTokenService takes a Fusillade priority, and IAccessTokenApi is the
 * Refit contract that posts the request form-url-encoded to /connect/token.
 */
using Refit;
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface IAccessTokenService
    {
        Task<AccessTokenResponse> GetBookingAccessTokenAsync(Priority priority, AccessTokenRequest accessTokenRequest);
    }

    [Headers("Accept: application/json")]
    public interface IAccessTokenApi
    {
        [Post("/connect/token")]
        Task<AccessTokenResponse> GetBookingAccessToken([Body(BodySerializationMethod.UrlEncoded)] AccessTokenRequest accessToken);
    }
}
