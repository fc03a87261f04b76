/*
 * Builds the clients for the exception-log API, one for each Fusillade priority. Each client is a
 * Refit implementation of IAppExceptionLogApi over an HttpClient. Its handler chain is a
 * priority-tagged RateLimitedHttpMessageHandler wrapped around an AuthenticatedHttpClientHandler
 * that is fed by Authentication.GetToken. Clients are created lazily on first property access, and
 * AppExceptionLogService picks one by priority for each call.
 */
using Fusillade;
using DallaVex.Shared.Abstractions.ErrorLog;
using System;
using System.Net.Http;

namespace DallaVex.Shared.Services.ErrorLog
{
    public class AppExceptionLogApi : IApiExceptionLogService
    {
        readonly Lazy<IAppExceptionLogApi> _background;
        readonly Lazy<IAppExceptionLogApi> _userInitiated;
        readonly Lazy<IAppExceptionLogApi> _speculative;
        /// <summary>
        /// The default base URL; a non-null constructor argument takes precedence. createClient
        /// reads this field only when a Lazy is first evaluated, so assigning it after construction
        /// but before first use of a property still changes that client's address.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// One Authentication instance is shared by every handler, and its GetToken method is
        /// passed in as a delegate rather than as a token value.
        /// </summary>
        Authentication authentication = new Authentication();

        public AppExceptionLogApi(string apiBaseAddress = null)
        {
            // A shared factory, so the priorities differ only in the handler passed in.
            Func<HttpMessageHandler, IAppExceptionLogApi> createClient =
                messageHandler =>
                {
                    return RestService.For<IAppExceptionLogApi>(
                        new HttpClient(messageHandler)
                        {
                            BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                        });
                };

            // Lazy in its default thread-safe mode runs this factory once, on the first read of
            // Background, so concurrent first reads get the same client.
            _background = new Lazy<IAppExceptionLogApi>(() =>
              createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IAppExceptionLogApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IAppExceptionLogApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Each getter forces its Lazy, so a priority that is never used never builds an
        /// HttpClient.
        /// </summary>
        public IAppExceptionLogApi Background { get { return _background.Value; } }
        public IAppExceptionLogApi UserInitiated { get { return _userInitiated.Value; } }
        public IAppExceptionLogApi Speculative { get { return _speculative.Value; } }
    }
}
