/*
 * Maps a combo JSON record. Unlike the other picker models, Label here is its own ComboLabel field
 * rather than an alias of Name.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class DocumentType
    {
        [JsonProperty("ComboId")]
        public int Id { get; set; }
        [JsonProperty("ComboName")]
        public string Name { get; set; }
        [JsonProperty("ComboLabel")]
        public string Label { get; set; }
        [JsonProperty("Combovalue")]
        public string Value { get; set; }
    }
}
