/*
 * Builds a purchase request for the trip held in the BookingGlobalVariables singleton and sends it
 * to one of three purchase services. On success it shows a PayPal web view, and on failure it
 * shows a message. The request carries the notification fields (departure date, platform, device
 * id) as they stand when the call is made, so they match the trip only after
 * BindNotificationProperties has filled them. ProcessPayment works on its own: it checks a
 * card-selection response, then waits for the first seat-selection status before it moves to the
 * review page.
 */
using Fusillade;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DallaVex.Shared;
using Refit;
using Xamarin.Forms;
using Newtonsoft.Json.Linq;
using DallaVex.Booking.Helpers;
using Plugin.Media;
using System.Net.Http.Headers;

[assembly: InternalsVisibleTo("DallaVex.UnitTests")]
namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        /// <summary>
        /// Any exception inside is logged and not rethrown, so callers see the task complete
        /// normally even when the purchase failed.
        /// </summary>
        public async Task PurchaseItinerary()
        {
            PurchaseRequest request = new PurchaseRequest();
            request.paymentRequired = true;
            // Notifications are sent as on only when the setting equals exactly 1; any other
            // value, including 0, sends false.
            if (Settings.Current.IsNotificationNotEnabled == 1)
                request.IsNotificationOn = true;

            else
                request.IsNotificationOn = false;


            request.Language = Resources.Culture.ToString();
            request.DepartureDate = NotificationDepartureDate;
            // Every platform string other than "Android" maps to Ios, so a value such as "UWP"
            // would be sent as Ios.
            request.Platform = NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
            request.DeviceId = NotificationDeviceId;
            request.IsUrbanAirShip = true;
            // Consent On
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                request.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;

            try
            {

                #region Retain The Cookies
                // Attaches the current global SabreCookies value to the request so it is
                // serialized and sent with the purchase.
                request.cookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies };
                #endregion

                //awardBooking
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                {
                    // An award booking sends two payment entries: the award portion with id "1"
                    // and a PayPal entry with id "2" for the cash remainder. If a total is
                    // missing, its amount is sent as 0 and its currency as null.
                    request.payment.Add(new PaymentRequest
                    {
                        type = PaymentCodes.AWARD.ToString(),
                        id = "1",
                        amount = new AmountRequest
                        {
                            amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                            currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                        }
                    });
                    // The cancel and success URLs both point at the landing-page endpoints under
                    // Keys.MicroServiceUrl. They differ only in the last segment, cancelURL or
                    // successURL.
                    request.payment.Add(new PaymentRequest
                    {
                        type = "PAY_PAL",
                        id = "2",
                        cancelURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/cancelURL",
                        successURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/successURL",
                        amount = new AmountRequest
                        {
                            amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                            currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                        }
                    });
                }
                //card info
                else
                {
                    // A non-award purchase needs a selected option that has paymentInfo. Without
                    // it, a toast is shown and the method returns before any HUD or network call.
                    if (SelectedPaymentOption != null && SelectedPaymentOption.paymentInfo != null)
                    {
                        // The payment type comes from the selected option. The id "2" matches the
                        // cash entry used in the award path.
                        request.payment.Add(new PaymentRequest
                        {
                            type = SelectedPaymentOption.paymentInfo.paymentType,
                            id = "2",
                            cancelURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/cancelURL",
                            successURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/successURL",
                            amount = new AmountRequest
                            {
                                amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                                currency = SelectedPaymentOption.paymentInfo.amount?.currency
                            }
                        });
                    }
                    else
                    {
                        Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Error);
                        return;
                    }
                }

                // The HUD is created just before the network call and disposed in the finally
                // block, so it goes away whether the call succeeds or throws.
                HUD hud = new HUD();
                PurchaseResponse response = null;
                try
                {
                    var jsonRequest = JsonConvert.SerializeObject(request);
                    // Sends the request to one of three services: the BNPL service when coming
                    // from My Reservation, the exchange service for an exchange flight, and the
                    // regular payment service otherwise.
                    if (IsFromMyReservation)
                    {
                        // PurchaseType is set only when PaymentType is non-empty. For example,
                        // PaymentType equal to Keys.SeatMap gives SeatAssignment, and any
                        // unmatched non-empty value gives UnknownAssignment.
                        if (!String.IsNullOrEmpty(PaymentType))
                        {
                            if (PaymentType == Keys.SeatMap)
                            {
                                request.PurchaseType = PurchaseType.SeatAssignment;
                            }
                            else if (PaymentType == Keys.Ancillary)
                            {
                                request.PurchaseType = PurchaseType.ancillaryAssignment;
                            }
                            else
                            {
                                request.PurchaseType = PurchaseType.UnknownAssignment;
                            }
                        }

                        response = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    }
                    else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        response = await exchangeService.PurchaseAync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        response = await paymentService.PurchaseAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    }
                    // A null response or a null StatusAPI falls to the generic null-value message
                    // at the end.
                    if (response?.StatusAPI != null)
                    {
                        // The status is compared without regard to case against the enum name of
                        // OperationStatus.Ok, so "OK" and "ok" both count as success.
                        if (String.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                        {

                            // Payment Redirection to payal
                            if (response.redirectInfo?.redirectUrl != null)
                            {
                                // When timeToTicket is absent, TimeTicketed is set to null, which
                                // clears any earlier value.
                                string messageInformation = null;
                                if (response?.pnr?.timeToTicket != null)
                                {
                                    messageInformation = Resources.TimeTicketedInfo;
                                    // Fills the three placeholders in order. For example, 1 day, 2
                                    // hours and 30 minutes turns "{0}", "{1}" and "{2}" into "1",
                                    // "2" and "30".
                                    messageInformation = messageInformation.Replace("{0}", response?.pnr?.timeToTicket.days.ToString());
                                    messageInformation = messageInformation.Replace("{1}", response?.pnr?.timeToTicket.hours.ToString());
                                    messageInformation = messageInformation.Replace("{2}", response?.pnr?.timeToTicket.minutes.ToString());
                                }
                                this.TimeTicketed = messageInformation;

                                // The trip is saved before the web view is pushed, using the
                                // record locator and the ticketed flag, which defaults to false
                                // when missing.
                                if (response?.pnr?.reloc != null)

                                    await this.SaveFlightDetailsAndRedirectToMyTrip(response?.pnr?.reloc, response?.pnr?.IsTicketed ?? false);

                                // The web view is pushed only when the URL parses.
                                // RelativeOrAbsolute accepts relative strings as well as absolute
                                // ones.
                                if (!string.IsNullOrEmpty(response.redirectInfo?.redirectUrl) && Uri.TryCreate(response.redirectInfo?.redirectUrl, UriKind.RelativeOrAbsolute, out Uri check))
                                {
                                    // The web view receives the original request and the
                                    // reservation flags so it can carry the purchase on from the
                                    // payment page.
                                    PaypalWebView paypalWebView = new PaypalWebView(response.redirectInfo.redirectUrl, request, IsFromMyReservation, PaymentType);
                                    await PageService.GetPageServiceInstance.OnPushAsync(paypalWebView);
                                }
                            }
                            else
                            {

                                // Reached when the status is Ok but the response has no redirect
                                // URL.
                                Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain.ToToast(ToastNotificationType.Error);
                            }

                        }
                        else
                        {
                            // Only the message "Session Expired", in any letter case, starts the
                            // session-expired flow. Every other non-Ok message goes to the generic
                            // error below.
                            if (String.Equals(response.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                            {

                                // Session Expired
                                await BookingUtility.BookingSessionExpired(IsFromMyReservation);

                            }
                            // Api is not successfulc call
                            else
                            {

                                // Joins the API message and the error list with commas. For
                                // example, "Failed" with errors A and B gives "Failed A,B", and an
                                // empty list leaves a trailing space.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{response?.MessageAPI} {(response.ErrorList?.Count > 0 ? String.Join(",", response.ErrorList) : "")}");

                            }
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }

                    response = null;
                }
                finally
                {
                    hud?.Dispose();
                }
                hud = null;
            }
            catch (Exception ex)
            {
                // The request is logged with the exception as context.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", request);
            }
        }
        /// <summary>
        /// Picks the departure date from the selected flights. A non-round trip uses index 0, and a
        /// round trip uses the first non-null entry. With no flights, the date stays
        /// DateTime.MinValue and its string form is stored.
        /// </summary>
        private async Task BindNotificationProperties()
        {
            try
            {
                DateTime departure = DateTime.MinValue;
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 0)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.Roundtrip)
                    {
                        departure = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                    }
                    else
                    {
                        foreach (var s in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList)
                        {
                            if (s != null)
                            {
                                departure = s.departure;
                                break;
                            }
                        }
                    }
                }
                // The date is stored as text formatted by the current culture.
                this.NotificationDepartureDate = departure.ToString();

                this.NotificationPlatform = Device.RuntimePlatform;
                this.NotificationLanguage = Resources.Culture.ToString();

                // The device id is reset on every call. It stays empty on platforms other than
                // Android.
                this.NotificationDeviceId = string.Empty;

                // On Android the Airship channel id is preferred. Settings.ChannelId is used when
                // it is non-empty, and null otherwise.
                if (Device.RuntimePlatform == "Android")
                {
                    // Check if there is channel id from intent service. If not get from settings.
                    if (UrbanAirship.NETStandard.Airship.Instance?.ChannelId != null)
                        this.NotificationDeviceId = UrbanAirship.NETStandard.Airship.Instance?.ChannelId;
                    else
                    {
                        try
                        {
                            if (Settings.Current?.ChannelId != null && Settings.Current?.ChannelId != string.Empty)
                                this.NotificationDeviceId = Settings.Current?.ChannelId;
                            else
                                this.NotificationDeviceId = null;
                        }
                        catch (Exception ex)
                        {
                            // A failure while reading settings only clears the device id, so the
                            // outer method still completes.
                            Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                            this.NotificationDeviceId = null;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Validates the card data from CheckInUtility.ProcessPayment and then waits for seat
        /// selection before navigating. Exceptions are logged with the country code.
        /// </summary>
        public async Task ProcessPayment(string countryCode, string phoneNumber, string email, BillingDataTelveRia billingAddress)
        {
            try
            {
                HUD hud = new HUD();
                TelveRiaPaymentResponse response = null;

                try
                {
                    response = await CheckInUtility.ProcessPayment(countryCode, phoneNumber, email, billingAddress);

                    // The response must be non-null and carry both the card holder name and the
                    // card number. Otherwise the card-selection failure alert is shown.
                    if (response != null && response.CardHolderName != null && response.CardNumber != null)

                    {
                        if (String.Equals(response.StatusCodeAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                        {
                            // Connectivity is checked only after a successful response. Returning
                            // here still runs the finally block that disposes the HUD.
                            if (!IsConnected)
                            {
                                await UserDialogs.Instance.AlertAsync(Resources.NoInternetMessage, Resources.NoInternetTitle, Resources.OkButtonText);
                                return;
                            }

                            // check for seat selection progress status
                            var statusStream = this.stream.FirstAsync();
                            statusStream.Where(u => u == StatusType.Selected).Subscribe(
                                onNext: async (u) =>
                                {
                                    // Cancels the pending seat-queue takeout before leaving the
                                    // page.
                                    seatSeatmapDetailsQueueDownloader.TakeoutSeatsFromQueue?.Cancel();
                                    hud?.Dispose();
                                    // Outside My Reservation this uses the regular navigation.
                                    // Inside it, the navigation goes through the My Reservation
                                    // view model singleton to its own review page.
                                    if (!IsFromMyReservation)
                                        await Navigation.NavigateTo(nameof(ReviewAndConfirmPage));
                                    else
                                        await MyReservationThisTripViewModel.GetMyReservationViewModelInstance.NavigateTo(nameof(MyReservationReviewAndConfirmPage));

                                }, onError: error => { Utility.ErrorLog(error); }, onCompleted: () => { }, () => { return true; });
                        }
                        else
                        {
                            // The same failure alert is used for a non-Ok status and for missing
                            // card data.
                            await UserDialogs.Instance.AlertAsync(Resources.CardSelectionFailedMessage, Resources.CardSelectionFailedTitle, Resources.OkButtonText);
                        }
                    }
                    else
                    {
                        await UserDialogs.Instance.AlertAsync(Resources.CardSelectionFailedMessage, Resources.CardSelectionFailedTitle, Resources.OkButtonText);
                    }
                }
                finally
                {
                    hud?.Dispose();
                }
                hud = null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}",countryCode);
            }
        }
    }
}
