/*
 * Builds three Refit clients for IPartnerAirlinesApi, one for each Fusillade priority (background,
 * user-initiated, speculative). Each client sends its requests through a rate-limited handler at
 * its own priority, which wraps an authenticated handler that gets tokens from the shared
 * Authentication instance. A client is built on the first read of its property and reused after
 * that.
 */
using System;
using System.Net.Http;
using Refit;
using Fusillade;

namespace DallaVex.Shared
{
    public class ApiPartnerAirlinesService : IApiPartnerAirlinesService
    {
        /// <summary>
        /// The base address is read when a client is built, not in the constructor, so changing
        /// this field before a property's first read changes that client's address.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        private readonly Lazy<IPartnerAirlinesApi> _background;
        private readonly Lazy<IPartnerAirlinesApi> _userInitiated;
        private readonly Lazy<IPartnerAirlinesApi> _speculative;
        public ApiPartnerAirlinesService(string apiBaseAddress = null)
        {

            // Each call creates its own HttpClient, so the three priorities never share a
            // connection handler. An invalid address throws only on the first property read.
            // Because Lazy caches that exception, later reads throw it again.
            Func<HttpMessageHandler, IPartnerAirlinesApi> createClient = messageHandler => RestService.For<IPartnerAirlinesApi>(new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            });

            _background = new Lazy<IPartnerAirlinesApi>(() => createClient(
                   new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IPartnerAirlinesApi>(() => createClient(
                   new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IPartnerAirlinesApi>(() => createClient(
                   new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this instance already exists when
        /// the lambdas above capture it.
        /// </summary>
        Authentication authentication = new Authentication();
        ///<summary>  
        ///Api Priority
        ///</summary>
        public IPartnerAirlinesApi Background
        {
            get { return _background.Value; }
        }
        ///<summary>  
        ///Api Priority
        ///</summary>
        public IPartnerAirlinesApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }
        ///<summary> 
        ///Api Priority
        ///</summary>
        public IPartnerAirlinesApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
