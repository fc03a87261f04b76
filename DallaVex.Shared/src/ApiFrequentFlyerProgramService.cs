/*
 * Provides the IFrequentFlyerProgramApi Refit clients that FrequentFlyerProgramService calls, one
 * per Fusillade priority. Each is created lazily with an HttpClient whose handler applies rate
 * limiting at that priority over token authentication from Authentication.GetToken.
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
    public class ApiFrequentFlyerProgramService : IApiFrequentFlyerProgramService
    {
        readonly Lazy<IFrequentFlyerProgramApi> _background;
        readonly Lazy<IFrequentFlyerProgramApi> _userInitiated;
        readonly Lazy<IFrequentFlyerProgramApi> _speculative;
        /// <summary>
        /// This is the base address unless the constructor argument is non-null, and it is read
        /// when each client is first built.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiFrequentFlyerProgramService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IFrequentFlyerProgramApi>(messageHandler =>
            RestService.For<IFrequentFlyerProgramApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));
            // Every priority gets its own pair of RateLimitedHttpMessageHandler and
            // AuthenticatedHttpClientHandler, so the three clients share no handler instance.
            _background = new Lazy<IFrequentFlyerProgramApi>(() =>

                 createClient(new RateLimitedHttpMessageHandler(
                       new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IFrequentFlyerProgramApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                      new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IFrequentFlyerProgramApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                     new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Each accessor forces its Lazy, so nothing is built for a priority that is never read.
        /// </summary>
        public IFrequentFlyerProgramApi Background { get => _background.Value; }
        public IFrequentFlyerProgramApi UserInitiated { get => _userInitiated.Value; }
        public IFrequentFlyerProgramApi Speculative { get => _speculative.Value; }
    }

}
