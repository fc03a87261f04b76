/*
 * One branded fare offer, tied to a shopping-basket hash code. It bundles seat availability,
 * cabin, offer flags, the fare, tax, total and mandatory-fee price sets, and awarded miles.
 */
namespace DallaVex.Booking
{
    public class BrandOffer
    {
        public int shoppingBasketHashCode { get; set; }
        public string brandId { get; set; }
        public string brandLabel { get; set; }
        public bool soldout { get; set; }
        public SeatsRemaining seatsRemaining { get; set; }
        public string cabinClass { get; set; }
        public OfferInformation offerInformation { get; set; }
        public Fare fare { get; set; }
        public TaxesResponse taxes { get; set; }
        public Total total { get; set; }
        public TotalMandatoryObFees totalMandatoryObFees { get; set; }

        public double AwardedMile { get; set; }
        
    }
}
