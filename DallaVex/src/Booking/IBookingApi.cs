/*
 * Refit interface for the booking flow: availability search, flight selection, passenger details,
 * fare rules and comparisons, seat maps and a price refresh. Every call asks for JSON and carries
 * the caller's Authorization string. The POST calls send their request object as the body, while
 * the two GET calls read master data and take only the header.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IBookingApi
    {
        [Post("/flightbooking-bookingapi/V1.0/api/Availability/Search")]
        Task<SearchFinalResponse> SearchAvailableFlights([Body] SearchRequest searchRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Uses the same body and response types as SearchAvailableFlights, but posts to the
        /// SearchContext path.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Availability/SearchContext")]
        Task<SearchFinalResponse> SearchContextAvailableFlights([Body] SearchRequest searchRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/Availability/SelectFlight")]
        Task<SelectFlightResponse> SelectFlight([Body] SelectFlightRequest selectFlightRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Posts to the V2.0 passenger path, while the other booking-api calls here use V1.0.
        /// </summary>
        [Post("/flightbooking-bookingapi/V2.0/api/Passanger/AddPassangerInfo")]
        Task<PassengerResponse> PostPassengerInformation([Body] PassengerRequest passengerRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// GetSegmentFareRules below posts the same body type to this same path; only the type the
        /// JSON response is read into differs.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Booking/GetFareRule")]
        Task<GetFareRuleResponse> GetFareRule([Body] CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/Booking/GetFareCompare")]
        Task<GetFareCompareResponse> GetFareCompare([Body] GetFareCompareRequest getFareCompareRequest, [Header("Authorization")] string authorization);

        [Get("/_masterdatasvc-masterdata/V1.0/api/FareCompare/List")]
        Task<BrandCompareFareResponse> GetBrandFareCompare([Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/Booking/GetFareRule")]
        Task<SegmentFareRuleResponse> GetSegmentFareRules([Body] CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Get("/_masterdatasvc-masterdata/V1.0/api/Card/Prohibited")]
        Task<ProhibitedCardResponse> GetProhibitedOriginsAndPaymentOptions([Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/SeatMap/GetSeatMap")]
        Task<SeatMapResponse> GetSeatMap([Body] CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/SeatSelect/SelectSeat")]
        Task<SeatSelectResponse> SelectSeatMap([Body] SeatSelectRequest seatSelectRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Returns a SelectFlightResponse, the same type that SelectFlight produces.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Pricing/GetLatestPriceBreakDown")]
        Task<SelectFlightResponse> GetLatestPriceBreakDown([Body] GetCurrentPriceRequest CookieSabreData, [Header("Authorization")] string authorization);
    }
}
