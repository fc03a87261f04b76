/*
 * Drives a payment screen for flight upgrades paid wholly in award miles. PrepareList turns the
 * successful results in AddUpgradeOfferResponse into display rows by matching them to
 * UpgradeOfferOperations on origin, destination and departure. It sums their miles into
 * TotalMilesAmount and writes award totals into the shared booking details. The terms toggle sets
 * the agreement flag that the submit command checks. Submitting fetches payment options, then
 * purchases with a single miles payment, passing the cookies in SabreCookieGlobalVariables between
 * the two calls. On success it rewrites the stored reservation and then shows a confirmation page
 * or an alert.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Booking.Helpers;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class FlatFreeUpgradePaymentViewModel : BaseViewModel
    {
        #region Commands
        public ICommand OnPaymentOptionSubmitCommand { get; set; }
        public ICommand TermAndConditionCommand { get; set; }
        public ICommand OnActiveAndInActiveTermsAndConditionsCommand { get; set; }

        /// <summary>
        /// Starts true and is always set to the opposite of the agreement flag by the tap handler,
        /// so it is true exactly while the user has not agreed.
        /// </summary>
        private bool isActiveTermAndConditions;
        public bool IsActiveTermAndConditions
        {
            get
            {
                return isActiveTermAndConditions;
            }
            set
            {
                isActiveTermAndConditions = value;
                SetPropertyChanged(nameof(IsActiveTermAndConditions));
            }
        }

        /// <summary>
        /// The submit command reads the backing field, not this property. The tap handler also
        /// writes the backing field directly, so that path raises no change notification.
        /// </summary>
        private bool isUserAgreedTermsAndConditions;
        public bool IsUserAgreedTermsAndConditions
        {
            get
            {
                return isUserAgreedTermsAndConditions;
            }
            set
            {
                isUserAgreedTermsAndConditions = value;
                SetPropertyChanged(nameof(IsUserAgreedTermsAndConditions));
            }
        }

        /// <summary>
        /// Set once in the constructor from the stored award balance and not refreshed afterwards.
        /// </summary>
        private string currentMilesBalance;
        public string CurrentMilesBalance
        {
            get
            {
                return currentMilesBalance;
            }
            set
            {
                currentMilesBalance = value;
                SetPropertyChanged(nameof(CurrentMilesBalance));
            }
        }

        /// <summary>
        /// Computed in PrepareList as the balance minus TotalMilesAmount, so it shows a negative
        /// figure when the upgrades cost more than the balance.
        /// </summary>
        private string remainingBalance;
        public string RemainingBalance
        {
            get
            {
                return remainingBalance;
            }
            set
            {
                remainingBalance = value;
                SetPropertyChanged(nameof(RemainingBalance));
            }
        }

        /// <summary>
        /// Derived in PrepareList as 135 per row, for example 3 rows give 405.
        /// </summary>
        private int listViewHeight;
        public int ListViewHeight
        {
            get
            {
                return listViewHeight;
            }
            set
            {
                listViewHeight = value;
                SetPropertyChanged(nameof(ListViewHeight));
            }
        }

        private ObservableCollection<FlatFreeUpgradeItem> flatFreeUpgradeList;
        public ObservableCollection<FlatFreeUpgradeItem> FlatFreeUpgradeList
        {
            get
            {
                return flatFreeUpgradeList;
            }

            set
            {
                flatFreeUpgradeList = value;
                SetPropertyChanged(nameof(FlatFreeUpgradeList));
            }
        }

        #endregion

        /// <summary>
        /// Must be assigned before PrepareList runs, since it supplies the miles and cabin class
        /// for each travel part that an operation result refers to.
        /// </summary>
        public List<UpgradeOfferOperation> UpgradeOfferOperations { get; set; }
        /// <summary>
        /// Must be assigned before PrepareList runs. After a purchase its results are used again to
        /// flag the stored segments as upgraded.
        /// </summary>
        public AddUpgradeOfferResponse AddUpgradeOfferResponse { get; set; }

        /// <summary>
        /// PrepareList only adds to this value and never resets it, so it equals the list total
        /// only when PrepareList has run once on this instance.
        /// </summary>
        public double TotalMilesAmount { get; set; }

        public FlatFreeUpgradePaymentViewModel()
        {
            // The status string tells the handler which state the toggle was in when tapped, and
            // the submit command is the only path to purchase.
            OnActiveAndInActiveTermsAndConditionsCommand = new Command<string>((status) => OnActiveAndInActiveTermsAndConditions_Tapped(status));
            OnPaymentOptionSubmitCommand = new Command(async () => await PaymentOptionSubmitButton_Clicked());
            TermAndConditionCommand = new Command<string>(async (termAndCondition) => await TermAndConditionCommand_Tapped(termAndCondition));

            IsActiveTermAndConditions = true;

            // Uses the current culture's grouping, so a balance of 50000 shows as "50,000"
            // followed by the localized unit in an en-US culture.
            CurrentMilesBalance = string.Format("{0:n0}", Settings.Current.AwardMiles) + " " + Resources.Miles;
            TotalMilesAmount = 0;
        }

        /// <summary>
        /// Being async void, callers cannot await or observe completion. A missing
        /// AddUpgradeOfferResponse or UpgradeOfferOperations throws inside the try block and is
        /// only logged.
        /// </summary>
        public async void PrepareList()
        {
            try
            {
                // The airport list is used only to turn codes into short names; if the response or
                // its list is null, the rows keep the raw codes.
                AirportsResponse AirportResponse = await new AirportService(new ApiService(Keys.MicroServiceUrl)).GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                FlatFreeUpgradeList = new ObservableCollection<FlatFreeUpgradeItem>();
                var upgradedOffers = new List<SelectedTravelPart1>();
                // Results that are not successful are skipped entirely, so they add no row and no
                // miles.
                foreach (var result in AddUpgradeOfferResponse.upgradeOfferOperationResults)
                {
                    if (result.successful)
                    {
                        // Only the first operation with the same origin, destination and departure
                        // is used; a result with no such operation is dropped.
                        var offer = UpgradeOfferOperations.Where(of => of.selectedTravelPart.origin == result.selectedTravelPart.origin && of.selectedTravelPart.destination == result.selectedTravelPart.destination && of.selectedTravelPart.departure == result.selectedTravelPart.departure).FirstOrDefault();
                        if (offer != null)
                        {
                            // Prevents a second row and double counting when several results refer
                            // to the same origin, destination and departure.
                            if (!(upgradedOffers.Count > 0 && upgradedOffers.Exists(a => a.departure == offer.selectedTravelPart.departure && a.destination == offer.selectedTravelPart.destination && a.origin == offer.selectedTravelPart.origin)))
                            {
                                upgradedOffers.Add(offer.selectedTravelPart);

                                var departureAirport = offer.selectedTravelPart.origin;
                                var arrivalAirport = offer.selectedTravelPart.destination;
                                if (AirportResponse?.AirportList != null)
                                {
                                    // When the list exists but has no case-insensitive code match,
                                    // the name becomes null rather than falling back to the code.
                                    departureAirport = AirportResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == offer.selectedTravelPart.origin?.ToUpper()).FirstOrDefault()?.AirportShortName;
                                    arrivalAirport = AirportResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == offer.selectedTravelPart.destination?.ToUpper()).FirstOrDefault()?.AirportShortName;
                                }

                                // Parses the departure string with the current culture and formats
                                // it as short weekday, day, short month and year; a null departure
                                // gives an empty string.
                                var departureDate = offer.selectedTravelPart.departure != null ? Convert.ToDateTime(offer.selectedTravelPart.departure).ToString("ddd, dd MMM yyyy") : string.Empty;

                                // The displayed price is rounded up per row, while the total keeps
                                // the unrounded value. For example, 12345.4 miles shows as
                                // "12,346", but 12345.4 is added to the total.
                                FlatFreeUpgradeList.Add(new FlatFreeUpgradeItem
                                {
                                    Origin = departureAirport,
                                    Destination = arrivalAirport,
                                    DepartureAirport = offer.selectedTravelPart.origin,
                                    ArrivalAirport = offer.selectedTravelPart.destination,
                                    DepartureDate = departureDate,
                                    CabinClass = offer.CabinClass,
                                    MilePrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(offer.Miles)) + " " + Resources.Miles
                                });
                                // Accumulates the raw double, so fractional miles carry into the
                                // remaining balance and the purchase amount.
                                TotalMilesAmount += offer.Miles;
                            }
                        }
                    }
                }
                // Uses the current culture and rounds to whole miles. For example, 50000 minus
                // 12345.4 gives 37654.6, which is shown as "37,655".
                RemainingBalance = string.Format("{0:n0}", Settings.Current.AwardMiles - TotalMilesAmount) + " " + Resources.Miles;
                ListViewHeight = FlatFreeUpgradeList.Count * 135;
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking = true;
                // The cast truncates, so 12345.4 total miles is stored as 12345, while the
                // purchase request later sends the unrounded double. The empty CashTotal marks the
                // booking as carrying no cash portion.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal = new AwardTotal() { amount = (int)TotalMilesAmount, currency = "FFCURRENCY" };
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal = new CashTotal();
            }
            catch (Exception e)
            {
                // Any failure during listing is logged here and not shown to the user, leaving
                // whatever rows were added so far.
                e.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// The argument selects the page: "TermAndCondition" opens a modal, while "FareRule" and
        /// "Arabic" push a page, all compared case-insensitively. Any other value opens nothing.
        /// </summary>
        public async Task TermAndConditionCommand_Tapped(string termsAndConditions)
        {
            try
            {
                // On iOS with language code "AM", the Arabic fare rule page is pushed first and
                // the argument is cleared. The Equals call below then throws, which ends in the
                // catch block so no second page opens.
                if (Device.RuntimePlatform == "iOS")
                {
                    if (Settings.Current.LanguageCode.Equals("AM", StringComparison.OrdinalIgnoreCase))
                    {
                        termsAndConditions = null;
                        await PageService.GetPageServiceInstance.OnPushAsync(new FareRuleForArabic());
                    }
                }
                // A null argument reaching this line throws, and the exception is only logged by
                // the catch block.
                if (termsAndConditions.Equals("TermAndCondition", StringComparison.OrdinalIgnoreCase))
                {
                    TermsAndConditionsPage termsAndConditionsPage = new TermsAndConditionsPage();
                    await PageService.GetPageServiceInstance.OnPushModalAsync(termsAndConditionsPage);
                }
                else if (termsAndConditions.Equals("FareRule", StringComparison.OrdinalIgnoreCase))
                {
                    SelectedBookingFareRulePage selectedBookingFareRulePage = new SelectedBookingFareRulePage(true);
                    selectedBookingFareRulePage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(selectedBookingFareRulePage);
                }
                else if (termsAndConditions.Equals("Arabic", StringComparison.OrdinalIgnoreCase))
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(new FareRuleForArabic());
                }
            }
            catch (Exception e)
            {
                e.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// The guards run in order: connectivity, then agreement, then whether the balance covers
        /// TotalMilesAmount. Each failure shows a message and returns before any service call is
        /// made.
        /// </summary>
        public async Task PaymentOptionSubmitButton_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected) { AppUserFreindlyMessage.NetworErrorMessage(); return; }

                if (!isUserAgreedTermsAndConditions) { Resources.PleaseAgreeTheFareRuleAndTermAndCondition.ToToast(ToastNotificationType.Warning); return; }

                if (Settings.Current.AwardMiles < TotalMilesAmount) { Resources.YouDontHaveEnoughMilesForTheUpgrade.ToToast(ToastNotificationType.Info); return; }

                // Everything after the guards runs inside this using block, so its disposal
                // happens on every exit, including the early returns.
                using (var hud = new HUD())
                {
                    IFlatFreeUpgradeService flatFreeUpgradeservice = new FlatFreeUpgradeService(new ApiFlatFreeUpgradeService(Keys.MicroServiceUrl));

                    // Sends the current shared cookies. After a successful status, the cookies
                    // returned by this call replace the shared ones before the purchase request is
                    // built.
                    var paymentOptionResponse = await flatFreeUpgradeservice.GetPaymentOptionsAsync(Priority.UserInitiated, new AddUpgradeOfferRequest() { CookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies } }, "Bearer OAUTH-TOKEN");

                    JsonConvert.SerializeObject(paymentOptionResponse);

                    if (paymentOptionResponse != null)
                    {
                        // Compares the status text with the name of OperationStatus.Success,
                        // ignoring case. Any other status, including null, shows the service
                        // message and stops.
                        if (!string.Equals(paymentOptionResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(paymentOptionResponse.MessageAPI);
                            return;
                        }

                        // Seting sabre cookies that are returned from the service to the global variable
                        SabreCookieGlobalVariables.SabreCookies = paymentOptionResponse.cookieSabreDataRequest.SabreCookies;

                        // Builds a single miles payment with id "1" for the unrounded
                        // TotalMilesAmount, using the cookies just stored from the payment options
                        // call.
                        PurchaseRequest purchaseRequest = new PurchaseRequest()
                        {
                            cookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                            paymentRequired = true,
                            payment = new List<PaymentRequest>() { new PaymentRequest() { type = PaymentCodes.MilesPayment.ToString(), id = "1", amount = new AmountRequest() { amount = TotalMilesAmount, currency = "FFCURRENCY" } } }
                        };

                        PurchaseResponse purchaseResponse = null;

                        // A second using block wraps the purchase and all follow-up work,
                        // including reservation saving and navigation.
                        using (var hudPayment = new HUD(Resources.ProcessingYourPayment))
                        {
                            JsonConvert.SerializeObject(purchaseRequest);

                            purchaseResponse = await flatFreeUpgradeservice.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");

                            JsonConvert.SerializeObject(paymentOptionResponse);

                            if (purchaseResponse != null)
                            {
                                if (purchaseResponse.StatusAPI != null)
                                {
                                    if (string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Starts the profile refresh on a thread pool thread
                                        // without awaiting it, so the steps below do not wait for
                                        // it. Its connectivity is checked again at run time.
                                        Task.Run(() =>
                                        {
                                            if (CrossConnectivity.Current.IsConnected) { new Account().RefreshUserProfile_IfUserLoggedInAsync(); }
                                        });

                                        // Seting sabre cookies that are returned from the service to the global variable
                                        SabreCookieGlobalVariables.SabreCookies = paymentOptionResponse.cookieSabreDataRequest.SabreCookies;

                                        // The record locator from the purchase is stored in the
                                        // shared booking details and is then used to find and
                                        // replace the stored reservation.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseResponse.pnr.reloc;

                                        using (var reservationDelete = new HUD())
                                        {
                                            MyReservation myReservation = new MyReservation();
                                            // Delete the old added booking frm the reservation list
                                            await myReservation.DeleteMyReservationAsync(purchaseResponse.pnr.reloc);

                                            IReservarion reservation = new MyReservationList();
                                            // Loads all stored reservations so the one matching
                                            // the new record locator can be updated and saved
                                            // back.
                                            var allPnrDetails = await new MyReservationList().GetReservationValuesAsync();

                                            if (allPnrDetails != null)
                                            {
                                                // Takes the first stored reservation whose record
                                                // locator equals the purchased one.
                                                var pnrDetail = allPnrDetails?.Where(p => p.reloc == purchaseResponse?.pnr.reloc)?.FirstOrDefault();

                                                // Iteration of response itinerary parts and saving the new upgraded bookings to the reservation list.
                                                purchaseResponse?.pnr?.itinerary?.itineraryParts.ForEach((part) =>
                                                {
                                                    // For every pairing of purchased part, stored part,
                                                    // stored segment and purchased segment, the stored
                                                    // segment is updated. The pairings are checked by
                                                    // the two steps below.
                                                    pnrDetail.itinerary.itineraryParts.ForEach((it) =>
                                                    {
                                                        it.segments.ForEach((old_segment) =>
                                                        {
                                                            part.segments.ForEach((new_segment) =>
                                                            {
                                                                if (part.segments.Where(sg => old_segment.origin == sg.origin && old_segment.destination == sg.destination && old_segment.departure == sg.departure.ToString())?.FirstOrDefault() != null)
                                                                {
                                                                    old_segment.cabinClass = old_segment.cabinClass;
                                                                }

                                                                // Flags a stored segment as upgraded when its
                                                                // origin, destination and departure match any
                                                                // operation result, whether or not that result was
                                                                // successful.
                                                                AddUpgradeOfferResponse.upgradeOfferOperationResults.ForEach(result =>
                                                                {
                                                                    if (old_segment.origin == result.selectedTravelPart.origin && old_segment.destination == result.selectedTravelPart.destination && old_segment.departure == result.selectedTravelPart.departure)
                                                                    {
                                                                        old_segment.isFlatFreeUpgraded = true;
                                                                    }
                                                                });
                                                                {
                                                                    // Copies the purchased cabin class onto the stored
                                                                    // segment only when origin, destination and segment
                                                                    // id all agree.
                                                                    if (old_segment.origin == new_segment.origin && old_segment.destination == new_segment.destination
                                                                        && old_segment.id == new_segment.id)
                                                                    {
                                                                        old_segment.cabinClass = new_segment.cabinClass;
                                                                    }
                                                                }
                                                            });
                                                        });
                                                    });
                                                });

                                                // Saves the updated reservation found earlier; the
                                                // save happens only when the stored list was loaded.
                                                await reservation.SaveReservationAsync(pnrDetail);
                                            }

                                            // Copies passengers from the purchase only when the
                                            // list exists and is empty; a null list fails this
                                            // comparison and is left unchanged.
                                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?.Count == 0)
                                            {
                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = purchaseResponse?.pnr?.passengers;
                                            }

                                            // Saves the booking as confirmed, passing the ticketed
                                            // flag, which counts as false when the response has no
                                            // record or flag.
                                            await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, purchaseResponse?.pnr?.IsTicketed ?? false);
                                            // This is a booking which has upgrade payment and the PNR is not yet ticketed. So we will show PNBL up message page.
                                            if (purchaseResponse.pnr != null && purchaseResponse.pnr.IsTicketed)
                                            {
                                                var ticketConfirmationPage = new TicketConfirmationPage(null, false, false, true, true, false);
                                                ticketConfirmationPage.BarBackgroundColor = Color.White;
                                                await PageService.GetPageServiceInstance.OnPushAsync(ticketConfirmationPage);
                                            }
                                            else
                                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                                                   Resources.Information,
                                                   Resources.PNBLWithPnrErrorInfo,
                                                   Resources.Ok);
                                        }
                                    }
                                    else
                                    {
                                        // The exact text "Session Expired", compared
                                        // case-insensitively, sends the user to the
                                        // session-expired handling instead of showing an error.
                                        if (purchaseResponse.MessageAPI != null && purchaseResponse.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                                        {
                                            await Booking.Helpers.BookingUtility.BookingSessionExpired();
                                        }
                                        else
                                        {
                                            // Builds a numbered list under the service message.
                                            // For example, message "Failed" with errors "A" and
                                            // "B" gives "Failed", then "1. A", then "2. B", each
                                            // on its own line.
                                            string errorMessage = purchaseResponse?.MessageAPI + Environment.NewLine;
                                            if (purchaseResponse.ErrorList?.Count > 0)
                                            {
                                                int count = 1;
                                                foreach (var error in purchaseResponse.ErrorList)
                                                {
                                                    errorMessage = $"{errorMessage}{count.ToString()}. {error}{Environment.NewLine}";
                                                    count++;
                                                }
                                            }

                                            await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                                                  Resources.ErrorHasOccured,
                                                  errorMessage,
                                                  Resources.Ok?.ToUpper());
                                        }
                                    }
                                }
                                else { AppUserFreindlyMessage.NullValueMessage(); return; }
                            }
                            else { AppUserFreindlyMessage.NullValueMessage(); return; }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// "Active" means the user agreed, so the toggle goes inactive. Any other value, including
        /// null, clears the agreement and reactivates the toggle.
        /// </summary>
        private void OnActiveAndInActiveTermsAndConditions_Tapped(string status)
        {
            if (status == "Active")
            {
                IsActiveTermAndConditions = false;
                isUserAgreedTermsAndConditions = true;
            }
            else
            {
                IsActiveTermAndConditions = true;
                isUserAgreedTermsAndConditions = false;
            }
        }
    }
}
