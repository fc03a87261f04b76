/*
 * Exposes INationalityApi through three Refit clients that differ only in request priority, so
 * callers can mark a call as background, user-initiated or speculative. Each client is created
 * once, on first access, and shares nothing with the others except the base address and the
 * Authentication instance.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public class ApiNationalityService  : IApiNationalityService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<INationalityApi> _background;
        readonly Lazy<INationalityApi> _userInitiated;
        readonly Lazy<INationalityApi> _speculative;

        /// <summary>
        /// Passing no address leaves apiBaseAddress null, which makes each client fall back to
        /// Keys.MicroServiceUrl through the ApiBaseAddress field.
        /// </summary>
        public ApiNationalityService(string apiBaseAddress = default(string))
        {
            Func<HttpMessageHandler, INationalityApi> createClient =
                       messageHandler => RestService.For<INationalityApi>(
                new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            _background =
                new Lazy<INationalityApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated =
                new Lazy<INationalityApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative =
                new Lazy<INationalityApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Lazy.Value is thread-safe by default, so concurrent first reads still build only one
        /// client per priority.
        /// </summary>
        public INationalityApi Background => _background.Value;
        public INationalityApi UserInitiated => _userInitiated.Value;
        public INationalityApi Speculative => _speculative.Value;
    }
}
