/*
 * Refit lookups of states, cities and the master-data state/province list. GetStates and GetCities
 * have string parameters outside the route, so Refit sends them as the query values countryCode
 * and stateCode. Only the state/province call forwards an Authorization header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IStateApi
    {
        [Get("/api/MetaDataAPI/State")]
        Task<StateCityByCountryRes> GetStates(string countryCode);

        [Get("/api/MetaDataAPI/City")]
        Task<CityByStateCountryRes> GetCities(string countryCode, string stateCode);

        [Get("/_masterdatasvc-masterdata/V1.0/api/StateProvince/list")]
        Task<StateProvinceResponse> GetStateProvince([Header("Authorization")] string authorization);

    }
}
