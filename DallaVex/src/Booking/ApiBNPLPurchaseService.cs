/*
 * Hands out three Refit clients for IBNPLPurchaseApi, one for each of the Background,
 * UserInitiated and Speculative Fusillade priorities. Each client sends through a
 * RateLimitedHttpMessageHandler wrapped around an AuthenticatedHttpClientHandler, which takes its
 * token from authentication.GetToken. A client is built on the first read of its property, and the
 * Lazy then returns that same instance on every later read.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.Booking
{
    public class ApiBNPLPurchaseService : IApiBNPLPurchaseService
    {
        private readonly Lazy<IBNPLPurchaseApi> _background;
        private readonly Lazy<IBNPLPurchaseApi> _userInitiated;
        private readonly Lazy<IBNPLPurchaseApi> _speculative;

        /// <summary>
        /// Read when a client is first built, not when the constructor runs. Changing it before the
        /// first property read still changes the address used, unless a non-null apiBaseAddress was
        /// passed.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        Authentication authentication = new Authentication();

        public ApiBNPLPurchaseService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IBNPLPurchaseApi> createClient = messageHandler => RestService.For<IBNPLPurchaseApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            });
            _background = new Lazy<IBNPLPurchaseApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IBNPLPurchaseApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IBNPLPurchaseApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IBNPLPurchaseApi Background
        {
            get { return _background.Value; }
        }

        public IBNPLPurchaseApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IBNPLPurchaseApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
