/*
 * Represents a set of priced ancillaries: each PricedAncillary carries its fee breakdown and
 * purchase window, and each fee can hold several totals, taxes and deals. The Deal,
 * TotalFeeElement, ApplyTo and TravelPortion classes defined here are also used by the pricing
 * model in Pricing.cs. Every constructor creates all of its nested objects and lists, so a new
 * tree can be filled by adding to them directly.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class PricedAncillaries
    {
        public PricedAncillaries()
        {
            PricedAncillary = new List<PricedAncillary>();
        }

        public string Id { get; set; }
        public List<PricedAncillary> PricedAncillary { get; set; }
    }

    public class PricedAncillary
    {
        public PricedAncillary()
        {
            AncillaryFee = new AncillaryFee();
            AncillaryPurchaseRules = new AncillaryPurchaseRules();
        }

        public string Id { get; set; }
        /// <summary>
        /// A string reference; nothing here checks that it matches any Id.
        /// </summary>
        public string AncillaryRef { get; set; }
        public string PricingLevel { get; set; }
        public string ConfirmationStatus { get; set; }
        public AncillaryFee AncillaryFee { get; set; }
        public AncillaryPurchaseRules AncillaryPurchaseRules { get; set; }
    }

    public class AncillaryFee
    {
        public AncillaryFee()
        {
            TotalFee = new List<TotalFeeElement>();
            Base = new Base();
            Tax = new List<Base>();
            Deal = new List<Deal>();
        }

        /// <summary>
        /// Defaults to false, and the fee objects are created even when Unavailable is true.
        /// </summary>
        public bool Unavailable { get; set; }
        /// <summary>
        /// A flag only; no code here adjusts Base or Tax according to it.
        /// </summary>
        public bool TaxesIncludedInBase { get; set; }
        public bool TaxExempt { get; set; }
        public List<TotalFeeElement> TotalFee { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public List<Deal> Deal { get; set; }
    }

    public class Deal
    {
        public Deal()
        {
            ApplyTo = new ApplyTo();
            Amount = new Amount();
            PromotionCode = new List<string>();
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public string OfferName { get; set; }
        /// <summary>
        /// A deal may carry several promotion codes; the list starts empty.
        /// </summary>
        public List<string> PromotionCode { get; set; }
        public Amount Amount { get; set; }
        /// <summary>
        /// Points and Percentage are doubles that default to 0, unlike the string amounts
        /// elsewhere, so a deal with neither set reads as zero rather than absent.
        /// </summary>
        public double Points { get; set; }
        public double Percentage { get; set; }
        public ApplyTo ApplyTo { get; set; }
    }

    public class ApplyTo
    {
        public ApplyTo()
        {
            TravelPortion = new TravelPortion();
            PassengerRefs = new List<string>();
        }

        /// <summary>
        /// Narrows a deal to a travel portion and a set of passenger references; both start empty.
        /// </summary>
        public TravelPortion TravelPortion { get; set; }
        public List<string> PassengerRefs { get; set; }
    }

    public class TravelPortion
    {
        public TravelPortion()
        {
            SegmentRefs = new List<string>();
            ItineraryPartRefs = new List<string>();
        }

        public string Type { get; set; }
        public List<string> ItineraryPartRefs { get; set; }
        public List<string> SegmentRefs { get; set; }
    }

    /// <summary>
    /// A fee breakdown with Total, Base, a list of taxes and TotalTaxes; the class does not check
    /// that Base plus the taxes equals Total.
    /// </summary>
    public class TotalFeeElement
    {
        public TotalFeeElement()
        {
            Total = new Base();
            Base = new Base();
            Tax = new List<Base>();
            TotalTaxes = new Base();
        }

        /// <summary>
        /// Calculation rules are plain strings; nothing here applies them.
        /// </summary>
        public string RedemptionCalculationRule { get; set; }
        public string DiscountCalculationRule { get; set; }
        public Base Total { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public Base TotalTaxes { get; set; }
    }

    public class AncillaryPurchaseRules
    {
        /// <summary>
        /// The bounds of the purchase window are kept as strings, so no date format or ordering is
        /// enforced.
        /// </summary>
        public string AvailableSince { get; set; }
        public string AvailableUntil { get; set; }
        public string PurchaseByDate { get; set; }
    }
}
