/*
 * Supplies Refit clients for IBaggageAllowanceApi at background, user-initiated and speculative
 * priority. Each is built once, on first access of its property, from its own HttpClient. Its
 * handler chain puts Fusillade's RateLimitedHttpMessageHandler outside an
 * AuthenticatedHttpClientHandler, which is given the shared Authentication's GetToken.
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
    public class BaggageAllowanceApiService : IApiBaggageAllowanceService
    {
        private readonly Lazy<IBaggageAllowanceApi> _background;
        private readonly Lazy<IBaggageAllowanceApi> _userInitiated;
        private readonly Lazy<IBaggageAllowanceApi> _speculative;
        /// <summary>
        /// Read by the client factory when a client is first created, not in the constructor.
        /// Changing it only matters before any property is read.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// One instance serves all three clients, so any state it keeps is common to them.
        /// </summary>
        private Authentication authentication = new Authentication();

        public BaggageAllowanceApiService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IBaggageAllowanceApi> createClient = messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IBaggageAllowanceApi>(client);
            };

            // Each priority gets its own handler chain and HttpClient. Reading a given property
            // selects the Fusillade Priority used to queue its requests, e.g. UserInitiated for
            // calls a user is waiting on.
            _background = new Lazy<IBaggageAllowanceApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Background)));

            _userInitiated = new Lazy<IBaggageAllowanceApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.UserInitiated)));

            _speculative = new Lazy<IBaggageAllowanceApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),
                    Priority.Speculative)));
        }

        public IBaggageAllowanceApi Background
        {
            get { return _background.Value; }
        }

        public IBaggageAllowanceApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IBaggageAllowanceApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
