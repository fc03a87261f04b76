/*
 * Refit interface with two allowance lookups that share request and response types. One posts to
 * the booking API path and the other to the exchange API path, and the caller supplies the
 * Authorization header for both.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IBaggageAllowanceApi
    {
        [Post("/flightbooking-bookingapi/V1.0/api/Bag/GetAllowance")]
        Task<BaggageAllowanceResponse> Allowance(CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/api/Bag/GetAllowance")]
        Task<BaggageAllowanceResponse> ExchangeAllowance(CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);
    }
}
