/*
 * Looks up a reservation by PNR and optional last name through the reservation service and turns
 * the reply into a status string plus a past-trip flag. On an OK or SUCCESS status, the reply is
 * handed to a ManageTripOption for three prepare steps. A ticketed reservation may then also
 * trigger a plus-grade push notification call. Failures come back as error text, and exceptions
 * are logged and reported as a null string.
 */
using DallaVex.Shared.ViewModels;
using DallaVex.Shared.Services;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared.ViewModels
{
    public class SaveMyTripReservation
    {
        MyReservationService getPNRdetailsfromSMService;
        public SaveMyTripReservation()
        {
            // Each instance builds its own service chain, and the inner API service is given null.
            getPNRdetailsfromSMService = new MyReservationService(new ApiMyReservationService(null));
        }

        /// <summary>
        /// Replaced on every successful lookup, so it holds only the most recent reservation's
        /// prepared data.
        /// </summary>
        ManageTripOption manageTripOption;

        public async Task<(string, bool)> SaveMyReservation(string pnr, string lastName = null)
        {
            try
            {
                // Stays empty when the service returns null, so the caller gets ("", false), which
                // differs from the (null, false) returned after an exception.
                string savemytrip_response = "";
                bool ispastTrip = false;

                var request = new InitializeSeatsMTORequest
                {
                    PNR = pnr,
                    LastName = lastName
                };
                var initSeatsMTOResponse = await getPNRdetailsfromSMService.InitializePassengerPNR(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                var responseList = JsonConvert.SerializeObject(initSeatsMTOResponse);
                if (initSeatsMTOResponse != null)
                {
                    // Only these two status values count as success; any other value falls through
                    // to the error branches below.
                    if (initSeatsMTOResponse.StatusAPI == "OK" || initSeatsMTOResponse.StatusAPI == "SUCCESS")
                    {
                        manageTripOption = new ManageTripOption();
                        // The three prepare steps run one after another, each awaited before the
                        // next, and all three get the same response object.
                        await manageTripOption.PrepareReservationSeatMTO(initSeatsMTOResponse);
                        await manageTripOption.PrepareItinerarySeatMTOAsync(initSeatsMTOResponse);
                        await manageTripOption.PrepareTotBookingPriceSeatMTOAsync(initSeatsMTOResponse);
                        savemytrip_response = "OK";
                        // A missing pnr gives false instead of throwing.
                        ispastTrip = initSeatsMTOResponse?.pnr?.IsPastReservation ?? false;
                        //to handle push ntf.
                        if (initSeatsMTOResponse.pnr != null && initSeatsMTOResponse.pnr.isTicketed && Settings.Current.IsNotificationNotEnabled == 1)
                        {
                            // This runs only for a ticketed pnr when the notification setting
                            // equals 1. The nested checks make sure reloc and the first
                            // passenger's last name exist before calling GetPlusGrade.
                            var plusGrade = new PlusGradePushNotification();
                            if (initSeatsMTOResponse?.pnr?.reloc != null)
                            {
                                if (initSeatsMTOResponse?.pnr?.passengers != null)
                                {
                                    if (initSeatsMTOResponse?.pnr?.passengers.Count > 0)
                                    {
                                        if (initSeatsMTOResponse?.pnr?.passengers[0]?.passengerDetails != null)
                                        {
                                            if (initSeatsMTOResponse?.pnr?.passengers[0]?.passengerDetails?.lastName != null)
                                            {
                                                plusGrade.GetPlusGrade(initSeatsMTOResponse.pnr.passengers.FirstOrDefault().passengerDetails.lastName, initSeatsMTOResponse.pnr.reloc);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (initSeatsMTOResponse.ErrorList != null && initSeatsMTOResponse.ErrorList.Count > 0)
                    {
                        // For example, an ErrorList of "A" and "B" yields "A,B".
                        savemytrip_response = string.Join(",", initSeatsMTOResponse.ErrorList);
                    }
                    else if (initSeatsMTOResponse.MessageAPI != null)
                    {
                        savemytrip_response = initSeatsMTOResponse.MessageAPI;
                    }
                    else
                    {
                        // Last fallback, used when the status is not a success and neither errors
                        // nor a message are present.
                        savemytrip_response = Resources.ErrorWhileGettingTripDetails;
                    }
                }
                return (savemytrip_response, ispastTrip);
            }
            catch (Exception err)
            {
                // The pnr is passed along with the exception so the log entry can be tied to the
                // reservation.
                Utility.ErrorLog(err, GetType().FullName, pnr);
                return (null, false);
            }
        }
    }
}
