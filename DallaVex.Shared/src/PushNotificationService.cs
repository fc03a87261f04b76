/*
 * Wraps a push-notification REST API behind three lazily built clients, one per Fusillade
 * priority, and exposes four calls that pick a client by priority and run it under a retry policy.
 * ApiPushNotificationService builds each client with Refit over a handler chain of rate limiting
 * on top of token authentication. PushNotificationService receives it through its constructor and
 * only reads its Background, UserInitiated and Speculative properties. Each service method builds
 * a deferred call and sends it only while the device reports a connection, retrying on
 * WebException. On any failure it logs the request, shows a user message and returns a fresh empty
 * result object instead of throwing.
 */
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
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    /// <summary>
    /// Holds one Refit client per priority; each is created on the first read of its property and
    /// then reused, since Lazy&lt;T&gt; caches the value it produces.
    /// </summary>
    public class ApiPushNotificationService : IApiPushNotificationService
    {
        /// <summary>
        /// Lazy wrappers, so no HttpClient is built until a priority is first used; with the
        /// default Lazy mode, concurrent first reads still create only one client per priority.
        /// </summary>
        private readonly Lazy<IPushNotificationApi> _background;
        private readonly Lazy<IPushNotificationApi> _userInitiated;
        private readonly Lazy<IPushNotificationApi> _speculative;

        /// <summary>
        /// Read only when a client is first built, so whatever this public field holds at that
        /// moment is used, unless a non-null address was passed to the constructor.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// Supplies the token getter handed to every authenticating handler; all three clients
        /// share this one instance.
        /// </summary>
        private Authentication authentication = new Authentication();

        /// <summary>
        /// A non-null apiBaseAddress overrides ApiBaseAddress; a string that is not an absolute URI
        /// makes new Uri throw, but only on first property access, because that is when the factory
        /// runs.
        /// </summary>
        public ApiPushNotificationService(string apiBaseAddress = null)
        {
            // Factory shared by the three Lazy instances: each call creates its own HttpClient
            // over the given handler and has Refit generate an IPushNotificationApi implementation
            // bound to that client.
            Func<HttpMessageHandler, IPushNotificationApi> createClient = messageHandler =>
                    RestService.For<IPushNotificationApi>(new HttpClient(messageHandler)
                    { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

            // Handler chain, outer to inner: RateLimitedHttpMessageHandler tagged with the
            // priority, then AuthenticatedHttpClientHandler, which gets authentication.GetToken as
            // a delegate rather than a token value read here.
            _background = new Lazy<IPushNotificationApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));

            _userInitiated = new Lazy<IPushNotificationApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));

            _speculative = new Lazy<IPushNotificationApi>(() =>
                createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
        }

        /// <summary>
        /// Reading any of these three properties builds its client on first use, so this is where
        /// an invalid base address would first throw.
        /// </summary>
        public IPushNotificationApi Background
        {
            get { return _background.Value; }
        }

        public IPushNotificationApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IPushNotificationApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
    /// <summary>
    /// Every public method follows the same sequence: pick the delegate by priority, check
    /// connectivity once, run the retry policy, then log and show a message on failure.
    /// </summary>
    public class PushNotificationService : IPushNotificationService
    {
        private readonly IApiPushNotificationService apiPushNotificationService;
        public PushNotificationService(IApiPushNotificationService PushNotification)
        {
            apiPushNotificationService = PushNotification;
        }
        
        /// <summary>
        /// Registers a whole list of requests in one call; the authorization string is passed
        /// straight to the API method next to the token the handler supplies.
        /// </summary>
        public async Task<OperationResult> RegisterDeviceForPushNotificationAsync(Priority priority, List<PushNotificationRequest> pushNotificationRequest, string authorization)
        {
            // Declared before the try and assigned in every switch branch, including default, so
            // it is definitely assigned before the retry lambda invokes it.
            Func<Task<OperationResult>> operationResultStatusResponseTask;
            // Starts as an empty result and is replaced only when the retried call completes, so
            // offline and failing calls return this object.
            OperationResult operationResultStatusResponse = new OperationResult();

            try
            {       
				// The API method is called on each attempt below, only when connected.
				switch (priority)
                {
                    // Each case reads a different property, so the first call at a given priority
                    // is also what builds that priority's client.
                    case Priority.Background:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Background.RegisterForPushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.RegisterForPushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.Speculative:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Speculative.RegisterForPushNotification(pushNotificationRequest, authorization);
                        break;
                    // Any priority value outside the three named cases uses the UserInitiated
                    // client.
                    default:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.RegisterForPushNotification(pushNotificationRequest, authorization);
                        break;
                }

                // IsConnected is read once, before the first attempt; the retries that follow do
                // not check it again.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Retries only on WebException, up to 5 times, after waits of 2, 4, 8, 16 and
                    // 32 s. The lambda calls the API method, so each attempt sends a new request.
                    operationResultStatusResponse = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                              TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                        )
                        .ExecuteAsync(async () =>
                        {
                            // An exception other than WebException, such as Refit's ApiException
                            // for a non-success status, leaves the policy at once without any
                            // retry.
                            return await operationResultStatusResponseTask();
                        });
                }
            }
            catch (Refit.ApiException apiException)
            {
                // This catch must come before the general one; the log source reads, for example,
                // DallaVex.Shared.PushNotificationService.PushNotificationService, since FullName
                // already ends with Name.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Catches everything else, including the WebException rethrown after the fifth
                // retry fails; the request list is logged with it.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                // Transient failures get the network message and all others the unknown message;
                // PNR status lookups use the server message for the same case.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var pushResponse = JsonConvert.SerializeObject(operationResultStatusResponse);
            // Every path returns normally, so callers must inspect the result to tell a real
            // response from the empty default.
            return operationResultStatusResponse;
        }
        /// <summary>
        /// Same flow as registration, but for a single request and the SubscribePushNotification
        /// call.
        /// </summary>
        public  async Task<OperationResult> SubscribeDeviceForPushNotificationAsync(Priority priority, PushNotificationRequest pushNotificationRequest, string authorization)
        {
            Func<Task<OperationResult>> operationResultStatusResponseTask;
            OperationResult operationResultStatusResponse = new OperationResult();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Background.SubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.SubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.Speculative:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Speculative.SubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    default:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.SubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                }

                // Offline, neither the call nor its retries run, and the empty result is returned
                // with no message shown.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Up to six attempts in all: the first plus five retries, for a worst case of
                    // about 62 s of waiting before the WebException reaches the catch.
                    operationResultStatusResponse = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                              TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                        )
                        .ExecuteAsync(async () =>
                        {
                            return await operationResultStatusResponseTask();
                        });
                }
            }
            catch (Refit.ApiException apiException)
            {
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            var pushResponse = JsonConvert.SerializeObject(operationResultStatusResponse);
            return operationResultStatusResponse;
        }

        /// <summary>
        /// Same flow again with UnsubscribePushNotification; an offline device neither unsubscribes
        /// nor gets an error message.
        /// </summary>
        public async Task<OperationResult> UnsubscribeDeviceForPushNotificationAsync(Priority priority, PushNotificationRequest pushNotificationRequest, string authorization)
        {
            Func<Task<OperationResult>> operationResultStatusResponseTask;
            OperationResult operationResultStatusResponse = new OperationResult();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Background.UnsubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.UnsubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    case Priority.Speculative:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Speculative.UnsubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                    default:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.UnsubscribePushNotification(pushNotificationRequest, authorization);
                        break;
                }

                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    operationResultStatusResponse = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                              TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                        )
                        .ExecuteAsync(async () =>
                        {
                            return await operationResultStatusResponseTask();
                        });
                }
            }
            catch (Refit.ApiException apiException)
            {
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pushNotificationRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();    
                }
            }
            var pushResponse = JsonConvert.SerializeObject(operationResultStatusResponse);
            return operationResultStatusResponse;
        }

        /// <summary>
        /// Fetches messages with the same flow; the result type is PushNotificationMessageResponse,
        /// and a failure returns a new empty instance of it.
        /// </summary>
        public async Task<PushNotificationMessageResponse> GetPushNotificationMessageAsync(Priority priority, PushNotificationMessageRequest pushNotificationMessageRequest, string authorization)
        {
            Func<Task<PushNotificationMessageResponse>> operationResultStatusResponseTask;
            PushNotificationMessageResponse operationResultStatusResponse = new PushNotificationMessageResponse();

            try
            {
                switch (priority)
                {
                    case Priority.Background:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Background.GetPushNotificationMessage(pushNotificationMessageRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.GetPushNotificationMessage(pushNotificationMessageRequest, authorization);
                        break;
                    case Priority.Speculative:
                        operationResultStatusResponseTask = () => apiPushNotificationService.Speculative.GetPushNotificationMessage(pushNotificationMessageRequest, authorization);
                        break;
                    default:
                        operationResultStatusResponseTask = () => apiPushNotificationService.UserInitiated.GetPushNotificationMessage(pushNotificationMessageRequest, authorization);
                        break;
                }

                // When disconnected, no request is sent, and the empty response is returned.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // A new policy is built on every call, so no retry count carries over between
                    // method calls.
                    operationResultStatusResponse = await Policy
                        .Handle<System.Net.WebException>()
                        .WaitAndRetryAsync(5, retryAttempt =>
                              TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                        )
                        .ExecuteAsync(async () =>
                        {
                            return await operationResultStatusResponseTask();
                        });
                }
            }
            catch (Refit.ApiException apiException)
            {
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name, pushNotificationMessageRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pushNotificationMessageRequest);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            var pushResponse = JsonConvert.SerializeObject(operationResultStatusResponse);
            return operationResultStatusResponse;
        }        
	}
}
