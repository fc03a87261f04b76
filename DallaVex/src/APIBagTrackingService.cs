/*
 * Supplies the bag-tracking API as three Refit clients, one per Fusillade priority, each created
 * on first read of its property and reused afterwards. Every client's handler chain puts a rate
 * limiter for its priority around an authenticating handler that receives a delegate to this
 * object's Authentication.GetToken. No timeout is set, so HttpClient's default of 100 seconds
 * applies.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex {
    public class ApiBagTrackingService : IApiBagTrackingService {
        private readonly Lazy<IBagTrackingApi> _background;
        private readonly Lazy<IBagTrackingApi> _userInitiated;
        private readonly Lazy<IBagTrackingApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiBagTrackingService(string apiBaseAddress = null) {
            // IMPORTANT: These lambdas capture `this`, so don't static-ify
            // them.
            Func<HttpMessageHandler, IBagTrackingApi> createClient =
                messageHandler => RestService.For<IBagTrackingApi>(
                    new HttpClient(messageHandler) {
                        BaseAddress =
                            new Uri(apiBaseAddress ?? ApiBaseAddress)
                    });

            // The three clients share only the address rule and the Authentication instance; each
            // gets its own HttpClient and handler chain, and the default Lazy mode builds each one
            // once even under concurrent reads.
            _background = new Lazy<IBagTrackingApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()), Priority.Background)));
            _userInitiated = new Lazy<IBagTrackingApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()), Priority.UserInitiated)));
            _speculative = new Lazy<IBagTrackingApi>(
                () => createClient(
                    new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(
                            () => authentication.GetToken()), Priority.Speculative)));
        }

        public IBagTrackingApi Background => _background.Value;

        public IBagTrackingApi UserInitiated => _userInitiated.Value;

        public IBagTrackingApi Speculative => _speculative.Value;
    }
}
