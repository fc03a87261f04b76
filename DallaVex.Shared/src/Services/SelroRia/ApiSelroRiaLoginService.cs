/*
 * Builds Refit clients for ISelroRiaApi, one per Fusillade priority, each sending through a
 * rate-limiting handler wrapped around an authenticated handler. Each client is created on first
 * access to its property and reused afterwards.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared.Services.SelroRia
{
    public class ApiSelroRiaLoginService : IApiSelroRiaService
    {
        /// <summary>
        /// Exactly "CERT" selects the certification path; any other environment value selects
        /// production.
        /// </summary>
        public string ApiBaseAddress = Settings.Current.DeploymentEnvironment == "CERT" ?
                                    Keys.selroRiaApiPathCert : Keys.selroRiaApiPathProd;
        readonly Lazy<ISelroRiaApi> _background;
        readonly Lazy<ISelroRiaApi> _userInitiated;
        readonly Lazy<ISelroRiaApi> _speculative;
        /// <summary>
        /// A non-null argument overrides ApiBaseAddress; the field initializer has already run, so
        /// the fallback is set.
        /// </summary>
        public ApiSelroRiaLoginService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ISelroRiaApi> createClient = messageHandler => RestService.For<ISelroRiaApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            // Lazy's default thread-safe mode builds each client at most once even under
            // concurrent first access.
            _background = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(), Priority.Background)));
            _userInitiated = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(), Priority.UserInitiated)));
            _speculative = new Lazy<ISelroRiaApi>(() => createClient(new RateLimitedHttpMessageHandler(new SelroRiaAuthenticatedHttpClientHandler(), Priority.Speculative)));
        }

        public ISelroRiaApi Background { get { return _background.Value; } }
        public ISelroRiaApi UserInitiated { get { return _userInitiated.Value; } }
        public ISelroRiaApi Speculative { get { return _speculative.Value; } }
    }
}
