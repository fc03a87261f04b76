/*
 * Builds three IPNRStatusApi Refit clients over HttpClient, one per Fusillade priority. Each sends
 * its requests through a rate-limiting handler at that priority, which wraps an authenticating
 * handler fed by Authentication.GetToken. The base address is the constructor argument when one is
 * given, else the ApiBaseAddress field.
 */
using System;
using System.Net.Http;

using DallaVex.Shared;
using Fusillade;

namespace DallaVex.Booking
{
    /// <summary>
    /// Provides IPNRStatusApi clients (travel itinerary read, PNR status) at Background,
    /// UserInitiated and Speculative priority, each created on first access and then reused.
    /// </summary>
    public class ApiPNRStatusService : IApiPNRStatusService
    {
        readonly Lazy<IPNRStatusApi> _background;
        readonly Lazy<IPNRStatusApi> _userInitiated;
        readonly Lazy<IPNRStatusApi> _speculative;
        /// <summary>
        /// Set before the constructor body runs and read only when a client is first built, so
        /// changing it before first access redirects that client.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// Shared by all three handlers; each receives the GetToken method as a delegate.
        /// </summary>
        Authentication authentication = new Authentication();

        public ApiPNRStatusService(string apiBaseAddress = null)
        {
            // Each call makes a new HttpClient; the Lazy fields make sure it runs at most once per
            // priority.
            var createClient = new Func<HttpMessageHandler, IPNRStatusApi>(messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IPNRStatusApi>(client);
            });

            // Default Lazy thread safety gives one client per priority even when first accessed
            // from several threads.
            _background = new Lazy<IPNRStatusApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IPNRStatusApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IPNRStatusApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// The first access builds the client; later accesses return the same instance.
        /// </summary>
        public IPNRStatusApi Background
        {
            get { return _background.Value; }
        }

        public IPNRStatusApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IPNRStatusApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
