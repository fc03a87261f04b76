/*
 * Builds three lazily created Refit clients for the ancillary check-in API, one per Fusillade
 * priority. Each client sits on its own HttpClient, whose handler chain is a
 * RateLimitedHttpMessageHandler at that priority wrapping an AuthenticatedHttpClientHandler given
 * Authentication.GetToken. A client is built on first access to the matching property and reused
 * after that.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class ApiAncillaryCheckinService : IApiAncillaryCheckinService
    {
        private readonly Lazy<IAncillaryCheckinApi> _background;
        private readonly Lazy<IAncillaryCheckinApi> _userInitiated;
        private readonly Lazy<IAncillaryCheckinApi> _speculative;
        /// <summary>
        /// Read inside the factory when a client is first built, not in the constructor. Changing
        /// this public field before the first property access therefore changes the base address
        /// used when no constructor argument was given.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        Authentication authentication = new Authentication();
        public ApiAncillaryCheckinService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IAncillaryCheckinApi> createClient = messageHandler =>
            {
                var httpClient = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };

                return RestService.For<IAncillaryCheckinApi>(httpClient);
            };

            _background = new Lazy<IAncillaryCheckinApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IAncillaryCheckinApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IAncillaryCheckinApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        public IAncillaryCheckinApi Background
        {
            get { return _background.Value; }
        }

        public IAncillaryCheckinApi UserInitiated
        {
    
            get { return _userInitiated.Value; }
        }

        public IAncillaryCheckinApi Speculative
        {
    
            get { return _speculative.Value; }
        }
    }
}
