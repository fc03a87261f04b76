/*
 * Builds three Refit clients for ITitleApi against one base address. Each has its own HttpClient
 * with a handler chain of an AuthenticatedHttpClientHandler, fed the shared Authentication's
 * GetToken, inside a Fusillade RateLimitedHttpMessageHandler at Background, UserInitiated or
 * Speculative priority. A client is created on the first read of its property and reused after
 * that.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class ApiTitleService : IApiTitleService
    {
        /// <summary>
        /// Used only when the constructor gets a null address. It is read when a client is first
        /// built, so a change made before that read still takes effect.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        readonly Authentication authentication = new Authentication();
        readonly Lazy<ITitleApi> _background;
        readonly Lazy<ITitleApi> _userInitiated;
        readonly Lazy<ITitleApi> _speculative;
        public ApiTitleService(string apiBaseAddress = null)
        {
            ITitleApi createClient(HttpMessageHandler messageHandler) 
                => RestService.For<ITitleApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<ITitleApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<ITitleApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<ITitleApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ITitleApi Background { get { return _background.Value; } }
        public ITitleApi UserInitiated { get { return _userInitiated.Value; } }
        public ITitleApi Speculative { get { return _speculative.Value; } }
    }
}
