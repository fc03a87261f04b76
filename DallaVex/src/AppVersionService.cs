/*
 * Fetches the latest app-version information for a version and platform through one of the three
 * priority clients from IApiAppVersionService. The call runs only when the device reports a
 * connection and is wrapped in a Polly retry policy for WebException. Failures are logged and
 * swallowed, so they reach the caller as a default-constructed AppVersionResponse rather than an
 * exception.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex {
    public class AppVersionService : IAppVersionService {
        private readonly IApiAppVersionService iApiAppVersionService;
        public AppVersionService(IApiAppVersionService _iApiAppVersionService) {
            iApiAppVersionService = _iApiAppVersionService;
        }
        public async Task<AppVersionResponse> GetLatestAppVersionInfo(Priority priority, string version, AppPlatform appPlatform, string authorization) {

            AppVersionResponse appVersionResponse = new AppVersionResponse();
            try {
                // The switch only selects the client; each attempt below starts a new request.
                Func<Task<AppVersionResponse>> appVersionResponseTask;
                switch (priority) {
                    case Priority.Background:
                        // The property is read inside the lambda, so building the client,
                        // including a base-address UriFormatException, happens within ExecuteAsync
                        // and ends in the catch below.
                        appVersionResponseTask = () => iApiAppVersionService.Background.GetLatestAppVersionInfo(version, appPlatform, authorization);
                        break;
                    case Priority.UserInitiated:
                        appVersionResponseTask = () => iApiAppVersionService.UserInitiated.GetLatestAppVersionInfo(version, appPlatform, authorization);
                        break;
                    case Priority.Speculative:
                        appVersionResponseTask = () => iApiAppVersionService.Speculative.GetLatestAppVersionInfo(version, appPlatform, authorization);
                        break;
                    // Any Priority value other than the three named ones falls through to the
                    // UserInitiated client.
                    default:
                        appVersionResponseTask = () => iApiAppVersionService.UserInitiated.GetLatestAppVersionInfo(version, appPlatform, authorization);
                        break;
                }
                // When offline, no request is made and the new empty AppVersionResponse from above
                // is returned with nothing logged.
                if (CrossConnectivity.Current.IsConnected) {
                    // Up to five retries on WebException, waiting 2, 4, 8, 16 and 32 seconds, 62
                    // seconds in all. Each retry calls the API again and sends a new request.
                    appVersionResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(retryCount: 5,
                        sleepDurationProvider: retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await appVersionResponseTask());
                }
            } catch (Exception ex) {
                // The extra log text is the version and the platform's ToString joined with no
                // separator.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, version + appPlatform.ToString());
            }
            JsonConvert.SerializeObject(appVersionResponse);
            return appVersionResponse;
        }
    }
}
