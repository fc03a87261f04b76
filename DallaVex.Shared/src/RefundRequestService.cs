/*
 * Submits refund requests to a Refit API through per-priority clients whose authenticating
 * handlers take the token getter of a shared Authentication instance. RefundRequestService chooses
 * the client by priority, sends only while connected and retries on WebException. It returns the
 * response, or a new empty RefundResponse when offline or after an error. Errors here are logged
 * together with the request, but no message is shown to the user.
 */
using DallaVex.Shared.Models;
using System;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System.Net;

namespace DallaVex.Shared
{
    /// <summary>
    /// Same layout as the push wrapper: three Lazy Refit clients, one per priority, each built on
    /// the first read of its property.
    /// </summary>
    public class ApiRefundRequestService : IApiRefundRequestService
    {
        private readonly Lazy<IRefundRequestApi> _background;
        private readonly Lazy<IRefundRequestApi> _userInitiated;
        private readonly Lazy<IRefundRequestApi> _speculative;

        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// One Authentication per wrapper instance; its GetToken is handed as a delegate to all
        /// three handlers.
        /// </summary>
        private Authentication authentication = new Authentication();

        /// <summary>
        /// A null apiBaseAddress falls back to ApiBaseAddress, which is read when the first client
        /// is built.
        /// </summary>
        public ApiRefundRequestService(string apiBaseAddress = null)
        {
            // Each factory call creates a separate HttpClient, so the three priorities never share
            // a client or handler chain.
            Func<HttpMessageHandler, IRefundRequestApi> createClient = messageHandler =>
                    RestService.For<IRefundRequestApi>(new HttpClient(messageHandler)
                    { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            _background = new Lazy<IRefundRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IRefundRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IRefundRequestApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        public IRefundRequestApi Background
        {
            get { return _background.Value; }
        }

        public IRefundRequestApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IRefundRequestApi Speculative
        {
            get { return _speculative.Value; }
        }
    }

    /// <summary>
    /// Request and response types come from DallaVex.Shared.Models and are written with the
    /// Shared.Models prefix in the signatures.
    /// </summary>
    public class RefundRequestService : IRefundRequestServices
    {
        private readonly IApiRefundRequestService apiRefundRequestService;
        private int index = 0;
        public RefundRequestService(IApiRefundRequestService _apiRefundRequestService)
        {
            apiRefundRequestService = _apiRefundRequestService;
        }

        /// <summary>
        /// Unmatched priorities use the UserInitiated client, and the authorization string is
        /// passed to the API call as an argument.
        /// </summary>
        public async Task<Shared.Models.RefundResponse> GetRefundRequestAsync(Priority priority, Shared.Models.RefundRequest refundREquest, string authorization)
        {
            // Returned as is when offline or when either catch runs.
            Shared.Models.RefundResponse RefundRequestRespose = new Shared.Models.RefundResponse();

            try
            {
                // The request is sent on each attempt below, only when connected.
                Func<Task<Shared.Models.RefundResponse>> RefundResposeTask;

                switch (priority)
                {
                    case Priority.Background:
                        RefundResposeTask = () => apiRefundRequestService.Background.GetRefundRequest(refundREquest, authorization);
                        break;
                    case Priority.UserInitiated:
                        RefundResposeTask = () => apiRefundRequestService.UserInitiated.GetRefundRequest(refundREquest, authorization);
                        break;
                    case Priority.Speculative:
                        RefundResposeTask = () => apiRefundRequestService.Speculative.GetRefundRequest(refundREquest, authorization);
                        break;
                    default:
                        RefundResposeTask = () => apiRefundRequestService.UserInitiated.GetRefundRequest(refundREquest, authorization);
                        break;
                }

                // Connectivity is checked once; a retry does not re-check it.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Retries only on WebException, up to 5 times, waiting 2, 4, 8, 16 and 32 s,
                    // which totals 62 s. Every attempt submits the request again.
                    RefundRequestRespose = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                              TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                        )
                        .ExecuteAsync(async () =>
                        {                            
                            // Failures other than WebException, including Refit's ApiException,
                            // stop retrying at once and go to the catches.
                            return await RefundResposeTask();
                        });
                }               

            }
            catch (Refit.ApiException apiException)
            {
                // Both catches only log the exception with the request; unlike the other services
                // no AppUserFreindlyMessage is shown, so the caller sees just the empty response.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, refundREquest);
                
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, refundREquest);
                
            }
            // Never throws; callers must check the response to tell a submitted refund from the
            // empty default.
            return RefundRequestRespose;
        }        
	}
}
