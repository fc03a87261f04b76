/*
 * Same shape as the lounge finder API service, but for the loyalty programs API. It builds three
 * Refit clients lazily, each with its own HttpClient, a rate-limited handler and an authenticated
 * handler. They share one Authentication instance and take their base address from the constructor
 * argument or, when that is null, from ApiBaseAddress.
 */
using DallaVex.Abstractions.LoyalityProgram;
using DallaVex.Shared;
using Fusillade;
using Refit;
using System;
using System.Net.Http;

namespace DallaVex.Services.LoyalityProgram
{
    public class ApiStarAllianceLoyalityProgramsService : IApiStarAllianceLoyalityPrograms
    {
        /// <summary>
        /// Read when a client is first built, not in the constructor, so setting it before a client
        /// property is first read changes the address that client uses.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        readonly Lazy<IStarAllianceLoyalityProgramsApi> _background;
        readonly Lazy<IStarAllianceLoyalityProgramsApi> _userInitiated;
        readonly Lazy<IStarAllianceLoyalityProgramsApi> _speculative;

        Authentication authentication = new Authentication();

        public ApiStarAllianceLoyalityProgramsService(string apiBaseAddress = null)
        {
            Func<HttpMessageHandler, IStarAllianceLoyalityProgramsApi> createClient = (messageHandler) =>
                RestService.For<IStarAllianceLoyalityProgramsApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<IStarAllianceLoyalityProgramsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _userInitiated = new Lazy<IStarAllianceLoyalityProgramsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
            _speculative = new Lazy<IStarAllianceLoyalityProgramsApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
    }
        /// <summary>
        /// The first read of a property builds its client, and later reads return that same
        /// instance.
        /// </summary>
        public IStarAllianceLoyalityProgramsApi Background { get { return _background.Value; } }
        public IStarAllianceLoyalityProgramsApi UserInitiated { get { return _userInitiated.Value; } }
        public IStarAllianceLoyalityProgramsApi Speculative { get { return _speculative.Value; } }
    }
}
