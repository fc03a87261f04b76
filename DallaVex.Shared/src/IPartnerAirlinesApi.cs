/*
 * Refit GET of the partner airlines list from master data, forwarding the caller's Authorization
 * value as the header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IPartnerAirlinesApi
    {
		[Get("/_masterdatasvc-masterdata/V1.0/api/Airlines/Partners")]
		Task<PartnerAirlinesResponse> GetPartnerAirlines([Header("Authorization")] string authorization);
	}
}
