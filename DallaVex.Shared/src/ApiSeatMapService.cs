/*
 * Provides lazily created Refit clients for the seat-map API at Background, UserInitiated and
 * Speculative priority. Each client's HttpClient chains a Fusillade rate-limited handler over an
 * authenticating handler that is given this instance's token method. The base address is the
 * constructor argument, or the configured microservice URL when the argument is null.
 */
using System;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiSeatMapService : IApiSeatMapService
    {
        /// <summary>
        /// Each Lazy keeps one client per priority for the life of this instance. The default Lazy
        /// mode also ensures that concurrent first reads build the client only once.
        /// </summary>
        private readonly Lazy<ISeatMapApi> _background;
        private readonly Lazy<ISeatMapApi> _userInitiated;
        private readonly Lazy<ISeatMapApi> _speculative;
        string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiSeatMapService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ISeatMapApi> createClient = messageHandler =>
                      RestService.For<ISeatMapApi>(new HttpClient(messageHandler)
                      {
                          BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                      });

            _background = new Lazy<ISeatMapApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<ISeatMapApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<ISeatMapApi>(() => createClient(
             new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));

        }


        public ISeatMapApi Background
        {
            get { return _background.Value; }
        }
        public ISeatMapApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }
        public ISeatMapApi Speculative
        {
            get { return _speculative.Value; }
        }

    }
}
