/*
 * Carries the client id and secret, grant type and scope sent when asking for an access token.
 */
namespace DallaVex.Shared
{
    public class AccessTokenRequest
    {
        public string Client_Id { get; set; }
        public string Client_Secret { get; set; }
        public string Grant_type { get; set; }
        public string Scope { get; set; }
    }
}
