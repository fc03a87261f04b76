/*
 * Creates three Refit clients for IFlightStatusApi, one for each Fusillade priority, and builds
 * each one only on first use. Each pipeline layers a RateLimitedHttpMessageHandler at that
 * priority over an AuthenticatedHttpClientHandler, which gets tokens from this instance's
 * Authentication object.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.FlightStatus
{
    public class ApiFlightStatusService : IApiFlightStatusService
    {
        readonly Lazy<IFlightStatusApi> _background;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<IFlightStatusApi> _userInitiated;

        readonly Lazy<IFlightStatusApi> _speculative;

        public ApiFlightStatusService(string apiBaseAddress = null)
        {
            // The base address comes from the constructor argument. If that is null, it falls back
            // to the ApiBaseAddress field, initialised from Keys.MicroServiceUrl.
            IFlightStatusApi createClient(HttpMessageHandler messageHandler) => RestService.For<IFlightStatusApi>(
                new HttpClient(messageHandler) {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            // Each Lazy builds its client once, on the first read of its property, and returns
            // that same instance afterwards.
            _background = new Lazy<IFlightStatusApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IFlightStatusApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IFlightStatusApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IFlightStatusApi Background { get { return _background.Value; } }
        public IFlightStatusApi UserInitiated { get { return _userInitiated.Value; } }
        public IFlightStatusApi Speculative { get { return _speculative.Value; } }
    }
}
