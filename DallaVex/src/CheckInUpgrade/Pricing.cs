/*
 * Holds pricing for an itinerary and its extras: passenger fares and deals for the whole
 * itinerary, the same broken down per itinerary part, and a list of air-extra prices that each
 * carry a unit fee and a total fee. Constructors create the nested objects and lists up front,
 * except Price, which stays null until assigned.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class Pricing
    {
        public Pricing()
        {
            ItineraryPricing = new ItineraryPricing();
            AirExtraPricings = new AirExtraPricings();
        }

        public ItineraryPricing ItineraryPricing { get; set; }
        /// <summary>
        /// Not created by the constructor, so it is null on a new Pricing and must be assigned
        /// before items are added.
        /// </summary>
        public List<Price> Price { get; set; }
        public AirExtraPricings AirExtraPricings { get; set; }
    }

    public class AirExtraPricings
    {
        public AirExtraPricings()
        {
            AirExtraPricing = new List<AirExtraPricing>();
        }

        public List<AirExtraPricing> AirExtraPricing { get; set; }
    }

    public class AirExtraPricing
    {
        public AirExtraPricing()
        {
            Deal = new List<Deal>();
            TotalFee = new TotalFeeElement();
            UnitFee = new TotalFeeElement();
            AirExtraRefs = new List<string>();
        }

        public string Id { get; set; }
        /// <summary>
        /// String references to the priced extras; the list starts empty.
        /// </summary>
        public List<string> AirExtraRefs { get; set; }
        public bool TaxesIncludedInBase { get; set; }
        public string PricingLevel { get; set; }
        /// <summary>
        /// UnitFee and TotalFee share the TotalFeeElement shape; the class does not derive one from
        /// the other.
        /// </summary>
        public TotalFeeElement UnitFee { get; set; }
        public TotalFeeElement TotalFee { get; set; }
        public List<Deal> Deal { get; set; }
    }

    public class ItineraryPricing
    {
        public ItineraryPricing()
        {
            Deal = new List<Deal>();
            DealName = new List<string>();
            PassengerFare = new List<PassengerFare>();
            ItineraryPartPricing = new List<ItineraryPartPricing>();
        }

        public string Type { get; set; }
        public List<PassengerFare> PassengerFare { get; set; }
        public List<Deal> Deal { get; set; }
        /// <summary>
        /// A per-part breakdown kept alongside the whole-itinerary PassengerFare and Deal lists;
        /// nothing keeps the two levels consistent.
        /// </summary>
        public List<ItineraryPartPricing> ItineraryPartPricing { get; set; }
        /// <summary>
        /// A plain list of deal names, kept next to the full Deal objects.
        /// </summary>
        public List<string> DealName { get; set; }
    }

    public class ItineraryPartPricing
    {
        public ItineraryPartPricing()
        {
            PassengerFare = new List<PassengerFare>();
            Deal = new List<Deal>();
        }

        public string ItineraryPartRef { get; set; }
        public List<PassengerFare> PassengerFare { get; set; }
        public List<Deal> Deal { get; set; }
    }

    public class PassengerFare
    {
        public PassengerFare()
        {
            PassengerRefs = new List<string>();
            PriceBreakdown = new PriceBreakdown();
        }

        public List<string> PassengerRefs { get; set; }
        public PriceBreakdown PriceBreakdown { get; set; }
    }
}
