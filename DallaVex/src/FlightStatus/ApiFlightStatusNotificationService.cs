/*
 * Creates three Refit clients for IFlightStatusNotificationApi, one for each Fusillade priority.
 * Each client is built lazily on its own HttpClient. Every pipeline puts a
 * RateLimitedHttpMessageHandler at the given priority over an AuthenticatedHttpClientHandler,
 * which is fed by this instance's Authentication.GetToken. FlightStatusNotificationService picks
 * one of the three properties according to the caller's Priority.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Net.Http;
using Refit;

namespace DallaVex.FlightStatus
{
    public class ApiFlightStatusNotificationService : IApiFlightStatusNotificationService
    {
        readonly Lazy<IFlightStatusNotificationApi> _background;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();
        readonly Lazy<IFlightStatusNotificationApi> _userInitiated;

        readonly Lazy<IFlightStatusNotificationApi> _speculative;

        public ApiFlightStatusNotificationService(string apiBaseAddress = null)
        {
            // Uses the constructor argument when it is not null, and otherwise the ApiBaseAddress
            // field, which starts as Keys.MicroServiceUrl.
            IFlightStatusNotificationApi createClient(HttpMessageHandler messageHandler) => RestService.For<IFlightStatusNotificationApi>(
                new HttpClient(messageHandler) {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                });
            // No HttpClient or handler exists until Background is first read. After that the same
            // client is reused.
            _background = new Lazy<IFlightStatusNotificationApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IFlightStatusNotificationApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IFlightStatusNotificationApi>(() => createClient(
                new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IFlightStatusNotificationApi Background { get { return _background.Value; } }
        public IFlightStatusNotificationApi UserInitiated { get { return _userInitiated.Value; } }
        public IFlightStatusNotificationApi Speculative { get { return _speculative.Value; } }
    }
}
