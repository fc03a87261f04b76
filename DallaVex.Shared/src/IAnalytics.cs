/*
 * Analytics event sink with one method per tracked moment, from screen views and flight search
 * through cart, passenger details, payment and check-in to purchase. Each method takes either a
 * model or plain values.
 */
namespace DallaVex.Shared
{
    public interface IAnalytics
    {
        void SetScreenName(string screenName,string screenClass);
       void SearchFlight(SearchFlightAnalticsModel searchFlightAnalticsModel);

        void PromoCodeApplied(string PromoCode);

        void AddToCart(AddToCartAnalticsModel addToCartAnalticsModel);

        void ViewItem(AddToCartAnalticsModel addToCartAnalticsModel);

        /// <summary>
        /// Takes the member's id, tier level and mile count as separate values rather than as a
        /// model.
        /// </summary>
        void SelroRiaLogin(string UserMembershipId, string UserTireLevel, int Miles);

        void PassengerDetail(PassengerDetailsAnalticsModel passengerDetailsAnalticsModel);

        void PaymentMethods(PaymentMethodsAnalticsModel paymentMethodsAnalticsModel);

        void AddRewardNumber(RewardsNumberAnalticsModel rewardsNumberAnalticsModel);

        void CheckInAnyFlight(CheckInAnyFlightAnalticsModel checkInAnyFlightAnalticsModel);

        void CheckInFlightByFlyerNumber(CheckInFlightByFlyerNumberAnalticsModel checkInFlightByFlyerNumberAnalticsModel);


        void EcommercePurchase(EcommercePurchaseAnalticsModel ecommercePurchaseAnalticsModel);

        /// <summary>
        /// Upsell and ancillary events take their own analytics types rather than the Analtics
        /// models the other methods use.
        /// </summary>
        void UpSell(UpGradeClassAnalytics upGradeClassExtra);

        void Ancillery(AncillaryAnalytics ancillaryAnalytics);




    }
}
