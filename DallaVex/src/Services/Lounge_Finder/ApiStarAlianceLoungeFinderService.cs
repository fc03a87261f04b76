/*
 * Builds three Refit clients for the lounge finder API, each over its own HttpClient with a
 * rate-limited handler wrapped around an authenticated handler. A client is created the first time
 * its Background, UserInitiated or Speculative property is read. All three share one
 * Authentication instance, whose GetToken method is handed to every handler.
 */
using DallaVex.Abstractions.Lounge_Finder;
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Services.Lounge_Finder
{
    public class ApiStarAlianceLoungeFinderService : IApiStarAlianceLoungeFinderService
    {
        /// <summary>
        /// Used as the base address only when the constructor gets null. The lambda reads it when a
        /// client is built, so a change made before a property's first access takes effect for that
        /// client.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        readonly Lazy<IStarAllianceLoungeFinderApi> _background;
        readonly Lazy<IStarAllianceLoungeFinderApi> _userInitiated;
        readonly Lazy<IStarAllianceLoungeFinderApi> _speculative;

        /// <summary>
        /// Only the GetToken method is passed to the handlers as a delegate; it is not called here.
        /// </summary>
        Authentication authentication = new Authentication();

        public ApiStarAlianceLoungeFinderService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IStarAllianceLoungeFinderApi> createClient = (messageHandler) =>
                RestService.For<IStarAllianceLoungeFinderApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<IStarAllianceLoungeFinderApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _userInitiated = new Lazy<IStarAllianceLoungeFinderApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
            _speculative = new Lazy<IStarAllianceLoungeFinderApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
        }
        public IStarAllianceLoungeFinderApi Background { get { return _background.Value; } }
        public IStarAllianceLoungeFinderApi UserInitiated { get { return _userInitiated.Value; } }
        public IStarAllianceLoungeFinderApi Speculative { get { return _speculative.Value; } }
    }
}
