/*
 * JSON shape of a country. Json.NET fills each property from the field named in its JsonProperty
 * attribute.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class Country
    {
        [JsonProperty("CountryId")]
        public int Id { get; set; }
        [JsonProperty("CountryName")]
        public string Name { get; set; }
        /// <summary>
        /// Read-only mirror of Name. It has no setter, so JSON never sets it, and it changes
        /// whenever Name changes.
        /// </summary>
        public string Label { get { return Name; } }
        /// <summary>
        /// The short code is exposed as Value, so it sits next to Label.
        /// </summary>
        [JsonProperty("CountryShortCode")]
        public string Value { get; set; }
        [JsonProperty("enCountryName")]
        public string NameEN { get; set; }
        [JsonProperty("telveRiaCode")]
        public string telveRiaCode { get; set; }
        [JsonProperty("enCountryCode")]
        public string enCountryCode { get; set; }
        [JsonProperty("installmentAvailable")]
        public string installmentAvailable { get; set; }
        /// <summary>
        /// Kept as text, like every other code field here.
        /// </summary>
        [JsonProperty("threeDigitCountryCode")]        
        public string ThreeDigitCountryCode { get; set; }
    }
}
