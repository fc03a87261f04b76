/*
 * Data model for one ancillary: its descriptive text and logo, its configuration, its offers per
 * travel part, its bundled items, whether it is refundable, and a price held as a double.
 */
using System.Collections.Generic;
using DallaVex.Booking;

namespace DallaVex.Booking.Models.Ancillary
{
    public class Ancillary
    {
        public string code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public AncillaryConfiguration ancillaryConfiguration { get; set; }
        public List<TravelPartOffer> travelPartOffers { get; set; }
        public List<BundleItem> bundleItems { get; set; }
        public string TermsAndConditions { get; set; }
        public bool refundable { get; set; }
        public double price { get; set; }
    }
}
