/*
 * Stored credentials: read-only properties expose the login pair, the travel bank pair and the
 * tokens. Each group is written through its own save method, and both user-name pairs also have a
 * delete method.
 */
namespace DallaVex.Shared
{
    public interface ICredentialsService
    {
        string UserName { get; }
        string Password { get; }
        string AccessToken { get; }

        string SelroRiaAccessToken { get; }

        string RefreshToken { get; }
        string TravelBankUserName { get; }
        string TravelBankPassword { get; }
        void SaveTravelBankCredentials(string userName, string password);
        void DeleteTravelBankLoginCredentials();
        void SaveCredentials(string userName, string password);
        void DeleteLoginCredentials();

        /// <summary>
        /// Access and refresh tokens are saved together in one call.
        /// </summary>
        void SaveAccessAndRefreshTokenCredentials(string accessToken, string refreshToken);
        void SaveSelroRiaAccessTokenCredentials(string selroRiaAccessToken);
    }
}
