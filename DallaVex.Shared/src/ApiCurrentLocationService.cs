/*
 * Builds Refit clients for IGeoLocationApi at three Fusillade priorities (Background,
 * UserInitiated, Speculative), in two classes that differ only in their default base address,
 * Keys.MicroServiceUrl or Keys.GeoLocationUrl. Each client is created through a Lazy the first
 * time its property is read. Its HttpClient sends through a RateLimitedHttpMessageHandler of that
 * priority, which wraps an AuthenticatedHttpClientHandler fed by this instance's
 * Authentication.GetToken.
 */
using System;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiCurrentLocationService : IApiGeoLocationService 
    {
        readonly Lazy<IGeoLocationApi> _background;
        readonly Lazy<IGeoLocationApi> _userInitiated;
        readonly Lazy<IGeoLocationApi> _speculative;
        /// <summary>
        /// This field is read inside the lazy factories, not in the constructor, so when no address
        /// was passed, a change to it before the first property read still takes effect.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiCurrentLocationService(string apiBaseAddress = null)
        {
            // A shared factory gives each priority its own HttpClient with the chosen base
            // address; a null or malformed address throws from new Uri only at the first property
            // read, not here.
            var createClient = new Func<HttpMessageHandler, IGeoLocationApi>(messageHandler =>
            RestService.For<IGeoLocationApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));
            // Lazy's default thread-safe mode runs each factory at most once, so each priority
            // keeps a single client and handler chain.
            _background = new Lazy<IGeoLocationApi>(() =>

                 createClient(new RateLimitedHttpMessageHandler(
                       new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IGeoLocationApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                      new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IGeoLocationApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                     new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IGeoLocationApi Background { get => _background.Value; }
        public IGeoLocationApi UserInitiated { get => _userInitiated.Value; }
        public IGeoLocationApi Speculative { get => _speculative.Value; }
    }

    public class ApiGeoLocationService : IApiGeoLocationService
    {
        readonly Lazy<IGeoLocationApi> _background;
        readonly Lazy<IGeoLocationApi> _userInitiated;
        readonly Lazy<IGeoLocationApi> _speculative;
        /// <summary>
        /// Plays the same role as in ApiCurrentLocationService, but defaults to the geolocation
        /// service address.
        /// </summary>
        public string ApiBaseAddress = Keys.GeoLocationUrl;
        Authentication authentication = new Authentication();
        public ApiGeoLocationService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IGeoLocationApi>(messageHandler =>
            RestService.For<IGeoLocationApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));
            _background = new Lazy<IGeoLocationApi>(() =>

                 createClient(new RateLimitedHttpMessageHandler(
                       new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IGeoLocationApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                      new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IGeoLocationApi>(() =>
               createClient(new RateLimitedHttpMessageHandler(
                     new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IGeoLocationApi Background { get => _background.Value; }
        public IGeoLocationApi UserInitiated { get => _userInitiated.Value; }
        public IGeoLocationApi Speculative { get => _speculative.Value; }
    }
}
