/*
 * Builds and caches Refit clients for the service request API at three Fusillade priorities. Each
 * Lazy creates its client on the first read of the matching property, so a priority whose property
 * is never read never gets an HttpClient.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Booking
{
    public class ApiServiceRequestService:IApiServiceRequestService
    {
        readonly Lazy<IServiceRequestApi> _background;
        readonly Lazy<IServiceRequestApi> _userInitiated;
        readonly Lazy<IServiceRequestApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiServiceRequestService(string apiBaseAddress = null)
        {
            // The constructor argument wins over ApiBaseAddress. If both are null, new Uri throws,
            // and the error surfaces on the first property read rather than during construction.
            var createClient = new Func<HttpMessageHandler, IServiceRequestApi>(messageHandler => RestService.For<IServiceRequestApi>(
            new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));

            _background = new Lazy<IServiceRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IServiceRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IServiceRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        /// <summary>
        /// Lazy's default mode runs each factory once even under concurrent reads, so every caller
        /// of a property shares one client.
        /// </summary>
        public IServiceRequestApi Background => _background.Value;
        public IServiceRequestApi UserInitiated => _userInitiated.Value;
        public IServiceRequestApi Speculative => _speculative.Value;
    }
}
