/*
 * Builds Refit clients for IAmaduesTitleApi, one per Fusillade priority, each wrapping a
 * rate-limited handler over an AuthenticatedHttpClientHandler given null. A client is created on
 * the first read of its property, so an instance holds at most three HttpClients.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiAmaduesTitleService : IApiAmaduesTitleService
    {
        public string ApiBaseAddress = Keys.selroRiaApiPathProd;

        public ApiAmaduesTitleService(string apiBaseAddress = default)
        {
            // The lambda reads ApiBaseAddress only when a Lazy is first resolved, so a non-null
            // constructor argument wins; otherwise the public field's value at that moment is
            // used. An address that is not an absolute URI throws at that first read.
            Func<HttpMessageHandler, IAmaduesTitleApi> createClient = (messageHandler) => RestService.For<IAmaduesTitleApi>(
           new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            _background = new Lazy<IAmaduesTitleApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Background)));
            _userInitiated = new Lazy<IAmaduesTitleApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.UserInitiated)));
            _speculative = new Lazy<IAmaduesTitleApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(null), Priority.Speculative)));
        }

        readonly Lazy<IAmaduesTitleApi> _background;
        public IAmaduesTitleApi Background => _background.Value;

        readonly Lazy<IAmaduesTitleApi> _userInitiated;
        public IAmaduesTitleApi UserInitiated => _userInitiated.Value;

        readonly Lazy<IAmaduesTitleApi> _speculative;
        public IAmaduesTitleApi Speculative => _speculative.Value;
    }
}
