/*
 * Nationalities: the service adds a Fusillade priority, and INationalityApi is the Refit
 * master-data GET that sends the given string as the Authorization header.
 */
using System.Threading.Tasks;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public interface INationalityService
    {
        Task<NationalitiesResponse> GetNationalitiesAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface INationalityApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/Nationality/GetNationality")]
        Task<NationalitiesResponse> GetNationalities([Header("Authorization")]string authorization);
    }
}
