/*
 * Calls the airport services API for a schedule or a service selection. Each method first picks
 * the priority's client as a delegate, then runs it, online only, under a retry policy for
 * WebException. Every failure is logged with the request and ends in a user message, and the
 * caller always gets a response object, empty after a failure or when offline.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Refit;
using Xamarin.Essentials;

namespace DallaVex.Booking
{
    /// <summary>
    /// Calls the airport services API at the chosen priority; errors are logged, shown to the user,
    /// and never rethrown.
    /// </summary>
    public class AirportServices_Service : IAirportServices_Service
    {
        /// <summary>
        /// Supplies the Background, UserInitiated and Speculative clients; it is set once in the
        /// constructor.
        /// </summary>
        private IApiAirportServices_Service AirportService_Service;
        public AirportServices_Service(IApiAirportServices_Service _AirportServices_Service)
        {
            AirportService_Service = _AirportServices_Service;
        }
        /// <summary>
        /// The pnr request goes to the log on failure as well as to the API.
        /// </summary>
        public async Task<GetScheduleResponse> GetServiceScheduleAsync(Priority priority, AirportServicesReq pnr, string authorization)
        {
            // Created first so that every path, including offline and the catch blocks, returns a
            // non-null object.
            var airportServicesResponse = new GetScheduleResponse();
            try
            {
                // A delegate rather than a started task, so the retry policy can call the API
                // again on each attempt.
                Func<Task<GetScheduleResponse>> airportServicesResponseTask;
                // Any priority other than the three named ones is sent as UserInitiated.
                switch (priority)
                {
                    case Priority.Background:
                        airportServicesResponseTask = () =>
                            AirportService_Service.Background.GetSchedule(pnr, authorization);
                        break;
                    case Priority.UserInitiated:
                        airportServicesResponseTask = () =>
                            AirportService_Service.UserInitiated.GetSchedule(pnr, authorization);
                        break;
                    case Priority.Speculative:
                        airportServicesResponseTask = () =>
                            AirportService_Service.Speculative.GetSchedule(pnr, authorization);
                        break;
                    default:
                        airportServicesResponseTask = () =>
                            AirportService_Service.UserInitiated.GetSchedule(pnr, authorization);
                        break;
                }

                // When offline, no result is awaited and the empty response created above is
                // returned.
                if (CrossConnectivity.Current.IsConnected)
                    airportServicesResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            // Each attempt invokes the delegate again, sending a new request.
                            return await airportServicesResponseTask();
                        });
            }
            catch (ApiException exApi)
            {
                // API errors with a status code always get the generic message, whatever the code.
                Utility.ErrorLog(exApi, $"{GetType().FullName}.{GetType().Name}", pnr);
                // No rethrow: control falls through to return the empty response.
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                // This catch also gets the WebException that survives all retries.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", pnr);
                // Transient failures get the server-error message; all others get the generic
                // message.
                if (ex.IsTransient())
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            // On failure this is the fresh, empty response created at the start, never null.
            return airportServicesResponse;
        }

        /// <summary>
        /// Same flow as GetServiceScheduleAsync, for selecting an airport service.
        /// </summary>
        public async Task<ServiceSelectResponse> SelectServiceAsync(Priority priority, SelectAirportServiceRequest selectServiceRequest, string authorization)
        {
            // Same guarantee as in GetServiceScheduleAsync: never null, and empty on failure or
            // when offline.
            var selectServiceResponse = new ServiceSelectResponse();
            try
            {
                Func<Task<ServiceSelectResponse>> selectServiceResponseTask;
                // Any priority not named below is sent as UserInitiated, as in the schedule call.
                switch (priority)
                {
                    case Priority.Background:
                        selectServiceResponseTask = () =>
                            AirportService_Service.Background.SelectService(selectServiceRequest, authorization);
                        break;
                    case Priority.UserInitiated:
                        selectServiceResponseTask = () =>
                            AirportService_Service.UserInitiated.SelectService(selectServiceRequest, authorization);
                        break;
                    case Priority.Speculative:
                        selectServiceResponseTask = () =>
                            AirportService_Service.Speculative.SelectService(selectServiceRequest, authorization);
                        break;
                    default:
                        selectServiceResponseTask = () =>
                            AirportService_Service.UserInitiated.SelectService(selectServiceRequest, authorization);
                        break;
                }
                // When offline, the empty ServiceSelectResponse is returned.
                if (CrossConnectivity.Current.IsConnected)
                    selectServiceResponse = await Policy.Handle<WebException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                        .ExecuteAsync(async () =>
                        {
                            return await selectServiceResponseTask();
                        });
            }
            catch (ApiException exApi)
            {
                // The ApiException catch must stay above the general Exception catch, or the
                // general one would take every case.
                Utility.ErrorLog(exApi, $"{GetType().FullName}.{GetType().Name}", selectServiceRequest);
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", selectServiceRequest);
                // Transient failures get the server-error message; all others get the generic one.
                if (ex.IsTransient())
                {
                    AppUserFreindlyMessage.ServerErrorMessage();
                }
                else
                    AppUserFreindlyMessage.UnknownErrorMessage();
            }

            // Whatever happened above, the caller gets a response object and never an exception.
            return selectServiceResponse;
        }
    }
}
