/*
 * Builds Refit clients for ICountryPhoneCodeApi at three Fusillade priorities, each created on the
 * first read of Background, UserInitiated or Speculative and then reused. Every handler chain
 * rate-limits by its priority and authenticates with the GetToken method of the single
 * Authentication instance this object holds.
 */
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Shared
{
    public class ApiCountryPhoneCodeService : IApiCountryPhoneCodeService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// All three handlers receive GetToken bound to this one instance, so they share whatever
        /// state it keeps.
        /// </summary>
        Authentication authentication = new Authentication();

        public ApiCountryPhoneCodeService(string apiBaseAddress = default)
        {
            // The base address is the constructor argument when it is not null; otherwise it is
            // ApiBaseAddress as read at the first property access, which is Keys.MicroServiceUrl
            // unless reassigned before then.
            Func<HttpMessageHandler, ICountryPhoneCodeApi> createClient = (messageHandler) => RestService.For<ICountryPhoneCodeApi>(
           new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            _background = new Lazy<ICountryPhoneCodeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ICountryPhoneCodeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICountryPhoneCodeApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        readonly Lazy<ICountryPhoneCodeApi> _background;
        public ICountryPhoneCodeApi Background => _background.Value;

        readonly Lazy<ICountryPhoneCodeApi> _userInitiated;
        public ICountryPhoneCodeApi UserInitiated => _userInitiated.Value;

        readonly Lazy<ICountryPhoneCodeApi> _speculative;
        public ICountryPhoneCodeApi Speculative => _speculative.Value;
    }
}
