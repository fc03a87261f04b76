/*
 * Analytics sink with one method per tracked step, each taking the matching model type, and
 * platforms supply the implementation. AppOpenDMPExtendedLocation is the only member with a
 * default body; every other member must be implemented.
 */
namespace DallaVex.Shared
{
    public interface IOraclceDMP
    {
        void SearchFlight(SearchFlightDMPModel searchFlightDMPModel);
        /// <summary>
        /// App-open step with the user's email as the extended location; platforms without it
        /// record nothing.
        /// </summary>
        void AppOpenDMPExtendedLocation(string receiverId) { }
        void ApplyPromoCode(PromoCodeAppliedDMPModel promoCodeAppliedDMPModel);
        void SelectedFlight(SelectedFlightDetailDMPModel selectedFlightDetailDMPModel);
        void PassengerDetail(PassengerDetailDMPModel passengerDetailDMPModel);
        void SeatReseverOnExtra(ReseveSeatExtraDMPModel reseveSeatExtraDMPModel);
        void UpGradeClassOnExra(UpGradeClassExtraDMPModel upGradeClassExtraDMPModel);
        void AncillaryOnExtra(AncillaryExtraDMPModel ancillaryExtraDMPModel);
        void PaymentMethodSelected(PaymentMethodSelectedDMPModel paymentMethodSelectedDMPModel);
        void EcommercePurchase(EcommercePurchaseAnalticsModel ecommercePurchaseAnalticsModel);
        void JoinSelroRia(JoinSelroRiaDMPModel joinSelroRiaDMPModel);
        void SignInSelroRia(SignInSelroRiaDMPModel signInSelroRiaDMPModel);
        void OnLanguageChanged(LanguagePreferenceDMPModel languagePreferenceDMPModel);
        /// <summary>
        /// Takes no argument, so callers do not say whether analytics is being turned on or off.
        /// </summary>
        void EnableAndDisableAnalytics();

    }
}
