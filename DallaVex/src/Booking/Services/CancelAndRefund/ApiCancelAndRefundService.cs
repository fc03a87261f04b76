/*
 * Builds Refit clients for the cancel-and-refund API, one for each Fusillade priority, and exposes
 * each one through a property. Each client sends its requests through an authenticating handler
 * that gets its token from this instance's Authentication object. That handler is wrapped in a
 * rate-limited handler for the client's priority. Clients are created lazily, so no HttpClient
 * exists until a property is first read.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;
using DallaVex.Booking.Abstractions.CancelAndRefund;
using DallaVex.Shared;

namespace DallaVex.Booking.Services.CancelAndRefund
{
	public class ApiCancelAndRefundService : IApiCancelAndRefundService
	{
		readonly Lazy<ICancelAndRefundApi> _background;
		readonly Lazy<ICancelAndRefundApi> _userInitiated;
        readonly Lazy<ICancelAndRefundApi> _speculative;
        public string ApiBaseAddress = Keys.MicroServiceUrl;
		private Authentication authentication = new Authentication();
        public ApiCancelAndRefundService(string apiBaseAddress = null)
        {
            // The lambda reads ApiBaseAddress only when a client is first built, so a change to
            // that field before the first property read still takes effect. A non-null constructor
            // argument overrides the field.
            Func<HttpMessageHandler, ICancelAndRefundApi> createClient = messageHandler =>
            {
                return RestService.For<ICancelAndRefundApi>(new HttpClient(messageHandler) { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });
            };
            _background = new Lazy<ICancelAndRefundApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
            _userInitiated = new Lazy<ICancelAndRefundApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
            _speculative = new Lazy<ICancelAndRefundApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public ICancelAndRefundApi Background => _background.Value;

		public ICancelAndRefundApi UserInitiated => _userInitiated.Value;

		public ICancelAndRefundApi Speculative => _speculative.Value;
    }
}
