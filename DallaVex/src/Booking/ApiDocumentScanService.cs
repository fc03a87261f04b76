/*
 * Builds three Refit clients for the document scan API, one per Fusillade request priority:
 * Background, UserInitiated and Speculative. Each client sends through a
 * RateLimitedHttpMessageHandler of its priority. That handler wraps an
 * AuthenticatedHttpClientHandler fed by this instance's Authentication.GetToken. Nothing is built
 * in the constructor; each client is created the first time its property is read and then reused.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;


namespace DallaVex.Booking
{
    public class ApiDocumentScanService : IApiDocumentScanService
    {
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        private readonly Lazy<IDocumentScanApi> _background;
        private readonly Lazy<IDocumentScanApi> _userInitiated;
        private readonly Lazy<IDocumentScanApi> _speculative;
        private Authentication authentication = new Authentication();

        public ApiDocumentScanService(string apiBaseAddress = null)
        {
            // The base address is chosen when a client is first created, not here. The constructor
            // argument wins; otherwise the ApiBaseAddress field is used as it stands at that
            // moment.
            Func<HttpMessageHandler, IDocumentScanApi> createClient = messageHandler =>
            {
                return RestService.For<IDocumentScanApi>(new HttpClient(messageHandler)
                {
                    BaseAddress = new Uri(apiBaseAddress ?? this.ApiBaseAddress)
                });
            };

            _background = new Lazy<IDocumentScanApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<IDocumentScanApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<IDocumentScanApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IDocumentScanApi Background { get { return _background.Value; } }
        public IDocumentScanApi UserInitiated { get { return _userInitiated.Value; } }
        public IDocumentScanApi Speculative { get { return _speculative.Value; } }
    }
}
