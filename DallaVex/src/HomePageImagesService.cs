/*
 * Fetches the home-page image list from the API client that matches the requested Fusillade
 * priority, retrying on network errors while the device reports a connection. Failures are logged
 * rather than thrown, so when offline or on error the caller receives the default-constructed
 * response instead of an exception.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Polly.Retry;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex
{
    public class HomePageImagesService : IHomePageImagesService
    {
        private readonly IApiHomePageImagesService iApiHomePageImagesService;

        public HomePageImagesService(IApiHomePageImagesService _iApiHomePageImagesService)
        {
            iApiHomePageImagesService = _iApiHomePageImagesService;

        }

        public async Task<HomePageInitializeResponse> GetHomePageListAsync(Priority priority, string authorization)
        {
            HomePageInitializeResponse response = new HomePageInitializeResponse();
            try
            {
                Func<Task<HomePageInitializeResponse>> responseTask;
                // Priorities without a case fall back to the UserInitiated client. The call is
                // wrapped in a delegate, so no request is made here.
                switch (priority)
                {
                    case Priority.Background:
                        responseTask = () => iApiHomePageImagesService.Background.GetHomePageList(authorization);
                        break;
                    case Priority.UserInitiated:
                        responseTask = () => iApiHomePageImagesService.UserInitiated.GetHomePageList(authorization);
                        break;
                    case Priority.Speculative:
                        responseTask = () => iApiHomePageImagesService.Speculative.GetHomePageList(authorization);
                        break;
                    default:
                        responseTask = () => iApiHomePageImagesService.UserInitiated.GetHomePageList(authorization);
                        break;
                }

                // When offline, no request is sent and the empty
                // response is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException triggers a retry. The waits are 2, 4, 8, 16 and 32
                    // seconds, so up to six attempts span about 62 seconds of waiting before the
                    // last exception reaches the catch below.
                    AsyncRetryPolicy policy = Policy.Handle<WebException>().WaitAndRetryAsync(
                    retryCount: 5,  // Retry 5 times
                    sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)) // Wait 2^retryCount*1 seconds between retries
                    );

                    // responseTask is invoked inside the policy, so every retry sends a fresh
                    // request.
                    response = await policy.ExecuteAsync(
                        async () => await responseTask()
                    );
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            var json = JsonConvert.SerializeObject(response);
            return response;

        }
    }
}
