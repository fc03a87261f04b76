/*
 * Builds three Refit clients for ILanguageTranslationApi that share one base address and differ
 * only in the Fusillade priority their requests are queued under. Each client is created on first
 * use of its property and then reused, and each has its own HttpClient and handler chain.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public class ApiLanguageTranslationService : IApiLanguageTranslationService
    {
        /// <summary>
        /// The factory reads this field only when a client is first built and no address was
        /// passed, so setting it before the first property access still takes effect.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<ILanguageTranslationApi> _background;
        readonly Lazy<ILanguageTranslationApi> _userInitiated;
        readonly Lazy<ILanguageTranslationApi> _speculative;

        public ApiLanguageTranslationService(string apiBaseAddress = default(string))
        {
            Func<HttpMessageHandler, ILanguageTranslationApi> createClient =
                       messageHandler => RestService.For<ILanguageTranslationApi>(
                new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            _background =
                new Lazy<ILanguageTranslationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated =
                new Lazy<ILanguageTranslationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative =
                new Lazy<ILanguageTranslationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// If both addresses are null, new Uri throws on this first access, and the default Lazy
        /// mode rethrows that same exception on later accesses.
        /// </summary>
        public ILanguageTranslationApi Background => _background.Value;
        public ILanguageTranslationApi UserInitiated => _userInitiated.Value;
        public ILanguageTranslationApi Speculative => _speculative.Value;
    }
}
