/*
 * Maps an airport office from JSON: AirportOffice_Name fills Name, Email fills Value, and Label
 * returns Name.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class AwardAirportOffice
    {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("AirportOffice_Name")]
        public string Name { get; set; }
        public string Label { get { return Name; } }
        [JsonProperty("Email")]
        public string Value { get; set; }
    }
}
