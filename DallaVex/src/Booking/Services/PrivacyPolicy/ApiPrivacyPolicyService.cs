/*
 * Gives access to the privacy policy API through three lazily built Refit clients, one each for
 * Background, UserInitiated and Speculative priority. Each client stacks a Fusillade rate-limited
 * handler on an authenticating handler whose token comes from the shared Authentication instance.
 * The first read of a property creates that client's HttpClient and reuses it afterwards.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;
using DallaVex.Booking.Abstractions.PrivacyPolicy;
using DallaVex.Shared;

namespace DallaVex.Booking.Services.PrivacyPolicy
{
	public class ApiPrivacyPolicyService : IApiPrivacyPolicyService
	{
		readonly Lazy<IPrivacyPolicyApi> _background;
		readonly Lazy<IPrivacyPolicyApi> _userInitiated;
        readonly Lazy<IPrivacyPolicyApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
		private Authentication authentication = new Authentication();
        public ApiPrivacyPolicyService(string apiBaseAddress = null)
        {
            // The base address is the constructor argument when given, otherwise ApiBaseAddress as
            // it stands when the client is first built. A missing or malformed address throws at
            // that first property read, not here.
            Func<HttpMessageHandler, IPrivacyPolicyApi> createClient = messageHandler =>
            {
                return RestService.For<IPrivacyPolicyApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };
            _background = new Lazy<IPrivacyPolicyApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IPrivacyPolicyApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IPrivacyPolicyApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IPrivacyPolicyApi Background => _background.Value;

		public IPrivacyPolicyApi UserInitiated => _userInitiated.Value;

		public IPrivacyPolicyApi Speculative => _speculative.Value;
    }
}
