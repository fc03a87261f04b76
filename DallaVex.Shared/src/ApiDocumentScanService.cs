/*
 * Sets up the document scan API the same way for three Fusillade priorities. Each property lazily
 * creates one Refit client whose HttpClient runs requests through a RateLimitedHttpMessageHandler
 * at that priority, over an AuthenticatedHttpClientHandler that asks the shared Authentication
 * object for a token. All three use the constructor's address, falling back to ApiBaseAddress when
 * none is given.
 */
using Fusillade;
using System;
using System.Net.Http;
using Refit;
using Plugin.Connectivity;
using Polly;
using DallaVex.Shared.Models;

namespace DallaVex.Shared
{
    /// <summary>
    /// ApiDocumentScanService
    /// </summary>
    public class ApiDocumentScanService : IApiDocumentScanService
    {
        /// <summary>
        /// Only consulted when the constructor argument is null, and only when a client is created,
        /// so a change after that client's first access has no effect on it.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        readonly Lazy<IDocumentScanApi> _background;
        readonly Lazy<IDocumentScanApi> _userInitiated;
        readonly Lazy<IDocumentScanApi> _speculative;
        Authentication authentication = new Authentication();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiDocumentScanService"/> class.
        /// </summary>
        /// <param name="apiBaseAddress">Api base address.</param>
        public ApiDocumentScanService(string apiBaseAddress = null)
        {

            Func<HttpMessageHandler, IDocumentScanApi> createClient = (messageHandler) =>
            {
                return RestService.For<IDocumentScanApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };

            // A Lazy<T> built from a factory alone defaults to thread-safe execution, so
            // concurrent first reads of a property still create a single client.
            _background = new Lazy<IDocumentScanApi>(() => 
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken) ,Priority.Background)));
            _userInitiated = new Lazy<IDocumentScanApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IDocumentScanApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));

        }

        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        public IDocumentScanApi Background { get { return _background.Value; } }

        /// <summary>
        /// Gets the user initiated.
        /// </summary>
        /// <value>The user initiated.</value>
        public IDocumentScanApi UserInitiated { get { return _userInitiated.Value; } }

        /// <summary>
        /// Gets the speculative.
        /// </summary>
        /// <value>The speculative.</value>
        public IDocumentScanApi Speculative { get { return _speculative.Value; } }
    }
}
