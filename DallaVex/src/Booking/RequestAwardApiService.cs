/*
 * Supplies Refit clients for the request-award list API at Fusillade's background, user-initiated
 * and speculative priorities. Each client puts an AuthenticatedHttpClientHandler, fed by the
 * shared Authentication's GetToken, inside a RateLimitedHttpMessageHandler. Each is built on the
 * first read of its property.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Booking
{
    public class RequestAwardApiService : IRequestAwardApiService
    {
        readonly Lazy<IRequestAwardListApi> _background;
        readonly Lazy<IRequestAwardListApi> _userInitiated;
        readonly Lazy<IRequestAwardListApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        /// <summary>
        /// A null argument falls back to ApiBaseAddress, whose field initializer has already run by
        /// the time the constructor body executes.
        /// </summary>
        public RequestAwardApiService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IRequestAwardListApi>(messageHandler => RestService.For<IRequestAwardListApi>(
            new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));

            // Each priority gets its own handler chain and HttpClient. The only difference between
            // the three is the Priority passed to the rate-limited handler.
            _background = new Lazy<IRequestAwardListApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IRequestAwardListApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IRequestAwardListApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        public IRequestAwardListApi Background => _background.Value;
        public IRequestAwardListApi UserInitiated => _userInitiated.Value;
        public IRequestAwardListApi Speculative => _speculative.Value;
    }
}
