/*
 * Builds three Refit clients for ICheckInApi on demand, one for each Fusillade priority:
 * background, user-initiated and speculative. Each client sits on a RateLimitedHttpMessageHandler
 * that wraps an AuthenticatedHttpClientHandler. All three handlers get GetToken from the one
 * Authentication instance held in the field. Every client uses the constructor's address or, when
 * that is null, ApiBaseAddress. A client is created on the first read of its property and reused
 * on every later read.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.CheckInUpgrade {
    public class ApiCheckInService : IApiCheckInService {
        private readonly Lazy<ICheckInApi> _background;
        private readonly Lazy<ICheckInApi> _userInitiated;
        private readonly Lazy<ICheckInApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiCheckInService(string apiBaseAddress = null) {

            Func<System.Net.Http.HttpMessageHandler, ICheckInApi> createClient = messageHandler =>
            {
                var httpClient = new HttpClient(messageHandler)
                {
                     BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
                };
                return RestService.For<ICheckInApi>(httpClient);
            };

            // Lazy defers the build, so a null or malformed base address makes new Uri throw on
            // the first read of a property, not in the constructor.
            _background = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICheckInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ICheckInApi Background => _background.Value;
        public ICheckInApi UserInitiated => _userInitiated.Value;
        public ICheckInApi Speculative => _speculative.Value;
    }
}
