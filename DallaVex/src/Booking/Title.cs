/*
 * One title choice. The JSON keys TitleId, TitleName and TitleCode map onto Id, Name and Value,
 * and Label is a read-only alias of Name.
 */
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class Title
    {
        [JsonProperty("TitleId")]
        public int Id { get; set; }

        [JsonProperty("TitleName")]
        public string Name { get; set; }

        public string Label
        {
            get
            {
                return Name;
            }
        }
        public string AllowedPassangerTypes { get; set; }


        [JsonProperty("TitleCode")]
        public string Value { get; set; }
        public bool FavorableToDisplay { get; set; }
    }

}
