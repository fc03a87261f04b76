/*
 * Creates lazily built Refit clients for ISubscriptionOfferApi, one per Fusillade priority. Each
 * client sends its requests through a rate-limited handler of that priority, which wraps an
 * authenticating handler. That handler gets tokens from the one Authentication instance shared by
 * all three clients.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiSubscriptionOfferService : IApiSubscriptionOfferService
    {
        private readonly Lazy<ISubscriptionOfferApi> _background;
        private readonly Lazy<ISubscriptionOfferApi> _userInitiated;
        private readonly Lazy<ISubscriptionOfferApi> _speculative;
        private string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiSubscriptionOfferService(string apiBaseAddress = null)
        {
            // The captured apiBaseAddress wins over the field. The Uri is built on the first
            // property read, so an address that is not absolute fails there, not in the
            // constructor.
            var createClient = new Func<HttpMessageHandler, ISubscriptionOfferApi>(messageHandler => RestService.For<ISubscriptionOfferApi>
                (new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) }));

            _background = new Lazy<ISubscriptionOfferApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ISubscriptionOfferApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ISubscriptionOfferApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads share one client.
        /// </summary>
        public ISubscriptionOfferApi Background { get { return _background.Value; } }

        public ISubscriptionOfferApi UserInitiated { get { return _userInitiated.Value; } }

        public ISubscriptionOfferApi Speculative { get { return _speculative.Value; } }
    }
}
