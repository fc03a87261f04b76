/*
 * Maps a nationality JSON record: CountryShortCode becomes Value, threeDigitCountryCode is kept
 * separately, NationalityEN gives the English name, and Label is an alias of Name.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class Nationality
    {
        [JsonProperty("CountryId")]
        public int Id { get; set; }
        [JsonProperty("Nationality")]
        public string Name { get; set; }
        [JsonProperty("threeDigitCountryCode")]
        public string ThreeDigitCountryCode { get; set; }

        public string Label { get { return Name; } }
        [JsonProperty("CountryShortCode")]
        public string Value { get; set; }
        [JsonProperty("NationalityEN")]
        public string NameEN { get; set; }
    }
}
