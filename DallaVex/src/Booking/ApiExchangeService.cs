/*
 * Builds three Refit clients for IExchangeApi, one for each Fusillade priority: background,
 * user-initiated and speculative. Each client sends through a rate-limited handler of its
 * priority, wrapped around an authenticated handler that gets its token from the shared
 * Authentication instance. The clients are lazy, so none is built until its property is first
 * read, and callers choose the priority by choosing the property.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class ApiExchangeService: IApiExchangeService
    {
        private readonly Lazy<IExchangeApi> _background;
        private readonly Lazy<IExchangeApi> _userInitiated;
        private readonly Lazy<IExchangeApi> _speculative;

        public string ApiBaseAddress = Keys.MicroServiceUrl;

        private Authentication authentication = new Authentication();
        public ApiExchangeService(string apiBaseAddress = null)
        {
            // ApiBaseAddress is read when a Lazy first runs, not when the constructor runs. A
            // caller that changes the public field before first use therefore changes the address,
            // unless a constructor argument was given.
            IExchangeApi createClient(HttpMessageHandler messageHandler)
            {
                return RestService.For<IExchangeApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            }

            _background = new Lazy<IExchangeApi>(() => createClient(new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken),
                Priority.Background)));
            _userInitiated = new Lazy<IExchangeApi>(() => createClient(new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken),
                Priority.UserInitiated)));
            _speculative = new Lazy<IExchangeApi>(() => createClient(new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken),
                Priority.Speculative)));
        }

        public IExchangeApi Background { get { return _background.Value; } }
        public IExchangeApi UserInitiated { get { return _userInitiated.Value; } }
        public IExchangeApi Speculative { get { return _speculative.Value; } }
    }
}
