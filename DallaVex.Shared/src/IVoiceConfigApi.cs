/*
 * Refit GET of mobile configuration from master data into a VoiceConfigResponse, forwarding
 * Authorization.
 */
using System.Threading.Tasks;
using  Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IVoiceConfigApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/Mobile/GetConfigs")]
        Task<VoiceConfigResponse> GetVoiceConfigAsync([Header("Authorization")] string authorization);
    }
}
