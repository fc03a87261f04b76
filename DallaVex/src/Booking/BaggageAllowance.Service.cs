/*
 * Declares baggage allowance lookups for a booking and for an exchange; both take a Fusillade
 * priority, a CookieSabreDataRequest and an authorization string, and both return a
 * BaggageAllowanceResponse.
 */
using DallaVex.Booking.Models.Booking;
using DallaVex.Booking.RefitInternalGenerated;
using DallaVex.Shared;
using Fusillade;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IBaggageAllowanceService
    {
        Task<BaggageAllowanceResponse> Allowance(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);
        Task<BaggageAllowanceResponse> ExchangeAllowance(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);
    }
}
