/*
 * Service form of the state and state/province lookups, each with a Fusillade Priority; it has no
 * city call, and the states lookup takes no authorization.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface IStateService
    {
        Task<StateCityByCountryRes> GetStatesAsync(Priority priority, string countryCode);

        Task<StateProvinceResponse> GetStateProvinceAsync(Priority priority, string authorization);

    }
}
