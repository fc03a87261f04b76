/*
 * Builds three Refit clients for IAccessTokenApi, one per Fusillade priority, each created lazily
 * on first access to its property. Every client's HttpClient sends through a
 * RateLimitedHttpMessageHandler tagged with that priority, which wraps an
 * AuthenticatedHttpClientHandler.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{

    public class ApiAccessTokenService : IApiAccessTokenService
    {
        private readonly Lazy<IAccessTokenApi> _background;
        private readonly Lazy<IAccessTokenApi> _userInitiated;
        private readonly Lazy<IAccessTokenApi> _speculative;

        /// <summary>
        /// Field initializers run before the constructor body, so this value is ready as the
        /// fallback when no base address is passed.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        public ApiAccessTokenService(string apiBaseAddress = null)
        {
            try
            {
                // The address and Uri are only evaluated inside this lambda, so a bad address
                // throws on first client access, not here.
                Func<HttpMessageHandler, IAccessTokenApi> createClient = (messageHandler) => RestService.For<IAccessTokenApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
                _background = new Lazy<IAccessTokenApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Background)));
                _userInitiated = new Lazy<IAccessTokenApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.UserInitiated)));
                _speculative = new Lazy<IAccessTokenApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Speculative)));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Lazy with a factory defaults to thread-safe creation, so concurrent first reads still
        /// produce one client per priority.
        /// </summary>
        public IAccessTokenApi Background => _background.Value;
        public IAccessTokenApi UserInitiated => _userInitiated.Value;
        public IAccessTokenApi Speculative => _speculative.Value;
    }
}
