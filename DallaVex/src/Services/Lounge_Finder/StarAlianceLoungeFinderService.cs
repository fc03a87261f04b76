/*
 * Sends a lounge search request through the Background client of the injected API service and
 * returns the parsed result. The request runs only when the device reports a connection, and
 * WebExceptions are retried with exponential back-off. Any exception that escapes the retries is
 * logged together with the request and swallowed. When offline or on failure, the caller gets the
 * newly created model instead of an exception.
 */
using Akavache;
using DallaVex.Abstractions.Lounge_Finder;
using DallaVex.Models.Lounge_Finder;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex.Services.Lounge_Finder
{
    public class StarAlianceLoungeFinderService : IStarAlianceLoungeFinderService
    {

        private readonly IApiStarAlianceLoungeFinderService iApiStarAlianceLoungeFinderService;

        public StarAlianceLoungeFinderService(IApiStarAlianceLoungeFinderService _iApiStarAlianceLoungeFinderService)
        {
            iApiStarAlianceLoungeFinderService = _iApiStarAlianceLoungeFinderService;
        }


        public async Task<LoungeSearchResModel> StarAlianceLoungeFinderAsync(Priority priority, LoungeSearchReqModel loungeSearchReqModel, string authorization)
        {
            // Default result, returned unchanged when offline or when the call throws.
            LoungeSearchResModel loungeSearchResModel = new LoungeSearchResModel();
            try
            {
                // The delegate defers the request until the policy runs it, so nothing is sent
                // while offline.
                Func<Task<LoungeSearchResModel>> loungeSearchResModelResTask;
                switch (priority)
                {
                    case Priority.UserInitiated:
                        loungeSearchResModelResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoungeFinder(priority, loungeSearchReqModel, authorization);
                        break;
                    case Priority.Speculative:
                        loungeSearchResModelResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoungeFinder(priority, loungeSearchReqModel, authorization);
                        break;
                    case Priority.Background:
                        loungeSearchResModelResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoungeFinder(priority, loungeSearchReqModel, authorization);
                        break;
                    default:
                        loungeSearchResModelResTask = () => iApiStarAlianceLoungeFinderService.Background.StarAllianceLoungeFinder(priority, loungeSearchReqModel, authorization);
                        break;
                }
                // Connectivity is checked once, before the first attempt, not between retries.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries 5 times on WebException with waits of 2, 4, 8, 16 and 32 seconds.
                    // Each attempt sends a new request.
                    loungeSearchResModel = await Policy
                                            .Handle<WebException>()
                                            .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                           .ExecuteAsync(() => loungeSearchResModelResTask());
                }
            }
            catch (ApiException apiException)
            {
                // Refit throws ApiException for non-success responses, and the policy does not
                // retry it because it handles only WebException. The log source is FullName plus
                // "." plus Name, for example
                // "DallaVex.Services.Lounge_Finder.StarAlianceLoungeFinderService.StarAlianceLoungeFinderService".
                Utility.ErrorLog(apiException, this.GetType().FullName + "." + this.GetType().Name, loungeSearchReqModel);
            }
            catch (Exception ex)
            {
                // Other failures are logged here, including the WebException that is rethrown
                // after the fifth retry fails.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, loungeSearchReqModel);
            }
            return loungeSearchResModel;
        }
    }
}
