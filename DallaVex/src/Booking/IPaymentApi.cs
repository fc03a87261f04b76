/*
 * Refit client for the booking payment step: option lookups, standard and BNPL purchases, and the
 * FloCash, TelveRia, FlyGate, IATAPay and travel bank routes. The class-level Headers attribute
 * asks for JSON on every call, and every method sends its token string as the Authorization
 * header. Requests go to several separate services, told apart by the first route segment, and the
 * route version differs between calls.
 */
using DallaVex.Booking.Models.Payment;
using DallaVex.Booking.Models.Payment.SDK;
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IPaymentApi
    {
        [Post("/flightbooking-bookingapi/V1.0/api/PaymentOption/Installments")]
        Task<InstallmentsResponse> SubmitInstallmentPaymentRequests([Body]InstallmentsRequest installmentsResponse, [Header("Authorization")] string authorization);

        /// <summary>
        /// Option lookup and standard purchase use the V2.0 routes, while the other booking payment
        /// routes here stay on V1.0.
        /// </summary>
        [Post("/flightbooking-bookingapi/V2.0/api/PaymentOption/GetPaymentOption")]
        Task<PaymentOptionResponse> GetPaymentOptions([Body]PaymentOptionRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/PaymentOption/GetPaymentOptionAWARD")]
        Task<PaymentOptionAWARDResponse> GetAwardPaymentOptions([Body]CookieSabreDataRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// The request type is GetPNPLOptionsRequest although the parameter is named
        /// cookieSabreDataRequest; Refit sends whatever object is passed as the body.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/PaymentOption/GetBNPLOption")]
        Task<GetPNPLOptionsResponse> GetBNPLPaymentOptions([Body]GetPNPLOptionsRequest cookieSabreDataRequest, [Header("Authorization")] string authorization);
        [Post("/flightbooking-bookingapi/V2.0/api/Purchase/Purchase")]
        Task<PurchaseResponse> Purchase([Body]PurchaseRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Posts the same PurchaseRequest type as Purchase, but to the HoldBNPL route on V1.0.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/Purchase/HoldBNPL")]
        Task<PurchaseResponse> PurchaseBNPL([Body]PurchaseRequest paymentOptionRequest, [Header("Authorization")] string authorization);

        [Post("/flocash-flocashapi/V1.0/api/FloCashPurchase/PurchaseBNPL")]
        Task<FloCashOrderResponse> FloCashPurchaseBNPL(FloCashPurchaseRequest floCashPurchaseBNPLRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// FloCash purchase, BNPL purchase and exchange purchase all take a FloCashPurchaseRequest
        /// and return FloCashOrderResponse; they differ only in route.
        /// </summary>
        [Post("/flocash-flocashapi/V1.0/api/FloCashPurchase/Purchase")]
        Task<FloCashOrderResponse> SubmitFlowCashPaymentDetail([Body]FloCashPurchaseRequest floCashPurchaseRequest, [Header("Authorization")] string authorization);
        
        [Post("/flocash-flocashapi/V1.0/api/FloCashPurchase/PurchaseExchange")]
        Task<FloCashOrderResponse> FloCashPurchaseExchange([Body]FloCashPurchaseRequest floCashPurchaseRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// A GET with no request object: only the Authorization header is sent, and the route sits
        /// under the master data service.
        /// </summary>
        [Get("/_masterdatasvc-masterdata/V1.0/api/FlocashPaymentOptionsCountries/list")]
        Task<FlocashPaymentOptionsCountriesResponse> GetFlocashPaymentOptionsCountriesResponse([Header("Authorization")] string authorization);

        /// <summary>
        /// The Alipay route returns the same response type as the exchange TelveRia call.
        /// </summary>
        [Post("/telveria-telveriaapi/V1.0/api/GarraLin/Alipay")]
        Task<TelveRiaPaymentResponse> SubmitTelveRiaPaymentDetailAsync([Body]InitializeRequest initializeRequest, [Header("Authorization")] string authorization);

        [Post("/telveria-telveriaapi/V1.0/api/GarraLin/initSdk ")]
        Task<TelveRiaSDKPaymentResponse> SubmitTelveRiaSDKPaymentDetailAsync(TelveRiaSDKPaymentRequest telveRiaSDKPaymentRequest, [Header("Authorization")] string authorization);

        [Post("/telveria-telveriaapi/V1.0/api/GarraLin/UpdateTransaction ")]
        Task<UpdateTransactionResponse> SubmitTelveRiaSDKUpdateTransactionAsync(UpdateTransactionRequest updateTransactionRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Explicitly selects Refit's serialized body method for the InitializeExchangeRequest
        /// rather than relying on the attribute's default.
        /// </summary>
        [Post("/telveria-telveriaapi/V1.0/api/GarraLin/exchange")]
        Task<TelveRiaPaymentResponse> SubmitTelveRiaExchangePaymentDetailAsync([Body(BodySerializationMethod.Serialized)]InitializeExchangeRequest initializeExchangeRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Travel bank option lookup and login both post a TravelBankLoginRequest but return
        /// different response types.
        /// </summary>
        [Post("/flightbooking-bookingapi/V1.0/api/PaymentOption/GetTravelBankPaymentOption")]
        Task<TravelBankResponse> GetTravelBankPaymentOption([Body]TravelBankLoginRequest travelBankLoginRequest, [Header("Authorization")] string authorization);

        [Post("/flightbooking-bookingapi/V1.0/api/TravelBank/TravelBankLogin")]
        Task<TravelBankLoginResponse> TravelBankLogin([Body]TravelBankLoginRequest travelBankLoginRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Same IATAPay route, request type and response type as IExchangeApi.IATAPurchase.
        /// </summary>
        [Post("/iatapayapi-iatapayapi/v1.0/api/IATAPay/purchase")]
        Task<PurchaseResponse> IATAPurchase([Body]PurchaseRequest purchaseRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// FlyGate purchase reuses FloCashPurchaseRequest as its body but returns FlyGateResponse;
        /// its routes have no version segment.
        /// </summary>
        [Post("/flygate-flygateapi/api/FlyGatePurchase/Purchase")]
        Task<FlyGateResponse> SubmitFlyGatePaymentDetail([Body]FloCashPurchaseRequest floCashPurchaseRequest, [Header("Authorization")] string authorization);

        [Post("/flygate-flygateapi/api/FlyGatePurchase/PurchaseBNPL")]
        Task<FlyGateResponse> FlyGatePurchaseBNPL(FloCashPurchaseRequest floCashPurchaseBNPLRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Takes a FlyGatePurchaseRedirectRequest and returns FlyGatePurchaseRedirectResponse from
        /// the Redirect/Forward route under the FlyGate service.
        /// </summary>
        [Post("/flygate-flygateapi/api/Redirect/Forward")]
        Task<FlyGatePurchaseRedirectResponse> FlyGatePurchaseRedirect(FlyGatePurchaseRedirectRequest flyGatePurchaseRedirectForward, [Header("Authorization")] string authorization);
    }
}
