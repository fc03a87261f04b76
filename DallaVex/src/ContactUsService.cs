/*
 * Loads the contact-us list and the important-links list through the priority clients of
 * IApiContactUsService, and both methods have the same shape. Each picks a client by priority,
 * calls it only when the device is connected, and retries WebException with waits of 2 to 32
 * seconds. Each returns a default response if offline or failing. Unlike the bag-tracking service,
 * failures also trigger a user-facing message: ApiException always maps to UnknownErrorMessage,
 * while TransientExceptionHelper sorts other exceptions.
 */
using DallaVex.Models;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DallaVex {
    public class ContactUsService : IContactUsService {
        private readonly IApiContactUsService iApiContactUsService;
        public ContactUsService(IApiContactUsService _iApiContactUsService) {
            iApiContactUsService = _iApiContactUsService;
        }

        public async Task<ContactUsResponse> GetContactUsList(Priority priority, string authorization) {
            ContactUsResponse ContactUsResponse = new ContactUsResponse();
            try {
                // The request is chosen inside the switch and sent on each attempt below.
                Func<Task<ContactUsResponse>> ContactUsResponseTask;
                switch (priority) {
                    case Priority.Background:
                        ContactUsResponseTask = () => iApiContactUsService.Background.GetContactUsList(authorization);
                        break;
                    case Priority.UserInitiated:
                        ContactUsResponseTask = () => iApiContactUsService.UserInitiated.GetContactUsList(authorization);
                        break;
                    case Priority.Speculative:
                        ContactUsResponseTask = () => iApiContactUsService.Speculative.GetContactUsList(authorization);
                        break;
                    // Other Priority values fall back to the UserInitiated client.
                    default:
                        ContactUsResponseTask = () => iApiContactUsService.UserInitiated.GetContactUsList(authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected) {
                    // Up to five retries on WebException, waiting 2, 4, 8, 16 and 32 seconds. Each
                    // retry sends a fresh request.
                    ContactUsResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(retryCount: 5,
                        sleepDurationProvider: retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await ContactUsResponseTask());
                }
            } catch (ApiException ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // Refit raises ApiException for a response with an error status, so these are
                // reported as unknown errors rather than server errors.
                AppUserFreindlyMessage.UnknownErrorMessage();
            } catch (Exception ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // Non-API exceptions are split by TransientExceptionHelper: transient ones show
                // the server-error message, everything else the unknown-error message. A
                // WebException still failing after the six attempts lands here.
                if (TransientExceptionHelper.IsTransient(ex)) {
                    AppUserFreindlyMessage.ServerErrorMessage();
                } else {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // Offline returns this empty object without any message, so the result alone does not
            // show whether a request was made.
            return ContactUsResponse;
        }
        /// <summary>
        /// Mirrors GetContactUsList for the important-links endpoint, with identical priority
        /// selection, connectivity gate, retry and error messages.
        /// </summary>
        public async Task<LinksResponse> GetImportantLinks(Priority priority, string authorization) {
            LinksResponse ImportantLinkResponse = new LinksResponse();
            try {
                Func<Task<LinksResponse>> ImportantLinkResponseTask;
                // Reading the client property inside each lambda defers building that client until
                // the first attempt, so construction errors reach the catch blocks below.
                switch (priority) {
                    case Priority.Background:
                        ImportantLinkResponseTask = () => iApiContactUsService.Background.GetImportantLinks(authorization);
                        break;
                    case Priority.UserInitiated:
                        ImportantLinkResponseTask = () => iApiContactUsService.UserInitiated.GetImportantLinks(authorization);
                        break;
                    case Priority.Speculative:
                        ImportantLinkResponseTask = () => iApiContactUsService.Speculative.GetImportantLinks(authorization);
                        break;
                    default:
                        ImportantLinkResponseTask = () => iApiContactUsService.UserInitiated.GetImportantLinks(authorization);
                        break;
                }
                if (CrossConnectivity.Current.IsConnected) {
                    // Six attempts at most: the first plus five retries after 2, 4, 8, 16 and 32
                    // seconds; only WebException is retried.
                    ImportantLinkResponse = await Policy
                        .Handle<WebException>()
                        .WaitAndRetryAsync(retryCount: 5,
                        sleepDurationProvider: retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () => await ImportantLinkResponseTask());
                }
            } catch (ApiException ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                AppUserFreindlyMessage.UnknownErrorMessage();
            } catch (Exception ex) {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                if (TransientExceptionHelper.IsTransient(ex)) {
                    AppUserFreindlyMessage.ServerErrorMessage();
                } else {
                    AppUserFreindlyMessage.UnknownErrorMessage();
                }
            }
            // A default LinksResponse is returned when offline or after any caught failure.
            return ImportantLinkResponse;
        }
    }
}
