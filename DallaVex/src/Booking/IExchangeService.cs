/*
 * Asynchronous exchange operations that mirror IExchangeApi, one method per route. Each adds a
 * Fusillade Priority ahead of the request and token, and keeps its route's request and response
 * types.
 */
using DallaVex.Booking.Exchange;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IExchangeService
    {
        Task<ExchangeInitializeResponse> InitializeExchangeAsync(Priority priority, ExchangeInitializeRequest exchangeInitializeRequest, string authorization);

        Task<ExchangeSearchFinalResponse> SearchExchangeAvailableFlightsAsync(Priority priority, ExchangeSearchFlightRequest exchangeSearchFlightRequest, string authorization);

        Task<SelectFlightResponse> SelectExchangeFlightsAsync(Priority priority, SelectFlightRequest selectFlightRequest, string authorization);

        Task<SegmentFareRuleResponse> GetSegmentFareRuleAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<GetFareCompareResponse> GetFareCompareAsync(Priority priority, GetFareCompareRequest getFareCompareRequest, string authorization);

        Task<PaymentOptionResponse> GetPaymentOptionsAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization);

        /// <summary>
        /// Counterpart of IExchangeApi.Purchase, declared under the name PurchaseAync;
        /// implementations and callers must use exactly that name.
        /// </summary>
        Task<PurchaseResponse> PurchaseAync(Priority priority, PurchaseRequest paymentOptionRequest, string authorization);

        Task<SeatMapResponse> GetSeatMapAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        Task<SeatSelectResponse> SelectSeatMapAsync(Priority priority, SeatSelectRequest seatSelectRequest, string authorization);

        /// <summary>
        /// Counterpart of IExchangeApi.IATAPurchase, whose route goes to the IATAPay service rather
        /// than the exchange service.
        /// </summary>
        Task<PurchaseResponse> IATAPurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);

    }
}
