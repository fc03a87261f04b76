/*
 * Sends a passport scan request to the document scan API and returns the service's response, with
 * no caching. The priority selects which of the three clients on the injected
 * IApiDocumentScanService carries the request, with UserInitiated as the fallback. A WebException
 * is retried five times with growing delays; other failures, or a WebException after the last
 * retry, are logged and shown to the user as a message, and the method returns null in that case
 * as well as when offline.
 */
using Fusillade;
using System;
using System.Threading.Tasks;
using Refit;
using System.Net.Http;
using Polly;
using Plugin.Connectivity;
using System.Net;
using Akavache;
using System.Reactive.Linq;
using DallaVex.Shared.Models;

namespace DallaVex.Shared
{
    /// <summary>
    /// DocumentScanService
    /// </summary>
    public class DocumentScanService : IDocumentScanService
    {
        int index = 0;
        readonly IApiDocumentScanService iApiDocumentScanService;
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentScanService"/> class.
        /// </summary>
        /// <param name="_iApiDocumentScanService"></param>
        public DocumentScanService(IApiDocumentScanService _iApiDocumentScanService)
        {
            iApiDocumentScanService = _iApiDocumentScanService;
        }

        /// <summary>
        /// Gets the passport scanner async.
        /// </summary>
        /// <returns>The <see cref="T:System.Threading.Tasks.Task"/>.</returns>
        /// <param name="priority">Priority.</param>
        /// <param name="passportScanRequest">Passport scan request.</param>
        /// <param name="authorization">Authorization.</param>
        public async Task<PassportScanResponse> GetPassportScannerAsync(Priority priority, PassportScanRequest passportScanRequest, string authorization)
        {
            // Starts as null, so every path that does not get a response from the API returns
            // null.
            PassportScanResponse passportScanResponse = null;
            try
            {
                Func<Task<PassportScanResponse>> passportScanResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        // The lambdas capture the request and token, so every retry sends the same
                        // request object.
                        passportScanResponseTask = () => iApiDocumentScanService.Background.GetPassportScan(passportScanRequest, authorization);
                        break;

                    case Priority.UserInitiated:
                        passportScanResponseTask = () => iApiDocumentScanService.UserInitiated.GetPassportScan(passportScanRequest, authorization);
                        break;

                    case Priority.Speculative:
                        passportScanResponseTask = () => iApiDocumentScanService.Speculative.GetPassportScan(passportScanRequest, authorization);
                        break;

                    default:
                        // Unlisted priorities go through the UserInitiated client.
                        passportScanResponseTask = () => iApiDocumentScanService.UserInitiated.GetPassportScan(passportScanRequest, authorization);
                        break;
                }

                // When offline nothing is sent, and null is returned without any message to the
                // user.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each retry sends the image again; waits are 2, 4, 8, 16 and 32 seconds.
                    passportScanResponse = await Policy
                                            .Handle<WebException>()
                                             .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                               .ExecuteAsync(async () =>
                                               {
                                                   // Across six attempts the waits add up to 62 seconds
                                                   // before the last WebException propagates to the
                                                   // catch below.
                                                   return await passportScanResponseTask();
                                               });
                }
            }
            catch (ApiException exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                // An ApiException from Refit, such as for a non-success status, is not retried and
                // always gets the unknown-error message.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                // Transient exceptions get the server-error message; everything else gets the
                // unknown-error one.
                if (TransientExceptionHelper.IsTransient(exception))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            return passportScanResponse;
        }
    }
}
