/*
 * Refit GET of airport office email entries from master data, returned as an
 * AwardAirportOfficeResponse.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IRequestAwardOfficeApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/AirportOfficeEmails/GetOfficeEmails")]
        Task<AwardAirportOfficeResponse> GetOfficeList([Header("Authorization")] string authorization);
    }
}
