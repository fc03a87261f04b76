/*
 * Exposes one REST client for IWalletCardDownloadApi per request priority: background,
 * user-initiated and speculative. Each client is built on first use and sends through a
 * rate-limited handler around an authenticating handler, and all three share one Authentication
 * token source.
 */
using System;
using System.Net.Http;
using Akavache;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public class ApiWalletCardDownloadService : IApiWalletCardDownloadService
    {
        readonly Lazy<IWalletCardDownloadApi> _background;
        readonly Lazy<IWalletCardDownloadApi> _userInitiated;
        readonly Lazy<IWalletCardDownloadApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiWalletCardDownloadService(string apiBaseAddress = null)
        {
            // apiBaseAddress wins over the ApiBaseAddress field, and the choice is made at first
            // client creation, not here; for example, setting the field before reading Background
            // changes that client's address, while setting it afterwards does not.
            Func<HttpMessageHandler, IWalletCardDownloadApi> createClient =
                (messageHandler) => RestService.For<IWalletCardDownloadApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            _background = new Lazy<IWalletCardDownloadApi>(() => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken),
                        Priority.Background)));
            _userInitiated = new Lazy<IWalletCardDownloadApi>(() => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken),
                        Priority.UserInitiated)));
            _speculative = new Lazy<IWalletCardDownloadApi>(() => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken),
                        Priority.Speculative)));
        }

        /// <summary>
        /// The Lazy wrappers build each client once and return the cached one on every later read.
        /// </summary>
        public IWalletCardDownloadApi Background => _background.Value;
        public IWalletCardDownloadApi UserInitiated => _userInitiated.Value;
        public IWalletCardDownloadApi Speculative => _speculative.Value;
    }
}
