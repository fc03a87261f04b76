/*
 * Exposes the ICheckInApi contract through IApiCheckInService as three lazily built Refit clients,
 * one for each Fusillade priority. Each client is wrapped in rate-limiting and authenticated
 * handlers, and all handlers share one Authentication's GetToken. A client is built on the first
 * read of its property and returned unchanged after that.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.CheckInUpgrade {

    public class ApiPnrFilterService : IApiCheckInService {
        private readonly Lazy<ICheckInApi> _background;
        private readonly Lazy<ICheckInApi> _userInitiated;
        private readonly Lazy<ICheckInApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiPnrFilterService(string apiBaseAddress = null) {

            Func<System.Net.Http.HttpMessageHandler, ICheckInApi> createClient = messageHandler =>
            {
                var httpClient = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
                };
                return RestService.For<ICheckInApi>(httpClient);
            };

            _background = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ICheckInApi Background => _background.Value;
        public ICheckInApi UserInitiated => _userInitiated.Value;
        public ICheckInApi Speculative => _speculative.Value;
    }
}
