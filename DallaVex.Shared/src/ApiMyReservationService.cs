/*
 * Gives IMyReservationApi callers three lazily built Refit clients, one per Fusillade priority,
 * all pointed at the same base address. The constructor only wires the factories, so no HttpClient
 * exists until one of the three properties is read.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;

namespace DallaVex.Shared
{
    public class ApiMyReservationService : IApiMyReservationService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<IMyReservationApi> _background;
        readonly Lazy<IMyReservationApi> _userInitiated;
        readonly Lazy<IMyReservationApi> _speculative;

        public ApiMyReservationService(string apiBaseAddress = default(string))
        {
            // An explicit constructor argument wins over the ApiBaseAddress field. The null check
            // runs inside the lambda, so it is evaluated for each client when that client is
            // created.
            Func<HttpMessageHandler, IMyReservationApi> createClient =
                       messageHandler => RestService.For<IMyReservationApi>(
                new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });

            // authentication.GetToken is handed over as a delegate and is not called here. Each
            // client gets its own authenticated handler wrapped in a rate-limited one.
            _background =
                new Lazy<IMyReservationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated =
                new Lazy<IMyReservationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative =
                new Lazy<IMyReservationApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(
                        new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IMyReservationApi Background => _background.Value;
        public IMyReservationApi UserInitiated => _userInitiated.Value;
        public IMyReservationApi Speculative => _speculative.Value;
    }
}
