/*
 * Hands out three Refit clients for the pre-order meal API, one for each Fusillade priority. Each
 * client is built the first time its property is read. All three share the same base address and
 * the same Authentication instance, and each client's handler is given that instance's GetToken.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Booking
{
    public class ApiPreOrderMealService : IApiPreOrderMealService
    {
        readonly Lazy<IPreOrderMealApi> _background;
        readonly Lazy<IPreOrderMealApi> _userInitiated;
        readonly Lazy<IPreOrderMealApi> _speculative;
        /// <summary>
        /// The client factory reads this field only when a client is first built. Changing it after
        /// construction still takes effect, as long as no client property has been read yet.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        public ApiPreOrderMealService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IPreOrderMealApi>(messageHandler => RestService.For<IPreOrderMealApi>(
            new HttpClient(messageHandler)
            {
                BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
            }));

            _background = new Lazy<IPreOrderMealApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IPreOrderMealApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IPreOrderMealApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }
        /// <summary>
        /// Reading a property for the first time builds its HttpClient and handler chain. Later
        /// reads return that same client.
        /// </summary>
        public IPreOrderMealApi Background => _background.Value;
        public IPreOrderMealApi UserInitiated => _userInitiated.Value;
        public IPreOrderMealApi Speculative => _speculative.Value;
    }
}
