/*
 * Service form of the mobile configuration fetch; both arguments have defaults, UserInitiated
 * priority and a fixed header string, so it can be called with no arguments.
 */
using Fusillade;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    public interface IVoiceConfigService
    {
        Task<VoiceConfigResponse> GetVoiceConfigAsync(Priority priority = Priority.UserInitiated, [Header("Authorization")] string authorization = "Bearer OAUTH-TOKEN");
    }
}
