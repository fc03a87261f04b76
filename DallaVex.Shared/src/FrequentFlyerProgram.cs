/*
 * Maps a loyalty program JSON record, with LoyalityProgramCode as Value and Label as an alias of
 * Name. MemberAirlines stays one raw string and is never split here.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class FrequentFlyerProgram
    {
        [JsonProperty("LoyalityProgramId")]
        public int Id { get; set; }
        [JsonProperty("LoyalityProgramName")]
        public string Name { get; set; }
        public string Label { get { return Name; } }
        [JsonProperty("LoyalityProgramCode")]
        public string Value { get; set; }
        [JsonProperty("ENLoyalityProgramName")]
        public string NameEN { get; set; }
        [JsonProperty("MemberAirlines")]
        public string MemberAirlines { get; set; }

    }
}
