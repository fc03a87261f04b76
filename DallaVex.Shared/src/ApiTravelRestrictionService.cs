using Akavache;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    /// <summary>
    /// Api travel restriction service.
    /// </summary>
    public class ApiTravelRestrictionService : IApiTravelRestrictionService
    {
        #region Private Variables
        /// <summary>
        /// Holds one Refit client per Fusillade priority. Each is built on first access, so unused
        /// priorities never create an HttpClient.
        /// </summary>
        private readonly Lazy<ITravelRestrictionApi> _background;
        private readonly Lazy<ITravelRestrictionApi> _userInitiated;
        private readonly Lazy<ITravelRestrictionApi> _speculative;
        /// <summary>
        /// Default base address, used only when no address is passed to the constructor.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        /// <summary>
        /// A null apiBaseAddress falls back to the public field. The lambdas read that field when
        /// the client is first built, so changing it before first access changes the address.
        /// </summary>
        public ApiTravelRestrictionService(string apiBaseAddress = null)
        {

            Func<HttpMessageHandler, ITravelRestrictionApi> createClient = messageHandler =>
            {
                return RestService.For<ITravelRestrictionApi>(
                    new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };
            // The rate limiter wraps the authentication handler, so the token is attached only
            // after a request leaves its priority queue. The token is obtained through
            // authentication.GetToken.
            _background = new Lazy<ITravelRestrictionApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ITravelRestrictionApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ITravelRestrictionApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the background priority API ITravelRestrictionApi implementation.
        /// </summary>
        /// <value>The background API ITravelRestrictionApi implementation.</value>
        public ITravelRestrictionApi Background { get { return _background.Value; } }
        /// <summary>
        /// Gets the user initiated priority API ITravelRestrictionApi implementation.
        /// </summary>
        /// <value>The user initiated API ITravelRestrictionApi implementation.</value>
        public ITravelRestrictionApi UserInitiated { get { return _userInitiated.Value; } }
        /// <summary>
        /// Gets the speculative priority API ITravelRestrictionApi implementation.
        /// </summary>
        /// <value>The speculative API ITravelRestrictionApi implementation.</value>
        public ITravelRestrictionApi Speculative { get { return _speculative.Value; } }
        #endregion
    }
}
