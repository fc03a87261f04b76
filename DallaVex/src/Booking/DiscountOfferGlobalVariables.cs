using System;

namespace DallaVex.Booking
{
    /// <summary>
    /// Shared state of the upgrade-bid flow: set by the trip summary before it opens the bid page.
    /// </summary>
    public class DiscountOfferGlobalVariables
    {
        public static DiscountOfferGlobalVariables GetGlobalVariables => globalVariables.Value;

        public bool IsFromBid { get; set; }

        private static readonly Lazy<DiscountOfferGlobalVariables> globalVariables = new Lazy<DiscountOfferGlobalVariables>(() =>
        {
            return new DiscountOfferGlobalVariables();
        });
    }
}
