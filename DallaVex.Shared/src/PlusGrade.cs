/*
 * Data shapes for one flight and the products offered on it. Each product records its type,
 * upgrade kind, eligibility and the reason for ineligibility, its currency, slider rules and
 * instant upgrade details. Fields typed object or List<object> hold content with no fixed class.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class Product
    {
        public string productType { get; set; }
        public string productName { get; set; }
        public string upgradeType { get; set; }
        public bool eligible { get; set; }
        public string ineligibleReason { get; set; }
        public string offerCurrencyCode { get; set; }
        public SliderRules sliderRules { get; set; }
        public object pointsRules { get; set; }
        public InstantUpgrade instantUpgrade { get; set; }
        /// <summary>
        /// The price is kept as a string, so it must be parsed before any arithmetic.
        /// </summary>
        public string fixedPriceAmount { get; set; }
        public List<object> offers { get; set; }
    }

    public class PlusGradeFlight
    {
        public string carrierCode { get; set; }
        public string flightNumber { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string departureDate { get; set; }
        public string fareClass { get; set; }
        public List<Product> products { get; set; }
        public string operatingCarrierCode { get; set; }
        public string operatingFlightNumber { get; set; }
        public string marketingCarrierCode { get; set; }
        public string marketingFlightNumber { get; set; }
        public object interline { get; set; }
    }
}
