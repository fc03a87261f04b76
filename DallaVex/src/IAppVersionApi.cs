/*
 * Defines the app platform numbers and a Refit client that asks the master data API for version
 * info, given an app version and a platform.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex
{
    public enum AppPlatform
    {
        Android = 1,
        IOS = 2,
        // Other spellings the payment code uses (same values).
        ANDROID = Android, Ios = IOS, iOS = IOS
    }

    [Headers("Accept: application/json")]
    public interface IAppVersionApi
    {
        /// <summary>
        /// The version and platform carry no attribute, so Refit sends them as query parameters.
        /// </summary>
        [Get("/_masterdatasvc-masterdata/V1.0/api/ApplicationVersion/ByVersionAndAppPlatform")]
        Task<AppVersionResponse> GetLatestAppVersionInfo(string appVersion, AppPlatform appPlatform, [Header("Authorization")] string authorization);
    }
}
