/*
 * Creates three payment API clients that share one base address and one token source. They differ
 * only in the request priority they give the rate-limiting handler. Each client is built on the
 * first read of its property and reused after that.
 */
using Refit;
using System;
using System.Net.Http;
using Fusillade;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class ApiPaymentService : IApiPaymentService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();


        public ApiPaymentService(string apiBaseAddress = null)
        {
            // The base address is resolved only when a client is first built, so a null argument
            // falls back to whatever ApiBaseAddress holds at that moment.
            Func<HttpMessageHandler, IPaymentApi> createClient = messageHandler => RestService.For<IPaymentApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            // Each priority gets its own HttpClient and handler chain, but all three use the same
            // Authentication instance for tokens.
            _background = new Lazy<IPaymentApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IPaymentApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IPaymentApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        readonly Lazy<IPaymentApi> _background;
        public IPaymentApi Background { get { return _background.Value; } }

        readonly Lazy<IPaymentApi> _userInitiated;
        public IPaymentApi UserInitiated { get { return _userInitiated.Value; } }

        readonly Lazy<IPaymentApi> _speculative;
        public IPaymentApi Speculative { get { return _speculative.Value; } }
    }
}
