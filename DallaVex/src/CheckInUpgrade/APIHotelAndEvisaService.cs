/*
 * Builds three Refit clients for the hotel and e-visa API, one per Fusillade priority (Background,
 * UserInitiated, Speculative). Each sends through a rate-limited handler wrapped around an
 * AuthenticatedHttpClientHandler, which is given this instance's token getter. A client is created
 * only on the first read of its property and then reused, so callers pick a lane by picking the
 * property.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.CheckInUpgrade
{
    public class APIHotelAndEvisaService : IApiHotelAndEvisa
    {
        #region Property
        readonly Lazy<IHotelAndEvisaApi> _background;
        readonly Lazy<IHotelAndEvisaApi> _userInitiated;
        readonly Lazy<IHotelAndEvisaApi> _speculative;
        /// <summary>
        /// This field is public and is read by the client factory when a client is first built, not
        /// at construction. Setting it before the first property read therefore changes the base
        /// address, unless a constructor argument was given.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="apiBaseAddress"></param>
        public APIHotelAndEvisaService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IHotelAndEvisaApi> createClient = messageHandler =>
            {
                return RestService.For<IHotelAndEvisaApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            };

            _background = new Lazy<IHotelAndEvisaApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IHotelAndEvisaApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IHotelAndEvisaApi>(() => createClient(
                new RateLimitedHttpMessageHandler(
                new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        #region Method
        public IHotelAndEvisaApi Background => _background.Value;

        public IHotelAndEvisaApi UserInitiated => _userInitiated.Value;

        public IHotelAndEvisaApi Speculative => _speculative.Value;
        #endregion

    }
}
