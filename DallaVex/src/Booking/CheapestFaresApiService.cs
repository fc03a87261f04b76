/*
 * Exposes the cheapest-fares list API as three Refit clients, one per Fusillade priority. Each
 * client is built on the first read of its property and kept for the life of the service. Its
 * requests pass through a rate-limited handler for that priority, which wraps a handler that
 * obtains tokens from this instance's Authentication.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class CheapestFaresApiService : ICheapestFaresApiService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private readonly Lazy<ICheapestFaresListApi> _background;
        private readonly Lazy<ICheapestFaresListApi> _userInitiated;
        private readonly Lazy<ICheapestFaresListApi> _speculative;
        private Authentication authentication = new Authentication();

        public CheapestFaresApiService(string apiBaseAddress = null)
        {
            // When apiBaseAddress is null, the ApiBaseAddress field is read at build time.
            // Assigning that public field before a client's first read therefore redirects that
            // client.
            Func<HttpMessageHandler, ICheapestFaresListApi> createClient = messageHandler =>
            {
                return RestService.For<ICheapestFaresListApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress)
                });
            };

            _background = new Lazy<ICheapestFaresListApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                    new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ICheapestFaresListApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(
                    authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICheapestFaresListApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(
                    authentication.GetToken), Priority.Speculative)));
        }
        /// <summary>
        /// Every read after the first returns the same client, so all callers of one priority share
        /// one HttpClient and its rate-limiting handler.
        /// </summary>
        public ICheapestFaresListApi Background { get { return _background.Value; } }
        public ICheapestFaresListApi UserInitiated { get { return _userInitiated.Value; } }
        public ICheapestFaresListApi Speculative { get { return _speculative.Value; } }
    }
}
