/*
 * Describes a baggage disclosure as a tree of plain data objects: carry-on, checked-in and embargo
 * sections, each broken down into allowance definitions, excess-baggage fees and size, weight and
 * occurrence restrictions. Most classes that hold nested objects create them up front, so a newly
 * built tree can be walked or filled without null checks; the one nested list left unset is noted
 * where it is declared. No class here holds logic. Counts, fees and references are kept as strings
 * and are neither parsed nor checked.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class BaggageDisclosure
    {
        /// <summary>
        /// Carry-on holds a single allowance definition, whereas CheckedInBaggage holds a list of
        /// them.
        /// </summary>
        public CarryOnBaggage CarryOnBaggage { get; set; } = new CarryOnBaggage();
        public BaggageDisclosureCheckedInBaggage CheckedInBaggage { get; set; } = new BaggageDisclosureCheckedInBaggage();
        /// <summary>
        /// Created with a new BaggageEmbargo, but that embargo's RestrictionText list is still
        /// null, so callers must create it before adding text.
        /// </summary>
        public BaggageEmbargo BaggageEmbargo { get; set; } = new BaggageEmbargo();
    }

    public class BaggageEmbargo
    {
        /// <summary>
        /// No constructor sets this, so it stays null until assigned, unlike the other lists in
        /// this file.
        /// </summary>
        public List<string> RestrictionText { get; set; }
    }

    public class CarryOnBaggage
    {
        public CarryOnBaggage()
        {
            BaggageAllowanceDefinition = new BaggageAllowanceDefinition();
            ExcessBaggage = new List<ExcessBaggage>();
        }

        public BaggageAllowanceDefinition BaggageAllowanceDefinition { get; set; }
        public List<ExcessBaggage> ExcessBaggage { get; set; }
        public string AdditionalInfo { get; set; }
    }

    public class BaggageAllowanceDefinition
    {
        public BaggageAllowanceDefinition()
        {
            TotalWeight = new List<Mileage>();
            AllowedSubstitution = new List<AllowedSubstitution>();
            BaggageRestriction = new List<BaggageRestriction>();
            EntitlementDetails = new EntitlementDetails();
        }

        public string Id { get; set; }
        /// <summary>
        /// Defaults to false and is set independently of Quantity, so nothing here stops a quantity
        /// and the unknown flag from both being present.
        /// </summary>
        public bool Unknown { get; set; }
        public string AllowanceSource { get; set; }
        /// <summary>
        /// Kept as a string, so whoever does arithmetic with the count must parse it first.
        /// </summary>
        public string Quantity { get; set; }
        /// <summary>
        /// A list of Mileage values; Mileage is also the type of SizeLimit.Size and
        /// WeightLimit.Weight.
        /// </summary>
        public List<Mileage> TotalWeight { get; set; }
        public List<AllowedSubstitution> AllowedSubstitution { get; set; }
        public List<BaggageRestriction> BaggageRestriction { get; set; }
        /// <summary>
        /// A string reference rather than an object link; AllowedSubstitution has the same field,
        /// and ExcessBaggage has one as AncillaryRef.
        /// </summary>
        public string PricedAncillaryRef { get; set; }
        public EntitlementDetails EntitlementDetails { get; set; }
    }

    public class AllowedSubstitution
    {
        public AllowedSubstitution()
        {
            BaggageRestriction = new BaggageRestriction();
        }

        public string Quantity { get; set; }
        public string PricedAncillaryRef { get; set; }
        public BaggageRestriction BaggageRestriction { get; set; }
    }

    public class BaggageRestriction
    {
        public BaggageRestriction()
        {
            SizeLimit = new List<SizeLimit>();
            WeightLimit = new List<WeightLimit>();
            // Created empty, so First and Last are null until filled.
            OccurrenceLimit = new OccurrenceLimit();
        }

        public string Quantity { get; set; }
        public string Designation { get; set; }
        public string Description { get; set; }
        public List<SizeLimit> SizeLimit { get; set; }
        public string SizeLimitDescription { get; set; }
        public List<WeightLimit> WeightLimit { get; set; }
        public string WeightLimitDescription { get; set; }
        public OccurrenceLimit OccurrenceLimit { get; set; }
    }

    public class OccurrenceLimit
    {
        public string First { get; set; }
        public string Last { get; set; }
    }

    public class SizeLimit
    {
        public SizeLimit()
        {
            Size = new Mileage();
        }

        public Mileage Size { get; set; }
        public string LimitType { get; set; }
    }

    public class WeightLimit
    {
        public WeightLimit()
        {
            Weight = new Mileage();
        }

        public Mileage Weight { get; set; }
        public string LimitType { get; set; }
    }

    public class EntitlementDetails
    {
        public string RuleId { get; set; }
        public string RuleType { get; set; }
    }

    public class ExcessBaggage
    {
        public ExcessBaggage()
        {
            BaggageRestriction = new BaggageRestriction();
            Fee = new Fee();
        }

        /// <summary>
        /// NotPermitted and Unknown are independent flags that both default to false, so a new
        /// instance reads as permitted and known, with an empty Fee.
        /// </summary>
        public bool NotPermitted { get; set; }
        public bool Unknown { get; set; }
        public Fee Fee { get; set; }
        public BaggageRestriction BaggageRestriction { get; set; }
        public string AncillaryRef { get; set; }
    }

    public class Fee
    {
        public string Value { get; set; }
        public string Currency { get; set; }
        public string UnitDescription { get; set; }
    }

    /// <summary>
    /// Checked-in counterpart of CarryOnBaggage: it holds a list of allowance definitions instead
    /// of one, plus the excess-baggage list, and both start empty.
    /// </summary>
    public class BaggageDisclosureCheckedInBaggage
    {
        public BaggageDisclosureCheckedInBaggage()
        {
            BaggageAllowanceDefinition = new List<BaggageAllowanceDefinition>();
            ExcessBaggage = new List<ExcessBaggage>();
        }

        public List<BaggageAllowanceDefinition> BaggageAllowanceDefinition { get; set; }
        public List<ExcessBaggage> ExcessBaggage { get; set; }
    }
}
