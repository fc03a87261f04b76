/*
 * Declares the booking-flow calls as asynchronous methods. Most take a Fusillade Priority, a
 * request object and an authorization string, and return a typed response task. Two calls take no
 * request object, only the priority and the token.
 */
using Fusillade;
using DallaVex.Shared;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IBookingService
    {
        Task<SearchFinalResponse> SearchAvailableFlightsAsync(Priority priority, SearchRequest searchRequest, string authorization);

        /// <summary>
        /// Has the same parameter and return types as SearchAvailableFlightsAsync, so callers pick
        /// between the two by name rather than by signature.
        /// </summary>
        Task<SearchFinalResponse> SearchContextAvailableFlightsAsync(Priority priority, SearchRequest searchRequest, string authorization);
        Task<SelectFlightResponse> SelectFlightAsync(Priority priority, SelectFlightRequest selectFlightRequest, string authorization);

        Task<PassengerResponse> PostPassengerInformationAsync(Priority priority, PassengerRequest passengerRequest, string authorization);

        /// <summary>
        /// Fare rules, segment fare rules and the seat map all take the same CookieSabreDataRequest
        /// type.
        /// </summary>
        Task<GetFareRuleResponse> GetFareRuleAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<GetFareCompareResponse> GetFareCompareAsync(Priority priority, GetFareCompareRequest getFareCompareRequest, string authorization);

        Task<SegmentFareRuleResponse> GetSegmentFareRulesAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<BrandCompareFareResponse> GetBrandFareCompareAsync(Priority priority, string authorization);

        Task<ProhibitedCardResponse> GetProhibitedOriginsAndPaymentOptionsAsync(Priority priority, string authorization);
        Task<SeatMapResponse> GetSeatMapAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<SeatSelectResponse> SelectSeatMapAsync(Priority priority, SeatSelectRequest seatSelectRequest, string authorization);

        /// <summary>
        /// Returns the same SelectFlightResponse type as SelectFlightAsync, although its request is
        /// a GetCurrentPriceRequest.
        /// </summary>
        Task<SelectFlightResponse> GetLatestPriceBreakDownAsync(Priority priority, GetCurrentPriceRequest CookieSabreData, string authorization);
    }
}
