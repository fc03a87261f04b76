/*
 * Loads the privacy policy list through a local Akavache cache, which refetches from the API once
 * the cached copy is older than the configured refresh time. If the first value from the cache is
 * missing or empty, the cache entry is invalidated and the method calls itself again at
 * UserInitiated priority. The remote fetch picks the client for the requested priority. When the
 * device is online, it retries on WebException.
 */
using System;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Booking.Abstractions.PrivacyPolicy;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;

namespace DallaVex.Booking.Services.PrivacyPolicy
{
	public class PrivacyPolicyService : IPrivacyPolicyService
	{
		/// <summary>
		/// Counts retries made through GetPrivacyPolicyList. It lives on the instance, so nested
		/// recursive calls share one count.
		/// </summary>
		int index;
		private readonly IApiPrivacyPolicyService apiPrivacyPolicyService;
		public PrivacyPolicyService(IApiPrivacyPolicyService PrivacyPolicyService)
		{
			index = 0;
			apiPrivacyPolicyService = PrivacyPolicyService;
		}

		public async Task<PrivacyPolicyResponse> GetPrivacyPolicyList(Priority priority, string authorization)
		{
            PrivacyPolicyResponse privacyPolicyResponse;

			var cache = BlobCache.LocalMachine;
			var request = new Func<Task<PrivacyPolicyResponse>>(() => GetRemotePrivacyPolicyAsync(priority, authorization));
            // The predicate gets the time the entry was cached. With a refresh time of 30 minutes,
            // an entry cached 45 minutes ago triggers a fetch, and one cached 10 minutes ago does
            // not.
            var cachedPrivacyPoliciesList = cache.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.PrivacyPolicies), request, offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
            cachedPrivacyPoliciesList.Subscribe(x => { privacyPolicyResponse = x; });

			// Only the first emitted value is awaited: the cached copy when one exists, otherwise
			// the fetched response.
			privacyPolicyResponse = await cachedPrivacyPoliciesList.FirstOrDefaultAsync();

			if (privacyPolicyResponse == null || !(privacyPolicyResponse.privacyPolicyList?.Count > 0))
			{
				try
				{
					await cache.Invalidate(Utility.GetLocalizedKey(Keys.PrivacyPolicies));

					index++;
					// At most two retries, each with UserInitiated priority; the retry result is
					// returned by this call.
					if (index <= 2)
					{
						privacyPolicyResponse = await GetPrivacyPolicyList(Priority.UserInitiated,authorization);
					}
				}
				catch (Exception exception)
				{
					Utility.ErrorLog<PrivacyPolicyResponse>(exception, GetType().FullName + "." + GetType().Name, privacyPolicyResponse);
				}
			}

			return privacyPolicyResponse;
		}

		private async Task<PrivacyPolicyResponse> GetRemotePrivacyPolicyAsync(Priority priority, string authorization)
		{
			// Starting with an empty response means an offline device or a caught error yields a
			// non-null object, which the caller's list check then judges.
			PrivacyPolicyResponse response = new PrivacyPolicyResponse();
			try
			{
				// The request is chosen before the connectivity check and started for each attempt.
				Func<Task<PrivacyPolicyResponse>> responseTask;
				switch (priority)
				{
					case var a when a == Priority.Background:
						responseTask = () => apiPrivacyPolicyService.Background.PrivacyPolicyList(authorization);
                        break;
					case var a when a == Priority.UserInitiated:
						responseTask = () => apiPrivacyPolicyService.UserInitiated.PrivacyPolicyList(authorization);
                        break;
					case var a when a == Priority.Speculative:
						responseTask = () => apiPrivacyPolicyService.Speculative.PrivacyPolicyList(authorization);
						break;
					default:
						// Any other priority falls back to the UserInitiated client.
						responseTask = () => apiPrivacyPolicyService.UserInitiated.PrivacyPolicyList(authorization);
                        break;
				}

				if (CrossConnectivity.Current.IsConnected)
				{
					// Retries up to 5 times on WebException, waiting 2, 4, 8, 16 and 32 seconds.
					// Every retry sends a new request.
					response = await Policy.Handle<WebException>().WaitAndRetryAsync(5, (retryAttempt) => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
								   .ExecuteAsync(async () => await responseTask());
				}
			}
			catch (ApiException exception)
			{
				// Refit throws ApiException for a non-success HTTP status, and that case shows the
				// generic error message.
				Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
				AppUserFreindlyMessage.UnknownErrorMessage();
			}
			catch (Exception exception)
			{
				// This also catches the WebException that Polly rethrows once the fifth retry
				// fails.
				Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
				if (TransientExceptionHelper.IsTransient(exception))
				{
					AppUserFreindlyMessage.ServerErrorMessage();
				}
				else
				{
					AppUserFreindlyMessage.UnknownErrorMessage();
				}
			}

			return response;
		}
	}
}
