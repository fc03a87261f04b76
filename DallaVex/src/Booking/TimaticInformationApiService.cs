/*
 * Builds typed HTTP clients for the Timatic information API, one for each of three Fusillade
 * priorities, and hands them out through read-only properties. Each client is created by a Lazy
 * factory the first time its property is read, and later reads return that same client. All three
 * clients share one Authentication instance for tokens and resolve their base address the same
 * way.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace DallaVex.Booking
{
    /// <summary>
    /// Holds three Refit clients, one per Fusillade priority. Each is built only on first access to
    /// its property.
    /// </summary>
    public class TimaticInformationApiService : ITimaticInformationApiService
    {
        readonly Lazy<ITimaticInformationApi> _background;
        readonly Lazy<ITimaticInformationApi> _userInitiated;
        readonly Lazy<ITimaticInformationApi> _speculative;

        /// <summary>
        /// The factories read this field only when they run, so a change made after construction
        /// but before a property's first read still takes effect for that client, unless a
        /// constructor argument overrides it.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// This single instance's GetToken method is handed to the handler of every client, so all
        /// priorities authenticate through the same object.
        /// </summary>
        Authentication authentication = new Authentication();

        /// <summary>
        /// A non-null apiBaseAddress replaces Keys.MicroServiceUrl for all three clients.
        /// </summary>
        public TimaticInformationApiService(string apiBaseAddress = null)
        {
            _background = new Lazy<ITimaticInformationApi>(() =>
            {
                // new Uri throws if the resolved address is null or not absolute, and that
                // exception surfaces from the first read of Background rather than from the
                // constructor.
                var createClient = new Func<System.Net.Http.HttpMessageHandler, ITimaticInformationApi>(messageHandler => DallaVex.RestService.For<ITimaticInformationApi>(new System.Net.Http.HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress) }));
                // The rate-limiting handler sits outside the handler that adds the token from
                // authentication.GetToken. Requests are queued by priority before they are
                // authenticated.
                return createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background));
            });
            _userInitiated = new Lazy<ITimaticInformationApi>(() =>
            {
                var createClient = new Func<System.Net.Http.HttpMessageHandler, ITimaticInformationApi>(messageHandler => DallaVex.RestService.For<ITimaticInformationApi>(new System.Net.Http.HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress) }));
                return createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated));
            });
            _speculative = new Lazy<ITimaticInformationApi>(() => {
                var createClient = new Func<HttpMessageHandler, ITimaticInformationApi>(messageHandler => DallaVex.RestService.For<ITimaticInformationApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress) }));
                return createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative));
            });

        }

        public ITimaticInformationApi Background
        {
            // The first read runs the factory and Lazy keeps the result. If that factory throws,
            // Lazy's default mode rethrows the same exception on later reads instead of trying
            // again.
            get { return _background.Value; }
        }

        public ITimaticInformationApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public ITimaticInformationApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
