/*
 * Refit declaration of the lowest-fare search: a POST that asks for JSON, sends the request object
 * as the body and puts the token string in the Authorization header.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ICheapestFaresListApi
    {
        [Post("/lowestfaresearch-lowestfaresearch/V1.0/api/LowestFare/Search")]
        Task<LowestFareSearchResponse> GetCheapestFares(
            [Body]LowestFareSearchRequest lowestFareSearchRequest,
            [Header("Authorization")] string authorization);
    }
}
