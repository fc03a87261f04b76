/*
 * Supplies the contact-us API as three Refit clients that differ only in the Fusillade priority
 * given to their rate-limited handler. Each is built when its property is first read, using the
 * constructor argument or, when that is null, ApiBaseAddress. Each authenticating handler calls
 * the shared Authentication instance's GetToken through a delegate.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex {
    public class ApiContactUsService : IApiContactUsService {
        private readonly Lazy<IContactUsApi> _background;
        private readonly Lazy<IContactUsApi> _userInitiated;
        private readonly Lazy<IContactUsApi> _speculative;
        /// <summary>
        /// Read lazily by the client factory, so changing it before the first property read
        /// redirects every client that has not yet been built.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiContactUsService(string apiBaseAddress = null) {
            // IMPORTANT: These lambdas capture `this`, so don't static-ify
            // them.
            Func<HttpMessageHandler, IContactUsApi> createClient =
                messageHandler => RestService.For<IContactUsApi>(
                    new HttpClient(messageHandler) {
                        BaseAddress =
                            new Uri(apiBaseAddress ?? ApiBaseAddress)
                    });

            _background = new Lazy<IContactUsApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()),
                        Priority.Background)));
            _userInitiated = new Lazy<IContactUsApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()),
                        Priority.UserInitiated)));
            // No Timeout is set here, so the HttpClient default of 100 seconds applies to each
            // request.
            _speculative = new Lazy<IContactUsApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()), Priority.Speculative)));
        }

        public IContactUsApi Background => _background.Value;

        public IContactUsApi UserInitiated => _userInitiated.Value;

        public IContactUsApi Speculative => _speculative.Value;
    }
}
