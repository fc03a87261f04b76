/*
 * Airport lists: IAirportService offers full, departure and arrival lists with favorites, plus
 * caches of recent and favorite airports. IAirportListApi is the Refit client for the single
 * master-data GET that returns the full list, with the caller's string sent as the Authorization
 * header.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public interface IAirportService
    {
        Task<AirportsResponse> GetAllAirportListWithFavoriteAsync(Priority priority, string authorization);
        /// <summary>
        /// The departure list takes the arrival airport already chosen, and the arrival list below
        /// takes the chosen departure, so each side is built against the other.
        /// </summary>
        Task<AirportsResponse> GetDepartureAirportListWithFavoriteAsync(Priority priority, Airport selectedArrivalAirport, string authorization);
        Task<AirportsResponse> GetArrivalAirportListWithFavoriteAsync(Priority priority, Airport selectedDepartureAirport, string authorization);
        Task<AirportsResponse> GetOnlyFavoriteDepartureAirportAsync(Priority priority, Airport selectedArrivalAirport);
        Task<AirportsResponse> GetOnlyFavoriteArrivalAirportAsync(Priority priority, Airport selectedDepartureAirport);
        /// <summary>
        /// Each cache method takes the picked airport and returns a list of airports.
        /// </summary>
        Task<List<Airport>> CacheRecentAirportsAsync(Airport selectedAirport);
        Task<List<Airport>> CacheFavoriteDepartureAirportsAsync(Airport selectedAirport);
        Task<List<Airport>> CacheFavoriteArrivalAirportsAsync(Airport selectedAirport);
        Task<List<Airport>> ClearCacheRecentAirportsAsync(Airport selectedAirport);
        Task<AirportsResponse> GetAllAirportsAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IAirportListApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/Airport/GetAirportList")]
        Task<AirportsResponse> GetAirports([Header("Authorization")]string authorization);
    }
}
