/*
 * Builds three Refit clients for the same API, one per Fusillade priority, and exposes each
 * through a property. A Lazy creates each client on the first access to its property. Each client
 * wraps an AuthenticatedHttpClientHandler in a rate-limited Fusillade handler at that priority.
 * The base address is the constructor argument, or the ApiBaseAddress field when that argument is
 * null.
 */
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.Shared
{
    public class ApiGPayWalletButtonService : IApiGPayWalletButtonService
    {
        /// <summary>
        /// This is read when a client is first built, not at construction. Assigning it before a
        /// property's first access therefore changes that client's base address. It is ignored when
        /// a non-null address was passed to the constructor.
        /// </summary>
        public string ApiBaseAddress = Keys.GeoLocationUrl;
        public ApiGPayWalletButtonService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IGPayWalletButtonApi> createClient = messageHandler =>
                    RestService.For<IGPayWalletButtonApi>(new HttpClient(messageHandler)
                    { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<IGPayWalletButtonApi>(() => createClient(
                                new Fusillade.RateLimitedHttpMessageHandler(
                                    new AuthenticatedHttpClientHandler(null), Fusillade.Priority.Background)));

            _userInitiated = new Lazy<IGPayWalletButtonApi>(() => createClient(
                                new Fusillade.RateLimitedHttpMessageHandler(
                                    new AuthenticatedHttpClientHandler(null), Fusillade.Priority.UserInitiated)));

            _speculative = new Lazy<IGPayWalletButtonApi>(() => createClient(
                                new Fusillade.RateLimitedHttpMessageHandler(
                                    new AuthenticatedHttpClientHandler(null), Fusillade.Priority.Speculative)));
        }

        private readonly Lazy<IGPayWalletButtonApi> _background;
        public IGPayWalletButtonApi Background => _background.Value;

        private readonly Lazy<IGPayWalletButtonApi> _userInitiated;
        public IGPayWalletButtonApi UserInitiated => _userInitiated.Value;

        private readonly Lazy<IGPayWalletButtonApi> _speculative;
        public IGPayWalletButtonApi Speculative => _speculative.Value;
    }
}
