/*
 * Carries a refresh token with its client id and secret; Json.NET reads and writes Token under the
 * name RefreshToken.
 */
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class RefreshToken 
    {
        [JsonProperty("RefreshToken")]
		public string Token { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }
}
