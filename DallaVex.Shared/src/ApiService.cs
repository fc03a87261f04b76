/*
 * Builds Refit clients for IAirportListApi at three Fusillade priorities, each created on the
 * first read of its property and kept for the life of the instance. Each handler chain rate-limits
 * by its priority and authenticates through the GetToken method of the Authentication instance
 * this object creates.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
   public class ApiService : IApiService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
      
        public ApiService(string apiBaseAddress = default)
        {
            // Uses the constructor argument as the base address unless it is null; otherwise it
            // uses ApiBaseAddress, which is Keys.MicroServiceUrl unless reassigned before the
            // first property read.
            Func<HttpMessageHandler, IAirportListApi> createClient = (messageHandler) => RestService.For<IAirportListApi>(
           new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

           
            
            _background = new Lazy<IAirportListApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler( authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IAirportListApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IAirportListApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

       

        /// <summary>
        /// Lazy built from a factory defaults to thread-safe initialization, so concurrent first
        /// reads still build only one client per priority.
        /// </summary>
        readonly Lazy<IAirportListApi> _background;
        public IAirportListApi Background => _background.Value;

        readonly Lazy<IAirportListApi> _userInitiated;
        public IAirportListApi UserInitiated => _userInitiated.Value;

        readonly Lazy<IAirportListApi> _speculative;
        public IAirportListApi Speculative => _speculative.Value;
    }
}
