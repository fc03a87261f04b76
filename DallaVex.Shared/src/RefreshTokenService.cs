/*
 * Fetches a refreshed booking access token over a Refit API, with the same per-priority lazy
 * clients and retry flow as the other services here. ApiRefreshTokenService builds clients whose
 * authenticating handler is created without a token getter. RefreshTokenService picks a client by
 * priority and calls it only when connected, retrying on WebException. It returns an empty
 * AccessTokenResponse when offline or after an error, showing a user message for the error.
 */
using DallaVex.Shared;
using System;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System.Net;

namespace DallaVex.Shared
{
    public class ApiRefreshTokenService : IApiRefreshTokenService
    {
        private readonly Lazy<IRefreshTokenApi> _background;
        private readonly Lazy<IRefreshTokenApi> _userInitiated;
        private readonly Lazy<IRefreshTokenApi> _speculative;

        public string ApiBaseAddress = Keys.MicroServiceUrl;
        /// <summary>
        /// Building the clients is deferred to the Lazy factories, so an invalid base address
        /// throws on the first property read, not inside this try.
        /// </summary>
        public ApiRefreshTokenService(string apiBaseAddress = null)
        {
            try
            {
                Func<HttpMessageHandler, IRefreshTokenApi> createClient = messageHandler =>
                       RestService.For<IRefreshTokenApi>(new HttpClient(messageHandler)
                       { BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress) });

                // Unlike the push and refund wrappers, AuthenticatedHttpClientHandler is created
                // here with no token getter argument.
                _background = new Lazy<IRefreshTokenApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(), Priority.Background)));

                _userInitiated = new Lazy<IRefreshTokenApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(), Priority.UserInitiated)));

                _speculative = new Lazy<IRefreshTokenApi>(() =>
                    createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(), Priority.Speculative)));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Each property builds its client once, on first read, and returns the cached one after
        /// that.
        /// </summary>
        public IRefreshTokenApi Background
        {
            get { return _background.Value; }
        }

        public IRefreshTokenApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IRefreshTokenApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
    public class RefreshTokenService : IRefreshTokenService
    {
        private readonly IApiRefreshTokenService apiRefreshTokenService;
        public RefreshTokenService(IApiRefreshTokenService iApiRefreshTokenService)
        {
            apiRefreshTokenService = iApiRefreshTokenService;
        }

        /// <summary>
        /// The authorization string goes straight to GetBookingRefreshToken; an unmatched priority
        /// falls to the UserInitiated client.
        /// </summary>
        public async Task<AccessTokenResponse> GetBookingRefreshTokenAsync(Priority priority, string authorization)
        {
            // Default result, returned unchanged when offline or when either catch runs.
            AccessTokenResponse refreshToken = new AccessTokenResponse();
            try
            {
                // The API method is called on each attempt below, after the connectivity check.
                Func<Task<AccessTokenResponse>> refreshTokenTask;
				switch (priority)
				{
					case Priority.Background:
						refreshTokenTask = () => apiRefreshTokenService.Background.GetBookingRefreshToken(authorization);
						break;
					case Priority.UserInitiated:
						refreshTokenTask = () => apiRefreshTokenService.UserInitiated.GetBookingRefreshToken(authorization);
						break;
					case Priority.Speculative:
						refreshTokenTask = () => apiRefreshTokenService.Speculative.GetBookingRefreshToken(authorization);
						break;
					default:
						refreshTokenTask = () => apiRefreshTokenService.UserInitiated.GetBookingRefreshToken(authorization);
						break;
				}

				// Retries only on WebException, up to 5 times, waiting 2, 4, 8, 16 and 32 s. Each
				// attempt sends a new request.
				if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
				{
					refreshToken = await Policy
						.Handle<System.Net.WebException>()
						.WaitAndRetryAsync(5, retryAttempt =>
							  TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
						)
						.ExecuteAsync(async () =>
						{
							return await refreshTokenTask();
						});
                }
            }
            catch (Refit.ApiException apiException)
            {
                // Only the exception and the type name are logged here, since this method has no
                // request object to record.
                Utility.ErrorLog(apiException, GetType().FullName + "." + GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                // Transient errors here show the server-error message, not the network one the
                // push methods use.
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();                    
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                    
                }
            }
            // Callers get no exception, so an empty AccessTokenResponse is how offline and failure
            // show up.
            return refreshToken;
        }        
	}
}
