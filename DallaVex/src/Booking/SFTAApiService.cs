/*
 * Gives three lazily created Refit clients for ISFTAApi, one per Fusillade priority. They share a
 * base address and an Authentication token source, and each has its own HttpClient and
 * rate-limited, authenticated handler. SFTAService chooses among them by priority.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class SFTAApiService : ISFTAApiService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
       readonly Authentication authentication = new Authentication();
        readonly Lazy<ISFTAApi> _background;
        readonly Lazy<ISFTAApi> _userInitiated;
        readonly Lazy<ISFTAApi> _speculative;
        public SFTAApiService(string apiBaseAddress = null)
        {
            // The constructor argument, if not null, overrides ApiBaseAddress. Both are read only
            // when a property first forces its Lazy, so an invalid address throws then and not at
            // construction.
            ISFTAApi createClient(HttpMessageHandler messageHandler) 
                => RestService.For<ISFTAApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<ISFTAApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<ISFTAApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<ISFTAApi>(() => createClient(new
                RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ISFTAApi Background { get { return _background.Value; } }
        public ISFTAApi UserInitiated { get { return _userInitiated.Value; } }
        public ISFTAApi Speculative { get { return _speculative.Value; } }
    }
}
