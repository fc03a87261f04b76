/*
 * Cheapest-fare lookup taking a Fusillade Priority, a search request and a token; both methods
 * have identical parameter and return types and differ only in name.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ICheapestFaresService
    {
        Task<LowestFareSearchResponse> GetAllCheapestFares(Priority priority, LowestFareSearchRequest lowestFareSearchRequest, string authorization);

        Task<LowestFareSearchResponse> GetAllCheapestFaresAsync(Priority priority, LowestFareSearchRequest lowestFareSearchRequest, string authorization);
    }
}
