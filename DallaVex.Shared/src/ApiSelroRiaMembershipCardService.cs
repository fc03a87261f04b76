/*
 * Builds three Refit clients for the SelroRia API that differ only in their Fusillade request
 * priority: background, user initiated and speculative. Each client is created on first access to
 * its property and then reused. All three get access tokens from the same Authentication instance
 * and send requests to the same base address.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    ///<Summary>
    ///Class for managing API calls to the SelroRia Api Service. It provides authenticated, rate limited clients for background, user initiated and speculative requests.
    ///</Summary>
    public class ApiSelroRiaMembershipCardService : IApiSelroRiaService
    {
        readonly Lazy<ISelroRiaApi> _background;
        readonly Lazy<ISelroRiaApi> _userInitiated;
        readonly Lazy<ISelroRiaApi> _speculative;
        Authentication authentication = new Authentication();
        /// <summary>
        /// Any environment value other than "CERT" selects the production path. The field is read
        /// only when a client is first built, so changing it before first access changes that
        /// client's address.
        /// </summary>
        public string ApiBaseAddress = Settings.Current.DeploymentEnvironment == "CERT" ? Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd;
        public ApiSelroRiaMembershipCardService(string apiBaseAddress = null)
        {
            // A non-null constructor argument overrides ApiBaseAddress. An invalid address throws
            // from Uri on first property access, not here.
            Func<HttpMessageHandler, ISelroRiaApi> createClient = messageHandler =>
                RestService.For<ISelroRiaApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            // Requests pass through the rate limiter at the given priority first, then through the
            // handler that attaches the SelroRia access token.
            _background = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.Background)));
            _userInitiated = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.UserInitiated)));
            _speculative = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(authentication.GetSelroRiaAccessToken), Priority.Speculative)));
        }
        /// <summary>
        /// The first read creates the client, and later reads return that same instance.
        /// </summary>
        public ISelroRiaApi Background { get { return _background.Value; } }
        public ISelroRiaApi UserInitiated { get { return _userInitiated.Value; } }
        public ISelroRiaApi Speculative { get { return _speculative.Value; } }
    }
}
