/*
 * Builds three lazily created Refit clients for the login API that differ only in Fusillade
 * priority. Each client sends its requests through a rate-limiting handler wrapped around an
 * authenticating handler that is fed by this instance's own Authentication.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    /// <summary>
    /// Refit clients for the loyalty web login (POST /loyality-profileapi/V1.0/api/DrareviaMile/Login
    /// on Keys.MicroServiceUrl), one per Fusillade priority.
    /// </summary>
    public class LogInApiService : ILogInApiService
    {
        readonly Lazy<ILogInApi> _background;
        readonly Lazy<ILogInApi> _userInitiated;
        readonly Lazy<ILogInApi> _speculative;
        /// <summary>
        /// The lambda reads this field only when a client is first created, so a change made before
        /// then is used; a constructor argument, when given, wins over it.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private Authentication authentication = new Authentication();

        public LogInApiService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, ILogInApi> createClient = messageHandler =>
                RestService.For<ILogInApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            // Nothing is built until the matching property is first read, and Lazy's default mode
            // makes that creation thread-safe.
            _background = new Lazy<ILogInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ILogInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ILogInApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ILogInApi Background { get { return _background.Value; } }
        public ILogInApi UserInitiated { get { return _userInitiated.Value; } }
        public ILogInApi Speculative { get { return _speculative.Value; } }
    }
}
