/*
 * Country dialing codes: the service adds a Fusillade priority, and ICountryPhoneCodeApi is the
 * Refit master-data GET that sends the caller's string as the Authorization header.
 */
using System.Threading.Tasks;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public interface ICountryPhoneCodeService
    {
        Task<CountryPhoneCodesResponse> GetCountryPhoneCodeAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface ICountryPhoneCodeApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/CountriesPhoneCode/GetCountriesPhoneCode")]
        Task<CountryPhoneCodesResponse> GetCountryCodes([Header("Authorization")]string authorization);
    }
}
