/*
 * Refit client for managing an existing trip: trip details, initializing seats, ancillaries and
 * passenger records, passenger updates, seat reading and reserving, and payment. All calls are
 * POSTs that ask for JSON, send the request as the body and put the token in the Authorization
 * header. Apart from the trip-details route, which sits under the loyalty profile service, every
 * route goes to the manage-trip service.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IMyReservationApi
    {
        [Post("/loyality-profileapi/V1.0/api/DrareviaMile/MyTrips")]
        Task<MyTripsWebProfileResponse> GetMyTripDetail(
[Body]MyTripsWebProfileRequest myTripsWebProfileRequest,
[Header("Authorization")] string authorization);

        /// <summary>
        /// Seat, ancillary and passenger-PNR initialization all post an InitializeSeatsMTORequest
        /// and return InitializeSeatsMTOResponse; they differ only in route.
        /// </summary>
        [Post("/managetrip-managetripapi/V1.0/api/Initialize/InitializeSeats")]
        Task<InitializeSeatsMTOResponse> PostSeatInitialization([Body]InitializeSeatsMTORequest initializeSeatsMTORequest, [Header("Authorization")] string authorization);

        [Post("/managetrip-managetripapi/V1.0/api/Initialize/InitializeAncillaries")]
        Task<InitializeSeatsMTOResponse> PostAncillaryInitialization([Body]InitializeSeatsMTORequest initializeSeatsMTORequest, [Header("Authorization")] string authorization);
        [Post("/managetrip-managetripapi/V1.0/api/passenger/PNR")]
        Task<InitializeSeatsMTOResponse> InitializePassengerPNR([Body]InitializeSeatsMTORequest initializeSeatsMTORequest, [Header("Authorization")] string authorization);
        [Post("/managetrip-managetripapi/V1.0/api/passenger/DetailUpdate")]
        Task<PassengerDetailUpdateResponse> PassnegerDetailUpdateMTO([Body]PassengerDetailUpdateRequest passengersRequest, [Header("Authorization")] string authorization);

        // Get Seat info
        [Post("/managetrip-managetripapi/V1.0/api/SeatMTO/SeatMap")]
        Task<SeatMapResponse> GetSeatInfo([Body]CookieSabreDataRequest CookieSabreDataRequest, [Header("Authorization")] string authorization);
        /// <summary>
        /// Takes the same SeatSelectRequest as booking seat selection but returns
        /// SelectSeatMTOResponse instead of SeatSelectResponse.
        /// </summary>
        [Post("/managetrip-managetripapi/V1.0/api/SeatMTO/SelectSeat")]
        Task<SelectSeatMTOResponse> ReserveSeat([Body]SeatSelectRequest seatSelectRequest, [Header("Authorization")] string authorization);
        [Post("/managetrip-managetripapi/V1.0/api/Purchase/Purchase")]
        Task<PurchaseResponse> Purchase([Body]PurchaseRequest purchaseRequest, [Header("Authorization")] string authorization);
        [Post("/managetrip-managetripapi/V1.0/api/MTOPaymentOption/GetPaymentOption")]
        Task<PaymentOptionResponse> GetPaymentOption([Body]PaymentOptionRequest paymentOptionRequest, [Header("Authorization")] string authorization);
    }
}
