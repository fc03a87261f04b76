/*
 * Maps a country JSON record: CountryId to Id, CountryName to Name, CountryPhoneCode to Value,
 * plus the English name and telveRiaCode. Label is a read-only alias of Name.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class CountryPhoneCode
    {
        [JsonProperty("CountryId")]
        public int Id { get; set; }
        [JsonProperty("CountryName")]
        public string Name { get; set; }
        public string Label { get { return Name; } }
        [JsonProperty("CountryPhoneCode")]
        public string Value { get; set; }
        [JsonProperty("CountryNameEN")]
        public string NameEN { get; set; }
        [JsonProperty("telveRiaCode")]
        public string telveRiaCode { get; set; }
    }
}
