/*
 * Creates lazily built Refit clients for ITermAndConditionsApi, one per Fusillade priority. Each
 * is routed through a rate-limited handler of that priority around an authenticating handler fed
 * by the GetToken of one shared Authentication instance.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiTermAndConditionService : IApiTermAndConditionService
    {
        private readonly Lazy<ITermAndConditionsApi> _background;
        private readonly Lazy<ITermAndConditionsApi> _userInitiated;
        private readonly Lazy<ITermAndConditionsApi> _speculative;
        /// <summary>
        /// Public fallback address, used only when the constructor got null. Each client reads it
        /// when first built, so a later change reaches only clients not yet created.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiTermAndConditionService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, ITermAndConditionsApi>(messageHandler => RestService.For<ITermAndConditionsApi>
                (new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) }));

            _background = new Lazy<ITermAndConditionsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ITermAndConditionsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ITermAndConditionsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads build one client.
        /// </summary>
        public ITermAndConditionsApi Background { get { return _background.Value; } }

        public ITermAndConditionsApi UserInitiated { get { return _userInitiated.Value; } }

        public ITermAndConditionsApi Speculative { get { return _speculative.Value; } }
    }
}
