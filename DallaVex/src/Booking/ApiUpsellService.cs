/*
 * Provides the upsell API as three lazily built Refit clients, one per Fusillade priority. Each
 * property builds its client on the first read, through a rate-limited handler of that priority
 * over a token-authenticating handler. Every later read returns that same client.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Polly;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Booking
{
#pragma warning disable CS1591
    public class ApiUpsellService : IApiUpsellService
    {
        private readonly Lazy<IUpsellApi> _background;
        private readonly Lazy<IUpsellApi> _userInitiated;
        private readonly Lazy<IUpsellApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        public ApiUpsellService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IUpsellApi> createClient = messageHandler =>
            {
                // new Uri throws when the chosen address is not an absolute URI. That error
                // surfaces on the first property read, not when the service is constructed.
                return RestService.For<IUpsellApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress)
                });
            };

            // A Lazy<T> built from a factory alone is thread-safe, so concurrent first reads still
            // yield one client per priority.
            _background = new Lazy<IUpsellApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IUpsellApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IUpsellApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IUpsellApi Background { get { return _background.Value; } }
        public IUpsellApi UserInitiated { get { return _userInitiated.Value; } }
        public IUpsellApi Speculative { get { return _speculative.Value; } }
    }
#pragma warning restore CS1591
}
