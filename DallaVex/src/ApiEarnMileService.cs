/*
 * Builds three Refit IEarnMileApi clients, one per Fusillade priority, each created only on first
 * access. Requests pass through a rate-limiting handler at that priority and then an
 * authenticating handler that gets its token from Authentication.GetToken.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    /// <summary>
    /// One lazily created Refit client for each Fusillade priority for the miles calculator API
    /// (earn and spend), each authenticated with the Authentication token.
    /// </summary>
    public class ApiEarnMileService
    {
        private readonly Lazy<IEarnMileApi> _background;
        private readonly Lazy<IEarnMileApi> _userInitiated;
        private readonly Lazy<IEarnMileApi> _speculative;
        /// <summary>
        /// Field initializers run before the constructor body, so this default is already set when
        /// no address is passed. It is read when a client is first created, so changing it before
        /// the first access changes that client's base address.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// One instance serves all three clients; GetToken is handed over as a delegate, not as a
        /// token value.
        /// </summary>
        Authentication authentication = new Authentication();

        public ApiEarnMileService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IEarnMileApi>(messageHandler => RestService.For<IEarnMileApi>
                (new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) }));

            // Lazy in its default thread-safe mode builds at most one client per priority, even
            // under concurrent first access.
            _background = new Lazy<IEarnMileApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IEarnMileApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IEarnMileApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IEarnMileApi Background { get { return _background.Value; } }

        public IEarnMileApi UserInitiated { get { return _userInitiated.Value; } }

        public IEarnMileApi Speculative { get { return _speculative.Value; } }
    }
}
