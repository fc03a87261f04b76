/*
 * Hands out three Refit clients for IInformativeMessageApi, one per Fusillade priority, each built
 * on first use over its own HttpClient whose handler chain rate-limits by that priority and adds a
 * token from the Authentication instance held in this object.
 */
using System;
using System.Net.Http;
using DallaVex.Booking.Abstractions.Booking;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking.Services.Booking
{
    public class ApiInformativeMessageService : IApiInformativeMessageService
    {
        readonly Lazy<IInformativeMessageApi> _background;
        readonly Lazy<IInformativeMessageApi> _userInitiated;
        readonly Lazy<IInformativeMessageApi> _speculative;
        /// <summary>
        /// This is read when a client is first built, not when the constructor runs, so changing it
        /// before the first property access still changes the base address. A non-null constructor
        /// argument takes precedence over it.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl; 
        private Authentication authentication = new Authentication();

        public ApiInformativeMessageService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IInformativeMessageApi>(messageHandler => RestService.For<IInformativeMessageApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
            }));
            // Lazy defers building each client until its property is first read. With Lazy's
            // default thread-safety mode, concurrent first reads build the client only once.
            _background = new Lazy<IInformativeMessageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IInformativeMessageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IInformativeMessageApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        public IInformativeMessageApi Background
        {
            get { return _background.Value; }
        }

        public IInformativeMessageApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IInformativeMessageApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
