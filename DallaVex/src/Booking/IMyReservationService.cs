/*
 * Trip-management calls that mirror IMyReservationApi, one method per route, each adding a
 * Fusillade Priority before the request and token. The first five methods have no Async suffix,
 * although they return tasks like the rest.
 */
using DallaVex.Shared;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IMyReservationService
    {
        Task<MyTripsWebProfileResponse> GetMyTripDetail(Priority priority, MyTripsWebProfileRequest myTripsWebProfileRequest, string authorization);
        Task<InitializeSeatsMTOResponse> PostSeatInitialization(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization);

        Task<InitializeSeatsMTOResponse> PostAncillaryInitialization(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization);
        /// <summary>
        /// Counterpart of the passenger PNR route; it shares its request and response types with
        /// the two initialization calls above.
        /// </summary>
        Task<InitializeSeatsMTOResponse> InitializePassengerPNR(Priority priority, InitializeSeatsMTORequest initializeSeatsMTORequest, string authorization);
        Task<PassengerDetailUpdateResponse> PassnegerDetailUpdateMTO(Priority priority, PassengerDetailUpdateRequest passengersRequest, string authorization);
        Task<SeatMapResponse> GetSeatInfoAsync(Priority priority, CookieSabreDataRequest CookieSabreDataRequest, string authorization);

        /// <summary>
        /// Counterpart of ReserveSeat; its SeatSelectRequest parameter is named
        /// selectSeatMTORequest here.
        /// </summary>
        Task<SelectSeatMTOResponse> ReserveSeatAsync(Priority priority, SeatSelectRequest selectSeatMTORequest, string authorization);
        Task<PurchaseResponse> PurchaseAsync(Priority priority, PurchaseRequest purchaseRequest, string authorization);
        Task<PaymentOptionResponse> GetPaymentOptionAsync(Priority priority, PaymentOptionRequest paymentOptionRequest, string authorization);



    }
}
