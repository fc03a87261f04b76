/*
 * Builds three Refit clients for IFlightScheduleApi, one for each Fusillade priority: background,
 * user-initiated and speculative. Each client sits on its own lazily created HTTP pipeline, in
 * which a RateLimitedHttpMessageHandler wraps an AuthenticatedHttpClientHandler. That inner
 * handler gets its token from this instance's Authentication object. Callers choose a priority by
 * reading the matching property.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.FlightStatus
{
    public class ApiFlightScheduleService : IApiFlightScheduleService
    {
        readonly Lazy<IFlightScheduleApi> _background;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<IFlightScheduleApi> _userInitiated;

        readonly Lazy<IFlightScheduleApi> _speculative;

        public ApiFlightScheduleService(string apiBaseAddress = null)
        {
            // A base address passed to the constructor takes precedence. When it is null, the
            // public ApiBaseAddress field is used, and field initialisers have already set that to
            // Keys.MicroServiceUrl. Each call creates its own HttpClient.
            IFlightScheduleApi createClient(HttpMessageHandler messageHandler) => RestService.For<IFlightScheduleApi>(
                new HttpClient(messageHandler) {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            // Lazy delays building the client until the property is first read, and later reads
            // return that same instance.
            _background = new Lazy<IFlightScheduleApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IFlightScheduleApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IFlightScheduleApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IFlightScheduleApi Background { get { return _background.Value; } }
        public IFlightScheduleApi UserInitiated { get { return _userInitiated.Value; } }
        public IFlightScheduleApi Speculative { get { return _speculative.Value; } }
    }
}
