/*
 * Shared data shapes for check-in: per-seat price, fee waiver and entitlement entries, ancillary
 * prices, fee totals, baggage and documents. All of them are plain property holders with no logic.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class SeatEntitlement {
        /// <summary>
        /// Value here is a list of strings, unlike Entitlement.Value, which is a single bool;
        /// Entitled carries the yes or no.
        /// </summary>
        public List<string> Value { get; set; }
        public string RuleId { get; set; }
        public bool Entitled { get; set; }
    }

    public class SeatFeeWaiver {
        public List<string> Value { get; set; }
        public string RuleId { get; set; }
        public bool Waived { get; set; }
    }

    public class SeatPrice {
        public List<string> Value { get; set; }
        public string PriceRef { get; set; }
    }
    public class Price {
        public string Id { get; set; }
        public string AncillarySubCode { get; set; }
        public AncillaryFee AncillaryFee { get; set; }
        public string PriceRangeRef { get; set; }
    }
    
    /// <summary>
    /// Total, Base, Tax and TotalTaxes are stored separately; nothing here computes Total from the
    /// others.
    /// </summary>
    public class TotalFee {
        public string RedemptionCalculationRule { get; set; }
        public string DiscountCalculationRule { get; set; }
        public Base Total { get; set; }
        public Base Base { get; set; }
        public List<Base> Tax { get; set; }
        public Base TotalTaxes { get; set; }
    }

    

    public class CarryOnWeight {
        public long Value { get; set; }
        public string Unit { get; set; }
    }
    public class CheckedInBaggage {
        public long Quantity { get; set; }
        /// <summary>
        /// Reuses CarryOnWeight for the checked total, so the weight is a whole number with a unit
        /// string.
        /// </summary>
        public CarryOnWeight TotalWeight { get; set; }
        public List<long> BagTagNumber { get; set; }
    }
    public class Document {
        public string Value { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
    }
}
