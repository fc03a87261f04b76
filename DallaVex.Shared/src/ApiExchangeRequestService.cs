/*
 * Supplies IExchangeRequestApi Refit clients at Background, UserInitiated and Speculative
 * priority. Each is built on first use from a shared factory over a rate-limited,
 * token-authenticated handler chain, and ExchangeRequestService calls the one that matches its
 * priority argument.
 */
using System;
using DallaVex.Shared.Models;
using Fusillade;
using Refit;
using System.Reactive.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiExchangeRequestService : IApiExchangeRequestService
    {
        readonly Lazy<IExchangeRequestApi> _background;
        readonly Lazy<IExchangeRequestApi> _userInitiated;
        readonly Lazy<IExchangeRequestApi> _speculative;
        /// <summary>
        /// This is the default target when the constructor gets null; the lazy factories read it at
        /// first use.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiExchangeRequestService(string apiBaseAddress = null)
        {
            // A client's base address is fixed when its Lazy first runs, so later changes to
            // ApiBaseAddress do not reach a client that already exists.
            var createClient = new Func<HttpMessageHandler, IExchangeRequestApi>(messageHandler =>
            RestService.For<IExchangeRequestApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));
            _background = new Lazy<IExchangeRequestApi>(() =>

                 createClient(new RateLimitedHttpMessageHandler(
                       new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IExchangeRequestApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                      new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IExchangeRequestApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                     new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Reading a property creates its client once, and later reads return the same instance.
        /// </summary>
        public IExchangeRequestApi Background { get => _background.Value; }
        public IExchangeRequestApi UserInitiated { get => _userInitiated.Value; }
        public IExchangeRequestApi Speculative { get => _speculative.Value; }
    }
}
