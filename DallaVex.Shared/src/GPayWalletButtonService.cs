/*
 * Asks the wallet button API to prepare an add-to-wallet button, using the client that matches the
 * requested priority and calling it only while the device reports a connection. Errors are logged
 * and not rethrown, so callers always get a response object, which is the empty one when offline
 * or when the call fails.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared.Models.User.WalletCardDownload;
using Fusillade;
using Polly;
using Refit;
using Plugin.Connectivity;

namespace DallaVex.Shared
{
    public class GPayWalletButtonService : IGPayWalletButtonService
    {
        private readonly IApiGPayWalletButtonService apiGPayWalletButtonServices;

        public GPayWalletButtonService(IApiGPayWalletButtonService apiGPayWalletButtonService)
        {
            apiGPayWalletButtonServices = apiGPayWalletButtonService;
        }

        public async Task<GPayWalletResponse> PrepareAddToWalletButtonAsync(Priority priority, bool isMembershipCard)
        {
            // Created up front so offline or failed calls still return a non-null, empty response,
            // which is also what gets logged.
            GPayWalletResponse gPayWalletResponse = new GPayWalletResponse();
            try
            {
                // A delegate, so the retry policy can send a fresh request on each attempt.
                Func<Task<GPayWalletResponse>> gPayWalletResponseTask;

                switch (priority)
                {
                    case Priority.Background:
                        gPayWalletResponseTask = () => apiGPayWalletButtonServices.Background.PrepareGPayAddToWalletButton(isMembershipCard);
                        break;
                    case Priority.UserInitiated:
                        gPayWalletResponseTask = () => apiGPayWalletButtonServices.UserInitiated.PrepareGPayAddToWalletButton(isMembershipCard);
                        break;
                    case Priority.Speculative:
                        gPayWalletResponseTask = () => apiGPayWalletButtonServices.Speculative.PrepareGPayAddToWalletButton(isMembershipCard);
                        break;
                    // Any priority outside the three named ones uses the user-initiated client.
                    default:
                        gPayWalletResponseTask = () => apiGPayWalletButtonServices.UserInitiated.PrepareGPayAddToWalletButton(isMembershipCard);
                        break;
                }

                if (CrossConnectivity.Current.IsConnected)
                {
                    // Only WebException is retried, once, after waiting 2^1 = 2 seconds; a second
                    // WebException or any other error falls to the catch blocks below.
                    gPayWalletResponse = await Policy
                     .Handle<System.Net.WebException>()
                     .WaitAndRetryAsync(1, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await gPayWalletResponseTask());
                }
            }
            catch (ApiException aex)
            {
                Utility.ErrorLog(aex, this.GetType().FullName + "." + this.GetType().Name, gPayWalletResponse);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, gPayWalletResponse);
            }

            return gPayWalletResponse;
        }
    }
}
