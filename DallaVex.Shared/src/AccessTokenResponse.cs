/*
 * Holds an issued access token with its expiry, token type and scope, along with the shared
 * OperationResult status fields.
 */
namespace DallaVex.Shared
{
    public class AccessTokenResponse : OperationResult
    {
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
    }
}
