/*
 * Builds three Refit clients for the flat-free-upgrade API, one per Fusillade priority, and
 * exposes each through a property. Each client's HttpClient sends through a
 * RateLimitedHttpMessageHandler at its priority, wrapped around an AuthenticatedHttpClientHandler
 * that takes its token from authentication.GetToken. Lazy creates a client on the first read of
 * its property, and later reads reuse it.
 */
using System;
using System.Net.Http;

using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class ApiFlatFreeUpgradeService : IApiFlatFreeUpgradeService
    {
        readonly Lazy<IFlatFreeUpgradeApi> _background;
        readonly Lazy<IFlatFreeUpgradeApi> _userInitiated;
        readonly Lazy<IFlatFreeUpgradeApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiFlatFreeUpgradeService(string apiBaseAddress = null)
        {
            // The base address is read when a client is built, not when the constructor runs. A
            // non-null constructor argument wins; otherwise the current ApiBaseAddress is used, so
            // assigning that public field matters only before the first property read.
            var createClient = new Func<HttpMessageHandler, IFlatFreeUpgradeApi>(messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IFlatFreeUpgradeApi>(client);
            });

            _background = new Lazy<IFlatFreeUpgradeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IFlatFreeUpgradeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IFlatFreeUpgradeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IFlatFreeUpgradeApi Background
        {
            get { return _background.Value; }
        }

        public IFlatFreeUpgradeApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IFlatFreeUpgradeApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
