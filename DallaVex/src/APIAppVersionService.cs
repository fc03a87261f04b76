/*
 * Supplies the app-version API as three Refit clients, one per Fusillade priority, each built on
 * first use and then reused. Every client is an HttpClient with a five-minute timeout. Its handler
 * chain is a rate limiter for its priority wrapped around an authenticating handler fed by this
 * object's Authentication instance. Callers such as AppVersionService choose Background,
 * UserInitiated or Speculative per request.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex {
    public class ApiAppVersionService : IApiAppVersionService {
        private readonly Lazy<IAppVersionApi> _background;
        private readonly Lazy<IAppVersionApi> _userInitiated;
        private readonly Lazy<IAppVersionApi> _speculative;
        /// <summary>
        /// Read only when a client is first built, so assigning it after construction but before
        /// any property is read still takes effect; a non-null constructor argument overrides it.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiAppVersionService(string apiBaseAddress = null) {
            // IMPORTANT: These lambdas capture `this`, so don't static-ify
            // them.
            try {
                // An empty string is not null, so it skips the fallback and makes new Uri throw;
                // that happens on first property read inside the Lazy factory, not in this try
                // block.
                Func<HttpMessageHandler, IAppVersionApi> createClient =
                    messageHandler => RestService.For<IAppVersionApi>(
                        new HttpClient(messageHandler) {
                            BaseAddress =
                                new Uri(apiBaseAddress ?? ApiBaseAddress),
                            Timeout = TimeSpan.FromMinutes(5)
                        });

                _background = new Lazy<IAppVersionApi>(
                    () => createClient(
                        new RateLimitedHttpMessageHandler(
                            new AuthenticatedHttpClientHandler(
                                () => authentication.GetToken()),
                            Priority.Background)));
                _userInitiated = new Lazy<IAppVersionApi>(
                    () => createClient(
                        new RateLimitedHttpMessageHandler(
                            new AuthenticatedHttpClientHandler(
                                () => authentication.GetToken()),
                            Priority.UserInitiated)));
                _speculative = new Lazy<IAppVersionApi>(
                    () => createClient(
                        new RateLimitedHttpMessageHandler(
                            new AuthenticatedHttpClientHandler(
                                () => authentication.GetToken()), Priority.Speculative)));

            } catch (Exception ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }


        }

        public IAppVersionApi Background => _background.Value;

        public IAppVersionApi UserInitiated => _userInitiated.Value;

        public IAppVersionApi Speculative => _speculative.Value;
    }
}
