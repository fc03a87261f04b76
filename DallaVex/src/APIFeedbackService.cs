/*
 * Supplies the feedback API as three Refit clients, one per Fusillade priority, each built lazily
 * the first time its property is read and then reused for every later call. The priority goes to
 * the rate-limited handler, which wraps an authenticating handler holding a delegate to GetToken
 * on this object's Authentication instance. FeedbackService chooses among the three per request.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex {
    public class ApiFeedbackService : IApiFeedbackService {
        private readonly Lazy<IFeedbackApi> _background;
        private readonly Lazy<IFeedbackApi> _userInitiated;
        private readonly Lazy<IFeedbackApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        /// <summary>
        /// A null apiBaseAddress falls back to ApiBaseAddress at build time; an empty or relative
        /// one throws UriFormatException on first property read rather than here.
        /// </summary>
        public ApiFeedbackService(string apiBaseAddress = null) {
            // IMPORTANT: These lambdas capture `this`, so don't static-ify
            // them.
            Func<HttpMessageHandler, IFeedbackApi> createClient =
                messageHandler => RestService.For<IFeedbackApi>(
                    new HttpClient(messageHandler) {
                        BaseAddress =
                            new Uri(apiBaseAddress ?? ApiBaseAddress)
                    });

            _background = new Lazy<IFeedbackApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()),
                        Priority.Background)));
            _userInitiated = new Lazy<IFeedbackApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()),
                        Priority.UserInitiated)));
            _speculative = new Lazy<IFeedbackApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()), Priority.Speculative)));
        }

        public IFeedbackApi Background => _background.Value;

        public IFeedbackApi UserInitiated => _userInitiated.Value;

        public IFeedbackApi Speculative => _speculative.Value;
    }
}
