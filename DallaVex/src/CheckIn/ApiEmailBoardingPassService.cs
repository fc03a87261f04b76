/*
 * Builds three lazily created Refit clients for the boarding-pass email API, one per Fusillade
 * priority. Each client gets its own HttpClient with a priority-queuing
 * RateLimitedHttpMessageHandler over an AuthenticatedHttpClientHandler fed by
 * Authentication.GetToken. A non-null constructor argument overrides the default base address.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DallaVex.CheckIn
{
    public class ApiEmailBoardingPassService : IApiEmailBoardingPass
    {
        private readonly Lazy<IEmailBoardingPassApi> _background;
        private readonly Lazy<IEmailBoardingPassApi> _userInitiated;
        private readonly Lazy<IEmailBoardingPassApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiEmailBoardingPassService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IEmailBoardingPassApi> createClient = messageHandler =>
            {
                var httpClient = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };

                return RestService.For<IEmailBoardingPassApi>(httpClient);
            };

            // Lazy<T> in its default mode builds each client at most once, even when several
            // threads read the property together. The three clients share one Authentication
            // instance but not an HttpClient.
            _background = new Lazy<IEmailBoardingPassApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IEmailBoardingPassApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IEmailBoardingPassApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        public IEmailBoardingPassApi Background
        {
            get { return _background.Value; }
        }

        public IEmailBoardingPassApi UserInitiated
        {

            get { return _userInitiated.Value; }
        }

        public IEmailBoardingPassApi Speculative
        {

            get { return _speculative.Value; }
        }
    }
}
