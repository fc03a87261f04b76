/*
 * Gives the seat map API the same arrangement: three lazily built Refit clients, one per Fusillade
 * priority. Each sends through a rate-limited handler over an AuthenticatedHttpClientHandler fed
 * by this instance's Authentication.GetToken. Reading Background, UserInitiated or Speculative
 * builds that lane's client once and returns the same instance afterwards.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.CheckInUpgrade
{
    public class ApiSeatMapService : IApiSeatMapService
    {
        #region Property
        readonly Lazy<ISeatMapApi> _background;
        readonly Lazy<ISeatMapApi> _userInitiated;
        readonly Lazy<ISeatMapApi> _speculative;
        /// <summary>
        /// Read when a client is first built, not at construction. Changes made before the first
        /// property read still take effect when no constructor argument was passed.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="apiBaseAddress"></param>
        public ApiSeatMapService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ISeatMapApi> createClient = messageHandler =>
            {
                return RestService.For<ISeatMapApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            };

            _background = new Lazy<ISeatMapApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<ISeatMapApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<ISeatMapApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        #region Method
        public ISeatMapApi Background => _background.Value;
        public ISeatMapApi UserInitiated => _userInitiated.Value;
        public ISeatMapApi Speculative => _speculative.Value;
        #endregion
    }
}
