/*
 * Location lookups: IGeoLocationService puts a Fusillade priority on each IGeoLocationApi call.
 * One call searches geolocation and the other sends a CurrentLocationRequest, and both send an
 * Authorization header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IGeoLocationService
    {
        Task<GeoLocationResponse> GetGeoLocationAsync(Priority priority, [Header("Authorization")] string authorization);
        Task<CurrentLocationResponse> GetCurrentLocationAsync(CurrentLocationRequest currentLocationRequest, Priority priority, [Header("Authorization")] string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IGeoLocationApi
    {
        [Get("/v1.0/api/GeoLocation/Search")]
        Task<GeoLocationResponse> GetGeoLocationAsync([Header("Authorization")] string authorization);

        /// <summary>
        /// A GET carries no body, so Refit sends the request object's properties as query
        /// parameters.
        /// </summary>
        [Get("/notificationapi-notificationapi/v1.0/api/MembershipReminder/SaveCarNotification")]
        Task<CurrentLocationResponse> GetCurrentLocationAsync(CurrentLocationRequest currentLocationRequest, [Header("Authorization")] string authorization);
    }
}
