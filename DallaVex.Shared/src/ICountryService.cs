/*
 * Country list: the service takes a Fusillade priority and a token, and ICountryApi is the Refit
 * GET that sends that token as the Authorization header.
 */
using System.Threading.Tasks;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public interface ICountryService
    {
        Task<CountriesResponse> GetCountriesAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface ICountryApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/Country/list")]
        Task<CountriesResponse> GetCountries([Header("Authorization")]string authorization);
    }
}
