/*
 * Supplies the reservation API as three lazily built Refit clients: background, user-initiated and
 * speculative. Each sits on its own handler chain: a Fusillade rate limiter at that priority, then
 * an authenticating handler fed by authentication.GetToken. All three target the constructor's
 * address, or ApiBaseAddress when that is null.
 */
using System;
using System.Net.Http;

using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    public class ApiMyReservationService : IApiMyReservationService
    {
        readonly Lazy<IMyReservationApi> _background;
        readonly Lazy<IMyReservationApi> _userInitiated;
        readonly Lazy<IMyReservationApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiMyReservationService(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, IMyReservationApi>(messageHandler =>
            {
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<IMyReservationApi>(client);
            });

            // Lazy's default thread-safe mode runs each factory at most once, so concurrent first
            // reads of a property still share one client and one handler chain.
            _background = new Lazy<IMyReservationApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IMyReservationApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IMyReservationApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IMyReservationApi Background
        {
            get { return _background.Value; }
        }

        public IMyReservationApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IMyReservationApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
