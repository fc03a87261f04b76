/*
 * Starts the meal pre-order flow for the reservation whose PNR matches this view model's PNR. It
 * returns at once with a network message when offline; otherwise it shows a HUD, loads the stored
 * reservations, picks a family name and requests the meal menu. An OK status stores the response
 * in PreOrderMealGlobalVariables and pushes PreOrderEligiblePaxPage. Any other status maps known
 * message codes to localized alerts. Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.CheckIn;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;
using Newtonsoft.Json;
using Fusillade;
using Akavache;
using System.Reactive.Linq;
using Refit;
namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Callers always see the task complete normally, because every exception is caught below.
        /// </summary>
        public async Task PreOrderMeal()
        {
            try{
                // The connectivity check comes before the HUD is created, so an offline user gets
                // only the network message.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The using block disposes the HUD on every exit, including a thrown exception.
                using (var hud = new DallaVex.Shared.HUD())
                {
                    MyReservation reservations = new MyReservation();
                    MyReservation myReservation = new MyReservation();
                    List<MyReservation> checkInMyReservationsAsync = new List<MyReservation>();
                    IApiPreOrderMealService api = new ApiPreOrderMealService(null);
                    IPreOrderMealService preOrderMealService = new PreOrderMealService(api);
                    // A null list skips the rest without any message to the user.
                    checkInMyReservationsAsync = await reservations.GetMyReservationsAsync();
                    if (checkInMyReservationsAsync != null)
                    {
                        // Only the first reservation with a matching PNR is used. If none matches,
                        // the method ends silently.
                        myReservation = checkInMyReservationsAsync.Where(r => r.PNR == PNR).FirstOrDefault();
                        if (myReservation != null)
                        {
                            string lastName;
                            // The name comes from the first passenger of the first itinerary
                            // document when documents exist, and from the reservation's own
                            // LastName otherwise. Null-conditionals let it end up null, and the
                            // request is still sent.
                            if (myReservation.PassengerItineraryDocs != null)
                            {
                                lastName = myReservation.PassengerItineraryDocs.First()?.paxDetails?.FirstOrDefault()?.LastName;
                            }
                            else
                            {
                                lastName = myReservation?.LastName;
                            }
                            PreOrderMealMenuRequest preOrderMenuRequest = new PreOrderMealMenuRequest
                            {
                                PNR = PNR,
                                FamilyName = lastName
                            };
                            // The request carries only the PNR and the chosen family name, at
                            // user-initiated priority.
                            var PreOrderMealMenuResponse = await preOrderMealService.GetMealMenuAsync(Priority.UserInitiated, preOrderMenuRequest, "Bearer OAUTH-TOKEN");

                            // Enum.GetName yields "OK", and the comparison ignores case, so "ok"
                            // also counts as success.
                            if (PreOrderMealMenuResponse != null && string.Equals(PreOrderMealMenuResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                // The response is kept globally and also passed directly to the
                                // new page.
                                PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = PreOrderMealMenuResponse;
                                var preOrderMealPage = new PreOrderEligiblePaxPage(PreOrderMealMenuResponse, PNR, true);
                                await PageService.GetPageServiceInstance.OnPushAsync(preOrderMealPage);
                            }
                            else
                            {
                                // Message codes are matched case-sensitively. A null response or
                                // an unlisted code falls through every branch and shows nothing.
                                if (string.Equals(PreOrderMealMenuResponse?.Message, "FlightNotBusinessClass"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.FlightNotBusinessClass);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "PNRNotTicketed"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotTicketed);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "NotEuropeFlight"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotEuropeFlight);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "EarlyMealOrder"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.EarlyMealOrder);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "LateMealOrder"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.LateMealOrder);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "PaxNameNotMatch"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.PaxNameNotMatch);
                                }
                                else if (string.Equals(PreOrderMealMenuResponse?.Message, "PNRNotFound"))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotFound);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full and short type names of this view model go to the log along with the
                // exception.
                Utility.ErrorLog(ex, this.GetType().FullName, this.GetType().Name);
            }
        }



    }

    }
