/*
 * Refit client for the flight exchange flow, from initializing an exchange through searching,
 * selecting flights, seats and paying. Every method posts its request object as the body and puts
 * the token string in the Authorization header. The class-level Headers attribute adds a JSON
 * Accept header to each call. Most routes sit under the flightexchange prefix; the two exceptions
 * are noted on their methods.
 */
using DallaVex.Booking.Exchange;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IExchangeApi
    {
        [Post("/flightexchange-exchangeapi/V1.0/api/Availability/Initialize")]
        Task<ExchangeInitializeResponse> InitializeExchange([Body]ExchangeInitializeRequest exchangeInitializeRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/Availability/SearchFlights")]
        Task<ExchangeSearchFinalResponse> SearchExchangeAvailableFlights([Body]ExchangeSearchFlightRequest exchangeSearchFlightRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/Availability/GetFareRule")]
        Task<SegmentFareRuleResponse> GetSegmentFareRule([Body]CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/Availability/SelectFlights")]
        Task<SelectFlightResponse> SelectExchangeFlights([Body]SelectFlightRequest selectFlightRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// This route sits under the flightbooking prefix rather than flightexchange, so it reaches
        /// the booking service's fare compare endpoint.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Booking/GetFareCompare")]
        Task<GetFareCompareResponse> GetFareCompare([Body]GetFareCompareRequest getFareCompareRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/PaymentOption/GetPaymentOption")]
        Task<PaymentOptionResponse> GetPaymentOptions([Body]PaymentOptionRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// The parameter is named paymentOptionRequest but is a PurchaseRequest; Refit sends
        /// whatever object is passed as the body, whatever the name.
        /// </summary>
        [Post("/flightexchange-exchangeapi/V1.0/api/Purchase/Purchase")]
        Task<PurchaseResponse> Purchase([Body]PurchaseRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/SeatMap/GetSeatMap")]
        Task<SeatMapResponse> GetSeatMap([Body]CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        [Post("/flightexchange-exchangeapi/V1.0/api/SeatSelect/SelectSeat")]
        Task<SeatSelectResponse> SelectSeatMap([Body]SeatSelectRequest seatSelectRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Posts to the IATAPay service rather than the exchange service; IPaymentApi.IATAPurchase
        /// declares the same route with the same request and response types.
        /// </summary>
        [Post("/iatapayapi-iatapayapi/v1.0/api/IATAPay/purchase")]
        Task<PurchaseResponse> IATAPurchase([Body]PurchaseRequest purchaseRequest, [Header("Authorization")] string authorization);

    }
}
