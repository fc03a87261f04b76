/*
 * Gives the LCR API three Refit clients that differ only in their Fusillade priority. Lazy makes
 * each one on first use, and it is shared afterwards. Requests pass through a rate-limiting
 * handler at that priority and then an authenticating handler supplied with
 * authentication.GetToken.
 */
using System;
using System.Net.Http;

using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex.Booking
{
    internal class ApiLCRServices : IApiLCRService
    {
        readonly Lazy<ILCRApi> _background;
        readonly Lazy<ILCRApi> _userInitiated;
        readonly Lazy<ILCRApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        Authentication authentication = new Authentication();

        public ApiLCRServices(string apiBaseAddress = null)
        {
            var createClient = new Func<HttpMessageHandler, ILCRApi>(messageHandler =>
            {
                // The constructor's apiBaseAddress is preferred. When it is null, the
                // ApiBaseAddress field, preset from Keys.MicroServiceUrl, is read at creation time
                // instead.
                var client = new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress)
                };
                return RestService.For<ILCRApi>(client);
            });

            _background = new Lazy<ILCRApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ILCRApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ILCRApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ILCRApi Background
        {
            get { return _background.Value; }
        }

        public ILCRApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public ILCRApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
