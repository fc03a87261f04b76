/*
 * Holds three Refit clients for the screen-density API that differ only in the Fusillade priority
 * of their rate-limiting handler. Each is created on first access, and all share the base address
 * and the Authentication instance that supplies request tokens.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex
{
    public class ApiScreenDensityService : IApiScreenDensityService
    {
        /// <summary>
        /// Fallback base address, read when a client is first built rather than at construction.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        readonly Lazy<IScreenDensityApi> _background;
        readonly Lazy<IScreenDensityApi> _userInitiated;
        readonly Lazy<IScreenDensityApi> _speculative;
        Authentication authentication = new Authentication();

        public ApiScreenDensityService(string apiBaseAddress = null)
        {
            IScreenDensityApi createClient(HttpMessageHandler messageHandler)
            {
                // Only BaseAddress is set, so requests use HttpClient's default 100-second
                // timeout.
                return RestService.For<IScreenDensityApi>(
                    new HttpClient(messageHandler)
                    {
                        BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
                    }
                    );
            }

            // Each Lazy builds its client once, on the first Value read, and returns that same
            // instance afterwards; a malformed address throws from that read.
            _background = new Lazy<IScreenDensityApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IScreenDensityApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IScreenDensityApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IScreenDensityApi Background
        {
            get { return _background.Value; }
        }

        public IScreenDensityApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IScreenDensityApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
