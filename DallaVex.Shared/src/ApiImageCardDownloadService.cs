/*
 * Builds three lazily created REST clients for IWalletCardDownloadApi that differ only in request
 * priority. Each client sends through a rate-limited handler wrapped around a handler that
 * attaches a token from one shared Authentication instance.
 */
using System;
using System.Net.Http;
using Akavache;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public class ApiImageCardDownloadService : IApiWalletCardDownloadService
    {
        readonly Lazy<IWalletCardDownloadApi> _background;
        readonly Lazy<IWalletCardDownloadApi> _userInitiated;
        readonly Lazy<IWalletCardDownloadApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiImageCardDownloadService(string apiBaseAddress = null)
        {
            // The base address is read when a client is first created, so changing ApiBaseAddress
            // counts only before the first property access and only when no constructor argument
            // was given; a non-absolute address makes new Uri throw at that access.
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
        /// Each property creates its client on first read and returns that same instance
        /// afterwards.
        /// </summary>
        public IWalletCardDownloadApi Background => _background.Value;
        public IWalletCardDownloadApi UserInitiated => _userInitiated.Value;
        public IWalletCardDownloadApi Speculative => _speculative.Value;
    }
}
