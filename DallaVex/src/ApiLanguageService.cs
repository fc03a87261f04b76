/*
 * Provides three lazily built Refit clients for the language API, one for each of the Background,
 * UserInitiated and Speculative Fusillade priorities. Each sends requests through a rate-limiting
 * handler that wraps a token-adding handler fed by one shared Authentication instance.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex
{
    public class ApiLanguageService : IApiLanguageService
    {
        /// <summary>
        /// Used only when the constructor gets no apiBaseAddress, and read at first client
        /// creation, so a change made before then takes effect.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        readonly Lazy<ILanguageApi> _background;
        readonly Lazy<ILanguageApi> _userInitiated;
        readonly Lazy<ILanguageApi> _speculative;
        Authentication authentication = new Authentication();

        public ApiLanguageService(string apiBaseAddress = null)
        {
            ILanguageApi createClient(HttpMessageHandler messageHandler)
            {
                // Only BaseAddress is set, so the client keeps HttpClient's default 100-second
                // timeout.
                return RestService.For<ILanguageApi>(
                    new HttpClient(messageHandler)
                    {
                        BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
                    }
                    );
            }

            // Creation is deferred to the first read of the matching property, so an invalid base
            // address throws there, not in the constructor.
            _background = new Lazy<ILanguageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ILanguageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ILanguageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ILanguageApi Background
        {
            get { return _background.Value; }
        }

        public ILanguageApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public ILanguageApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
