/*
 * Provides three SelroRia Refit clients, one per Fusillade priority, each built on first access
 * and reused after that. Each client sends its requests through a rate limiter at its priority and
 * a SelroRia handler that gets its token from Authentication.GetSelroRiaAccessToken.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    /// <summary>
    /// Refit clients for the SelroRia loyalty API (Keys.selroRiaApiPathProd), one per Fusillade
    /// priority, each sending the SelroRia access token.
    /// </summary>
    public class ApiSelroRiaService : IApiSelroRiaService
    {
        readonly Lazy<ISelroRiaApi> _background;
        readonly Lazy<ISelroRiaApi> _userInitiated;
        readonly Lazy<ISelroRiaApi> _speculative;
        Authentication authentication = new Authentication();
        /// <summary>
        /// Chosen per instance from the deployment setting. Exactly "CERT" (a case-sensitive match)
        /// gives the cert path; any other value, null included, gives the prod path.
        /// </summary>
        public string ApiBaseAddress = Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd;

        /// <summary>
        /// A non-null argument overrides that choice for all three clients.
        /// </summary>
        public ApiSelroRiaService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ISelroRiaApi> createClient = messageHandler =>
                RestService.For<ISelroRiaApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            // Uses GetSelroRiaAccessToken rather than the GetToken used by the other API services,
            // so these clients carry a separate token.
            _background = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.Background)));
            _userInitiated = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.UserInitiated)));
            _speculative = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.Speculative)));
        }

        public ISelroRiaApi Background { get { return _background.Value; } }
        public ISelroRiaApi UserInitiated { get { return _userInitiated.Value; } }
        public ISelroRiaApi Speculative { get { return _speculative.Value; } }
    }
}
