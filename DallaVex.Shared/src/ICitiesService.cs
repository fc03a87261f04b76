/*
 * Gets cities for a country code and a state code at a Fusillade priority.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface ICitiesService
    {
        Task<CityByStateCountryRes> GetCitiesAsync(Priority priority, string countryCode, string stateCode);
    }
}
