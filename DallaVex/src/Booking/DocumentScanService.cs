/*
 * Requests a credit card scan through a client chosen by priority from IApiDocumentScanService,
 * retrying network failures with exponential back-off. Every error is logged and turned into a
 * message for the user. The caller gets the response, or null when the device is offline or an
 * exception ends the attempt, so null must be treated as failure.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;

namespace DallaVex.Booking
{
    public class DocumentScanService : IDocumentScanService
    {

        private int index = 0;



        private readonly IApiDocumentScanService iApiDocumentScanService;

        public DocumentScanService(IApiDocumentScanService _iApiDocumentScanService)
        {
            iApiDocumentScanService = _iApiDocumentScanService;
        }



        public async Task<CreditCardScanResponse> GetCreditCardScannerAsync(Priority priority, CreditCardScanRequest creditCardScanRequest, string authorization)
        {
            CreditCardScanResponse creditCardScanResponse = null;
            try
            {
                // This holds a factory rather than a started task, so each retry of the policy
                // sends a fresh request instead of awaiting the same failed one.
                Func<Task<CreditCardScanResponse>> creditCardScanResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        creditCardScanResponseTask = () => iApiDocumentScanService.Background.GetCreditCardScan(creditCardScanRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        creditCardScanResponseTask = () => iApiDocumentScanService.UserInitiated.GetCreditCardScan(creditCardScanRequest, authorization);
                        break;
                    case Priority.Speculative:
                        creditCardScanResponseTask = () => iApiDocumentScanService.Speculative.GetCreditCardScan(creditCardScanRequest, authorization);
                        break;
                    // Any priority other than the three named ones falls back to the
                    // user-initiated client.
                    default:
                        creditCardScanResponseTask = () => iApiDocumentScanService.UserInitiated.GetCreditCardScan(creditCardScanRequest, authorization);
                        break;
                }

                // When offline, no request is sent and no message is shown; the method just
                // returns null.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries only WebException and HttpRequestException, up to 5 times after the first try, waiting 2^n
                    // seconds: 2, 4, 8, 16, 32, so up to 62 seconds of waiting before the last
                    // failure propagates.
                    var policy = Policy.Handle<WebException>().Or<HttpRequestException>().WaitAndRetryAsync(5, retryAttempt =>
                     TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));

                   

                    creditCardScanResponse = await policy.ExecuteAsync(async () =>
                    {
                        return await creditCardScanResponseTask();
                    });

                }
            }
            catch (ApiException ex)
            {
                // ApiException is not in the retry policy, so an error status from the service
                // lands here after the first attempt and always shows the unknown-error message.
                Utility.ErrorLog(ex, GetType().FullName + "."+GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // Network failures arrive here after the retries are used up, and any other
                // exception arrives at once. TransientExceptionHelper decides whether the user
                // sees the server-error message or the unknown-error message.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex))
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }

            return creditCardScanResponse;
        }
    }
}
