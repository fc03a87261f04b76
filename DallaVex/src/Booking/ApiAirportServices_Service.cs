/*
 * Builds Refit clients for IAirportServicesApi at three Fusillade priorities: background,
 * user-initiated and speculative. Each client is created lazily, on the first read of its
 * property. Every client sends requests through a RateLimitedHttpMessageHandler wrapped around an
 * AuthenticatedHttpClientHandler. That handler is given the GetToken method of the one
 * Authentication instance this object holds.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;
using DallaVex.Shared;
using Plugin.Connectivity;
using Polly;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace DallaVex.Booking
{
    public class ApiAirportServices_Service : IApiAirportServices_Service
    {
        private readonly Lazy<IAirportServicesApi> _background;
        private readonly Lazy<IAirportServicesApi> _userInitiated;
        private readonly Lazy<IAirportServicesApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        public ApiAirportServices_Service(string apiBaseAddress = null)
        {
            // The lambda reads apiBaseAddress or, when that is null, the ApiBaseAddress field at
            // the moment a client is first built. So assigning the public field after construction
            // still takes effect until the first property read. A null or malformed address makes
            // new Uri throw at that read, not in the constructor.
            Func<HttpMessageHandler, IAirportServicesApi> createClient = messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IAirportServicesApi>(client);
            };

            _background = new Lazy<IAirportServicesApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Background)));

            _userInitiated = new Lazy<IAirportServicesApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.UserInitiated)));

            _speculative = new Lazy<IAirportServicesApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Speculative)));
        }

        public IAirportServicesApi Background
        {
            get { return _background.Value; }
        }

        public IAirportServicesApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IAirportServicesApi Speculative
        {
            get { return _speculative.Value; }
        }

    }
}
