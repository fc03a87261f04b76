using Akavache;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    /// <summary>
    /// Api url scheme service.
    /// </summary>
    public class ApiUrlSchemeService : IApiUrlSchemeService
    {
        #region Private Variables
        /// <summary>
        /// Holds one lazily built Refit client per priority, so unused priorities create no
        /// HttpClient.
        /// </summary>
        private readonly Lazy<IUrlSchemeApi> _background;
        private readonly Lazy<IUrlSchemeApi> _userInitiated;
        private readonly Lazy<IUrlSchemeApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        /// <summary>
        /// A null argument selects the public ApiBaseAddress field, which is read when a client is
        /// first created rather than at construction.
        /// </summary>
        public ApiUrlSchemeService(string apiBaseAddress = null)
        {

            Func<HttpMessageHandler, IUrlSchemeApi> createClient = messageHandler =>
            {                
                return RestService.For<IUrlSchemeApi>(
                    new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };
            // Requests are queued by Fusillade priority before the authentication handler adds the
            // token from authentication.GetToken.
            _background = new Lazy<IUrlSchemeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IUrlSchemeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IUrlSchemeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the background priority API IUrlSchemeApi implementation.
        /// </summary>
        /// <value>The background API IUrlSchemeApi implementation.</value>
        public IUrlSchemeApi Background { get { return _background.Value; } }
        /// <summary>
        /// Gets the user initiated priority API IUrlSchemeApi implementation.
        /// </summary>
        /// <value>The user initiated API IUrlSchemeApi implementation.</value>
        public IUrlSchemeApi UserInitiated { get { return _userInitiated.Value; } }
        /// <summary>
        /// Gets the speculative priority API IUrlSchemeApi implementation.
        /// </summary>
        /// <value>The speculative API IUrlSchemeApi implementation.</value>
        public IUrlSchemeApi Speculative { get { return _speculative.Value; } }
        #endregion
    }
}
