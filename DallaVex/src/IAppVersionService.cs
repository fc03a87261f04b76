/*
 * Declares the service that fetches version info for an app version and platform at a chosen
 * Fusillade priority.
 */
using Fusillade;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface IAppVersionService
    {
        Task<AppVersionResponse> GetLatestAppVersionInfo(Priority priority, string version, AppPlatform appPlatform, string authorization);
    }
}
