/*
 * Supplies tokens through two readers. GetToken works in three steps, each tried only if the one
 * before gave nothing: the cached token while its expiry lies ahead, then a refresh sent with the
 * old token as bearer, then a fresh client-credentials request. A newly obtained token is stored
 * along with its expiry. GetSelroRiaAccessToken makes no network call and only reads what is
 * already saved.
 */
using System;
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    /// <summary>
    /// Supplies the bearer tokens the authenticated handlers put on each request. The booking token
    /// is kept in CredentialsService until Settings.AccessTokenExpiryDate; an expired one is first
    /// refreshed, and a new one is asked for with the client credentials in Keys.
    /// </summary>
    public class Authentication
    {
        private readonly ICredentialsService credentialsService;
        private readonly IAccessTokenService accessTokenService;
        private readonly IRefreshTokenService refreshTokenService;

        /// <summary>
        /// This is the default wiring with concrete services; the second constructor takes the
        /// services injected.
        /// </summary>
        public Authentication()
            : this(new CredentialsService(), new AccessTokenService(new ApiAccessTokenService()), new RefreshTokenService(new ApiRefreshTokenService()))
        {
        }

        public Authentication(ICredentialsService _credentialsService, IAccessTokenService _accessTokenService, IRefreshTokenService _refreshTokenService)
        {
            credentialsService = _credentialsService;
            accessTokenService = _accessTokenService;
            refreshTokenService = _refreshTokenService;
        }

        public async Task<string> GetToken()
        {
            string accessToken = null;
            try
            {
                accessToken = credentialsService.AccessToken;
                if (!string.IsNullOrEmpty(accessToken) && Settings.Current.AccessTokenExpiryDate > DateTime.Now)
                    return accessToken;

                AccessTokenResponse tokenResponse = null;
                // A refresh is tried only when some earlier token exists, so on a first run the
                // method goes straight to the credentials request.
                if (!string.IsNullOrEmpty(accessToken))
                    tokenResponse = await refreshTokenService.GetBookingRefreshTokenAsync(Priority.UserInitiated, "Bearer " + accessToken);

                if (string.IsNullOrEmpty(tokenResponse?.access_token))
                {
                    tokenResponse = await accessTokenService.GetBookingAccessTokenAsync(Priority.UserInitiated, new AccessTokenRequest
                    {
                        Client_Id = Keys.ClientId,
                        Client_Secret = Keys.ClientSecret,
                        Grant_type = Keys.GranType,
                        Scope = Keys.Scope
                    });
                }

                if (!string.IsNullOrEmpty(tokenResponse?.access_token))
                {
                    accessToken = tokenResponse.access_token;
                    // Only the access token is saved; null is passed for the refresh token.
                    credentialsService.SaveAccessAndRefreshTokenCredentials(accessToken, null);
                    // An unparsable expires_in leaves 0, which sets the expiry to now, so the next
                    // call renews again. For example, "3600" gives an hour.
                    int.TryParse(tokenResponse.expires_in, out int expiresInSeconds);
                    Settings.Current.AccessTokenExpiryDate = DateTime.Now.AddSeconds(expiresInSeconds);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            // When renewal fails, this is still the expired cached token, or null if there was
            // none; exceptions are logged, not thrown.
            return accessToken;
        }

        /// <summary>
        /// The loyalty (SelroRia) token saved at member login.
        /// </summary>
        public Task<string> GetSelroRiaAccessToken()
        {
            string selroRiaAccessToken = null;
            try
            {
                selroRiaAccessToken = Settings.Current.selroRiaAccessToken;
                // Settings wins, and the credential store is read only when Settings holds a null
                // or empty token.
                if (string.IsNullOrEmpty(selroRiaAccessToken))
                    selroRiaAccessToken = credentialsService.SelroRiaAccessToken;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return Task.FromResult(selroRiaAccessToken);
        }
    }
}
