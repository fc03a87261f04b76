/*
 * Payment operations that mirror IPaymentApi, one method per route. Each adds a Fusillade Priority
 * ahead of the request and token and returns the same response type as its route. Only the FloCash
 * countries lookup takes no request object. FloCashPurchaseExchange, GetTravelBankPaymentOption
 * and TravelBankLogin have no Async suffix, although they return tasks like the rest.
 */
using DallaVex.Booking.Models.Payment;
using DallaVex.Booking.Models.Payment.SDK;
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IPaymentService
    {
        /// <summary>
        /// Counterpart of the installments route; the Refit method names its InstallmentsRequest
        /// parameter installmentsResponse, while this one names it installmentsRequest.
        /// </summary>
        Task<InstallmentsResponse> SubmitInstallmentPaymentRequestAsync(Priority priority, InstallmentsRequest installmentsRequest, string authorization);

        Task<PaymentOptionResponse> GetPaymentOptionsAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization);

        Task<PaymentOptionAWARDResponse> GetAwardPaymentOptionsAsync(Priority priority, CookieSabreDataRequest cookieSabreDataRequest, string authorization);

        /// <summary>
        /// Counterpart of the BNPL options route, taking a GetPNPLOptionsRequest and returning
        /// GetPNPLOptionsResponse.
        /// </summary>
        Task<GetPNPLOptionsResponse> GetBNPLPaymentOptionsAsync(Priority priority, GetPNPLOptionsRequest getPNPLOptionsRequest, string authorization);

        Task<PurchaseResponse> PurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);

        /// <summary>
        /// Counterpart of the HoldBNPL route; it shares PurchaseRequest and PurchaseResponse with
        /// PurchaseAsync and IATAPurchaseAsync, so the method chosen decides the route.
        /// </summary>
        Task<PurchaseResponse> PurchaseBNPLAsync(Priority priority, PurchaseRequest paymentOptionRequest, string authorization);

        Task<FloCashOrderResponse> FloCashPurchaseBNPLAsync(Priority priority, FloCashPurchaseRequest floCashPurchaseBNPLRequest, string authorization);

        Task<FloCashOrderResponse> SubmitFlowCashPaymentDetailAsync(Priority priority, FloCashPurchaseRequest floCashPurchaseRequest, string authorization);

        Task<FloCashOrderResponse> FloCashPurchaseExchange(Priority priority, FloCashPurchaseRequest floCashPurchaseRequest, string authorization);

        Task<FlocashPaymentOptionsCountriesResponse> GetFlocashPaymentOptionsCountriesResponseAsync(Priority priority, string authorization);

        Task<TelveRiaPaymentResponse> SubmitTelveRiaPaymentDetailAsync(Priority priority, InitializeRequest initializeRequest, string authorization);

        /// <summary>
        /// The TelveRia SDK initialization comes before the update transaction call.
        /// </summary>
        Task<TelveRiaSDKPaymentResponse> SubmitTelveRiaSDKPaymentDetailAsync(Priority priority, TelveRiaSDKPaymentRequest telveRiaSDKPaymentRequest, string authorization);

        /// <summary>
        /// Counterpart of the UpdateTransaction route, taking an UpdateTransactionRequest and
        /// returning UpdateTransactionResponse.
        /// </summary>
        Task<UpdateTransactionResponse> SubmitTelveRiaSDKUpdateTransactionAsync(Priority priority, UpdateTransactionRequest updateTransactionRequest, string authorization);

        /// <summary>
        /// Counterpart of the TelveRia exchange route, whose body is an InitializeExchangeRequest
        /// rather than the InitializeRequest that SubmitTelveRiaPaymentDetailAsync takes.
        /// </summary>
        Task<TelveRiaPaymentResponse> SubmitTelveRiaExchangePaymentDetailAsync(Priority priority, InitializeExchangeRequest initializeExchangeRequest, string authorization);

        Task<TravelBankResponse> GetTravelBankPaymentOption(Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization);
        Task<TravelBankLoginResponse> TravelBankLogin(Priority priority, TravelBankLoginRequest travelBankLoginRequest, string authorization);

        Task<PurchaseResponse> IATAPurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);
        /// <summary>
        /// Counterpart of the FlyGate purchase route; it takes a FloCashPurchaseRequest, the same
        /// type the FloCash methods use, but returns FlyGateResponse.
        /// </summary>
        Task<FlyGateResponse> SubmitFlyGatePaymentDetailAsync(Priority priority, FloCashPurchaseRequest floCashPurchaseRequest, string authorization);

        Task<FlyGateResponse> FlyGatePurchaseBNPLAsync(Priority priority, FloCashPurchaseRequest floCashPurchaseBNPLRequest, string authorization);

        Task<FlyGatePurchaseRedirectResponse> FlyGatePurchaseRedirectAsync(Priority priority, FlyGatePurchaseRedirectRequest flyGatePurchaseRedirectForwardRequest, string authorization);
    }
}
