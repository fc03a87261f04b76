/*
 * Builds three Refit clients for the award-office API, one for each Fusillade priority. Each
 * client is created lazily when its property is first read. Each sends requests through a
 * rate-limited handler at its priority, which wraps an authenticating handler given this
 * instance's token method. RequestAwardOfficeService picks one of the three properties for each
 * call.
 */
using System;
using Fusillade;
using Refit;
using System.Net.Http;
namespace DallaVex.Shared
{
    public class ApiRequestAwardOfficeService : IApiRequestAwardOfficeService
    {
        readonly Lazy<IRequestAwardOfficeApi>  _background;
        readonly Lazy<IRequestAwardOfficeApi> _userInitiated;
        readonly Lazy<IRequestAwardOfficeApi> _speculative;
        /// <summary>
        /// This field is read only when a client is first built, not in the constructor. Assigning
        /// it before the first property access therefore changes the base address. A non-null
        /// constructor argument still wins.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;        
        Authentication authentication = new Authentication();
        public ApiRequestAwardOfficeService(string apiBaseAddress = null)
        {
            // A malformed address makes new Uri throw at the first property read, not during
            // construction.
            Func<HttpMessageHandler, IRequestAwardOfficeApi> createClient = messageHandler =>
                RestService.For<IRequestAwardOfficeApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            _background = new Lazy<IRequestAwardOfficeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IRequestAwardOfficeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IRequestAwardOfficeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

     

        public IRequestAwardOfficeApi Background {
            get { return _background.Value; }
        }
        public IRequestAwardOfficeApi UserInitiated {
            get { return _userInitiated.Value; }
        }
        public IRequestAwardOfficeApi Speculative {
            get { return _speculative.Value; }
        }
      
    }
}
