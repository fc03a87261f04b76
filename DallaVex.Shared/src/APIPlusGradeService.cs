using Fusillade;
using System;
using System.Net.Http;
using Refit;
using Plugin.Connectivity;
using Polly;

namespace DallaVex.Shared
{
    /// <summary>
    /// One Refit client per Fusillade priority for IPlusGradeApi.
    /// </summary>
    public class APIPlusGradeService : IApiPlusGrade
    {
        /// <summary>
        /// Default base address, used only when the constructor receives none.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        /// <summary>
        /// Each priority has its own client, built on first use so unused priorities cost nothing.
        /// </summary>
        readonly Lazy<IPlusGradeApi> _background;
        readonly Lazy<IPlusGradeApi> _userInitiated;
        readonly Lazy<IPlusGradeApi> _speculative;
        Authentication authentication = new Authentication();

        /// <summary>
        /// Initializes a new instance of the <see cref="APIPlusGradeService"/> class.
        /// </summary>
        /// <param name="apiBaseAddress">Api base address.</param>
        public APIPlusGradeService(string apiBaseAddress = null)
        {

            // Every client shares the same base address and is wrapped in authentication and then
            // priority rate limiting.
            Func<HttpMessageHandler, IPlusGradeApi> createClient = (messageHandler) =>
            {
                return RestService.For<IPlusGradeApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };

            // Background requests go through a rate limiter built with the Background priority.
            _background = new Lazy<IPlusGradeApi>(() => 
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken) ,Priority.Background)));
            _userInitiated = new Lazy<IPlusGradeApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IPlusGradeApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));

        }

        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        public IPlusGradeApi Background { get { return _background.Value; } }

        /// <summary>
        /// Gets the user initiated.
        /// </summary>
        /// <value>The user initiated.</value>
        public IPlusGradeApi UserInitiated { get { return _userInitiated.Value; } }

        /// <summary>
        /// Gets the speculative.
        /// </summary>
        /// <value>The speculative.</value>
        public IPlusGradeApi Speculative { get { return _speculative.Value; } }
    }
}
