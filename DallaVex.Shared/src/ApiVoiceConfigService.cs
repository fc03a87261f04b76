using Fusillade;
using System;
using System.Net.Http;
using Refit;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.Shared
{
    /// <summary>
    /// One Refit client per Fusillade priority for IVoiceConfigApi.
    /// </summary>
    public class ApiVoiceConfigService : IApiVoiceConfigService
    {
        /// <summary>
        /// Default base address, used only when the constructor receives none.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        /// <summary>
        /// Each priority has its own client, built on first use so unused priorities cost nothing.
        /// </summary>
        readonly Lazy<IVoiceConfigApi> _background;
        readonly Lazy<IVoiceConfigApi> _userInitiated;
        readonly Lazy<IVoiceConfigApi> _speculative;
        Authentication authentication = new Authentication();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiVoiceConfigService"/> class.
        /// </summary>
        /// <param name="apiBaseAddress">Api base address.</param>
        public ApiVoiceConfigService(string apiBaseAddress = null)
        {

            // Every client shares the same base address and is wrapped in authentication and then
            // priority rate limiting.
            Func<HttpMessageHandler, IVoiceConfigApi> createClient = (messageHandler) =>
            {
                return RestService.For<IVoiceConfigApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };

            // Background requests go through a rate limiter built with the Background priority.
            _background = new Lazy<IVoiceConfigApi>(() => 
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken) ,Priority.Background)));
            _userInitiated = new Lazy<IVoiceConfigApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IVoiceConfigApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));

        }

        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        public IVoiceConfigApi Background { get { return _background.Value; } }

        /// <summary>
        /// Gets the user initiated.
        /// </summary>
        /// <value>The user initiated.</value>
        public IVoiceConfigApi UserInitiated { get { return _userInitiated.Value; } }

        /// <summary>
        /// Gets the speculative.
        /// </summary>
        /// <value>The speculative.</value>
        public IVoiceConfigApi Speculative { get { return _speculative.Value; } }
    }
}
