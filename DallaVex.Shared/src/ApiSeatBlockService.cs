/*
 * Supplies three lazily built Refit clients for the seat-block API, one each for the Background,
 * UserInitiated and Speculative Fusillade priorities. Each goes through a rate-limited handler at
 * its priority, over an authenticating handler holding this instance's token method. Each targets
 * the constructor's address or, when that is null, the configured microservice URL.
 * SeatBlockService chooses among them per request.
 */
using System;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiSeatBlockService : IApiSeatBlockService
    {
        
        readonly Lazy<ISeatBlockApi> _background;
        readonly Lazy<ISeatBlockApi> _userInitiated;
        readonly Lazy<ISeatBlockApi> _speculative;
        string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        /// <summary>
        /// Nothing is built here. Each Lazy runs createClient the first time its property is read
        /// and reuses that client afterwards, so a bad address shows up as an exception from the
        /// property.
        /// </summary>
        public ApiSeatBlockService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ISeatBlockApi> createClient = messageHandler =>
                      RestService.For<ISeatBlockApi>(new HttpClient(messageHandler)
                      { 
                          BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<ISeatBlockApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken),Priority.Background)));
            _userInitiated = new Lazy<ISeatBlockApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));            
               _speculative = new Lazy<ISeatBlockApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
     
     
        public ISeatBlockApi Background
        {
            get { return _background.Value; }
        }
        public ISeatBlockApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }
        public ISeatBlockApi Speculative
        {
            get { return _speculative.Value; }
        }
       
    }
}
