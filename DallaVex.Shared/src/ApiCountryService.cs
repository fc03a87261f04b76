/*
 * Creates three Refit clients for the country API, one per Fusillade priority, and hands each out
 * through a property that builds it on first access. Every client's HttpClient sends through a
 * RateLimitedHttpMessageHandler at its priority, which wraps an AuthenticatedHttpClientHandler
 * that gets its token from the shared Authentication instance. The base address is the constructor
 * argument, or this object's ApiBaseAddress when that argument is null.
 */
using Fusillade;
using System;
using System.Net.Http;
using Refit;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.Shared
{
    /// <summary>
    /// ApiCountryService
    /// </summary>
    public class ApiCountryService : IApiCountryService
    {
        /// <summary>
        /// Read when a client is first built, not in the constructor, so a value assigned before
        /// the first property access is the one used.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        readonly Lazy<ICountryApi> _background;
        readonly Lazy<ICountryApi> _userInitiated;
        readonly Lazy<ICountryApi> _speculative;
        Authentication authentication = new Authentication();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiCountryService"/> class.
        /// </summary>
        /// <param name="apiBaseAddress">Api base address.</param>
        public ApiCountryService(string apiBaseAddress = null)
        {

            Func<HttpMessageHandler, ICountryApi> createClient = (messageHandler) =>
            {
                // A null or relative address makes new Uri throw here, which happens on the first
                // access of a property rather than at construction.
                return RestService.For<ICountryApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };

            _background = new Lazy<ICountryApi>(() => 
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken) ,Priority.Background)));
            _userInitiated = new Lazy<ICountryApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICountryApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));

        }

        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        public ICountryApi Background { get { return _background.Value; } }

        /// <summary>
        /// Gets the user initiated.
        /// </summary>
        /// <value>The user initiated.</value>
        public ICountryApi UserInitiated { get { return _userInitiated.Value; } }

        /// <summary>
        /// Gets the speculative.
        /// </summary>
        /// <value>The speculative.</value>
        public ICountryApi Speculative { get { return _speculative.Value; } }
    }
}
