/*
 * Holds IBookingApi clients in the same way as the BNPL holder: one Refit client per Fusillade
 * priority. Each is built on first access with rate limiting over an authenticated handler, then
 * cached by its Lazy.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.Booking
{
    public class ApiBookingService : IApiBookingService
    {
        private readonly Lazy<IBookingApi> _background;
        private readonly Lazy<IBookingApi> _userInitiated;
        private readonly Lazy<IBookingApi> _speculative;

        public string ApiBaseAddress = Keys.MicroServiceUrl;

        Authentication authentication = new Authentication();

        public ApiBookingService(string apiBaseAddress = null)
        {
            // new Uri needs an absolute address. A relative or malformed one throws
            // UriFormatException at the first property read rather than here, because this lambda
            // only runs inside the Lazy factories.
            Func<HttpMessageHandler, IBookingApi> createClient = messageHandler => RestService.For<IBookingApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            });
            _background = new Lazy<IBookingApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IBookingApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IBookingApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IBookingApi Background
        {
            get { return _background.Value; }
        }

        public IBookingApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IBookingApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
