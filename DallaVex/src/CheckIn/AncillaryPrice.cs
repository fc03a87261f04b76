/*
 * Plain data classes describe a priced ancillary: its reference, pricing level, confirmation
 * status, a fee breakdown and the dates that bound its purchase. The fee nests downward:
 * AncillaryFee holds a base, tax lines, total lines and deals, and each of these ends in Base,
 * which holds Amount values. Every member is a settable auto-property, so a new instance has null
 * references and false flags until assigned.
 */
using System;
using System.Collections.Generic;
using DallaVex.CheckInUpgrade;

namespace DallaVex.CheckIn
{
    public class PricedAncillary
    {
        public string Id { get; set; }
        public string AncillaryRef { get; set; }
        public string PricingLevel { get; set; }
        public string ConfirmationStatus { get; set; }
        public AncillaryFee AncillaryFee { get; set; }
        public AncillaryPurchaseRules AncillaryPurchaseRules { get; set; }
       
    }

    public class AncillaryFee
    {
        public bool Unavailable { get; set; }
        public bool TaxesIncludedInBase { get; set; }
        public bool TaxExempt { get; set; }
        /// <summary>
        /// Each TotalFeeElement has its own total, base, tax list and tax sum, beside rule strings
        /// for redemption and discount.
        /// </summary>
        public List<TotalFeeElement> TotalFee { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public List<Deal> Deal { get; set; }
    }
    public class TotalFeeElement
    {
        public string RedemptionCalculationRule { get; set; }
        public string DiscountCalculationRule { get; set; }
        public Base Total { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public Base TotalTaxes { get; set; }
    }

    public class Deal
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string OfferName { get; set; }
        public List<string> PromotionCode { get; set; }
        public Amount Amount { get; set; }
        /// <summary>
        /// Points is a double here while Base.Points is a string, so moving a value between them
        /// needs a conversion.
        /// </summary>
        public double Points { get; set; }
        public double Percentage { get; set; }
        public ApplyTo ApplyTo { get; set; }
    }

    public class ApplyTo
    {
        public TravelPortion TravelPortion { get; set; }
        public List<string> PassengerRefs { get; set; }
    }
    public class Base
    {
        public string Code { get; set; }
        public bool Override { get; set; }
        public Amount ReferenceAmount { get; set; }
        public Amount Amount { get; set; }
        public Amount EquivAmount { get; set; }
        public string Points { get; set; }
        public string TaxType { get; set; }
    }

    public class Amount
    {
        /// <summary>
        /// The value is a string, so any arithmetic on it needs a parse first.
        /// </summary>
        public string Value { get; set; }
        public string Currency { get; set; }
    }

    public class AncillaryPurchaseRules
    {
        public string AvailableSince { get; set; }
        public string AvailableUntil { get; set; }
        public string PurchaseByDate { get; set; }
    }
}
