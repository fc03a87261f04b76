/*
 * Exposes three lazily built Refit clients for IAncillaryApi, one per Fusillade priority. All of
 * them authenticate through the GetToken method of the single Authentication object this instance
 * holds.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;
using Xamarin.Essentials;

namespace DallaVex.Booking
{
    public class ApiAncillaryService : IApiAncillaryService
    {
        private readonly Lazy<IAncillaryApi> _background;
        private readonly Lazy<IAncillaryApi> _userInitiated;
        private readonly Lazy<IAncillaryApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        public ApiAncillaryService(string apiBaseAddress = null)
        {
            // The base address comes from the constructor argument when one is given, otherwise
            // from ApiBaseAddress as it stands when the client is first requested. new Uri throws
            // at that point for a bad or null value.
            Func<HttpMessageHandler, IAncillaryApi> createClient = messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IAncillaryApi>(client);
            };

            _background = new Lazy<IAncillaryApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Background)));

            _userInitiated = new Lazy<IAncillaryApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.UserInitiated)));

            _speculative = new Lazy<IAncillaryApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Speculative)));
        }

        /// <summary>
        /// The first read builds the client. Lazy defaults to thread-safe execution and
        /// publication, so later reads, including concurrent ones, get that same instance.
        /// </summary>
        public IAncillaryApi Background
        {
            get { return _background.Value; }
        }

        public IAncillaryApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IAncillaryApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
