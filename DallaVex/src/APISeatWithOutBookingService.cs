/*
 * Builds three Refit clients for the seat-without-booking API, one for each Fusillade priority:
 * background, user-initiated and speculative. Each client is created lazily, on the first read of
 * its property. Each one sends its requests through a rate-limited handler with its own priority,
 * which wraps an authenticated handler that gets tokens from the shared Authentication instance.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DallaVex
{
    public class APISeatWithOutBookingService: IApiSeatWithOutBooking
    {
        #region Private Variables
        /// <summary>
        /// Each Lazy builds its client once and then returns that same client on every later read.
        /// </summary>
        readonly Lazy<ISeatWithOutBookingApi> _background;
        readonly Lazy<ISeatWithOutBookingApi> _userInitiated;
        readonly Lazy<ISeatWithOutBookingApi> _speculative;
        #endregion

        #region ApiServiceVariables
        /// <summary>
        /// Read only when a client is first built and the constructor got no address, so a later
        /// change does not reach clients already built.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// All three handlers share this instance and get its GetToken method, not a token value.
        /// </summary>
        Authentication authentication = new Authentication();
        #endregion

        #region Constructor
        public APISeatWithOutBookingService(string apiBaseAddress = null)
        {
            ISeatWithOutBookingApi createClient(HttpMessageHandler messageHandler)
            {
                // A null or relative address makes Uri throw here, on the first property read, not
                // in the constructor.
                return RestService.For<ISeatWithOutBookingApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            }

            // The three clients differ only in the priority given to the rate-limited handler.
            _background = new Lazy<ISeatWithOutBookingApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<ISeatWithOutBookingApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<ISeatWithOutBookingApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        #endregion

        #region RestApiSeatWithOut Booking Implementation

        /// <summary>
        /// Background This instance.
        /// </summary>
        public ISeatWithOutBookingApi Background => _background.Value;


        /// <summary>
        /// Users the initiated.
        /// </summary>
        public ISeatWithOutBookingApi UserInitiated => _userInitiated.Value;

        /// <summary>
        /// Speculatives this instance.
        /// </summary>
        public ISeatWithOutBookingApi Speculative => _speculative.Value;

        #endregion
    }
}
