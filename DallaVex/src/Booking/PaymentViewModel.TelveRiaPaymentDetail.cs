/*
 * Sends a payment-initialization request for the chosen payment option and acts on the reply. It
 * reads the first passenger's last name and picks an order number from the reservation PNR, the
 * exchange PNR or the order id, then builds one request. Exchanges wrap that request's payment
 * block with itinerary parts and go to the exchange endpoint, while other bookings go to the
 * regular one. On success it stores the PNR, saves the flight details and opens the redirect
 * address. Session expiry, failures and empty replies each get their own message. The method reads
 * the shared selected-flight details and writes both them and the orderId field.
 */
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// PaymentViewModel view model.
    /// </summary>
    public partial class PaymentViewModel : BaseViewModel
    {
        /// <summary>
        /// Submits the TelveRia payment detail.
        /// </summary>
        /// <returns>The TelveRia payment detail.</returns>
        /// <param name="countryCode">Country code.</param>
        /// <param name="phoneNumber">Phone number.</param>
        /// <param name="email">Email.</param>
        /// <param name="billingAddress">Billing address.</param>
        public async Task SubmitTelveRiaPaymentDetail(string countryCode, string phoneNumber, string email, BillingDataTelveRia billingAddress)
        {
            try
            {
                // The last name stays an empty string when any link in the chain below is missing,
                // so the request never carries a null last name.
                var lastName = string.Empty;

                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.EnteredPassangerInfoList?.FirstOrDefault()?.LastName is not null)
                {
                    lastName = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.EnteredPassangerInfoList?.FirstOrDefault()?.LastName;
                }

                // Order of checks sets precedence: a reservation opened from My Reservation uses
                // PNR even when the selected flight is also marked as an exchange.
                if (IsFromMyReservation)
                {
                    orderId = PNR;
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    orderId = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                }
                else
                {
                    orderId = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrderId;
                }

                // Nothing is sent without a payment code; the else branch only shows a toast.
                if (SelectedPaymentOption?.paymentInfo?.paymentCode != null)
                {
                    // Any runtime platform other than "Android" is reported as iOS. A missing
                    // amount is sent as "0". IsNotificationOn is true only when the setting equals
                    // 1.
                    InitializeRequest telveRiaRequest = new InitializeRequest
                    {
                        cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                        Remark = Settings.Current.AgentRemark,
                        Initializepayment = new GarraLinInitializePaymentReq
                        {
                            Clientinfo = new GarraLinInitializeClientinfoReq
                            {
                                Mobile = new GarraLinInitializeMobileReq { Countryid = countryCode, Text = phoneNumber },
                                Email = email,
                                Language = "en",
                                LastName = lastName,
                                Platform = Device.RuntimePlatform == "Android" ? "Android" : "iOS",
                                Version = "1.28"
                            },
                            Transaction = new GarraLinInitializeTransactionReq
                            {
                                Amount = new GarraLinInitializeAmountReq
                                {
                                    Text = SelectedPaymentOption.paymentInfo?.amount == null ? "0" : SelectedPaymentOption.paymentInfo?.amount?.amount.ToString(),
                                    Countryid = "609"
                                },
                                Typeid = "40",
                                Orderno = orderId
                            },
                            Account = "YOUR_ACCOUNT_ID",
                            Clientid = "YOUR_CLIENT_ID",
                            billingData = billingAddress
                        },
                        PaymentId = SelectedPaymentOption.paymentInfo?.afopDetails?[0]?.fopSubCode,
                        Language = Resources.Culture?.ToString(),
                        DepartureDate = NotificationDepartureDate,
                        Platform = NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.iOS,
                        DeviceId = NotificationDeviceId,
                        IsUrbanAirShip = true,
                        IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1,
                        IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn
                    };


                    using HUD hud = new HUD();

                    // This placeholder is replaced by the result of whichever service call runs
                    // below.
                    var telveRiaPaymentResponse = new TelveRiaPaymentResponse();

                    // An exchange reuses this request's cookies and payment block but adds the
                    // selected itinerary parts.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        // An exchange reuses the cookies and the payment block of
                        // telveRiaRequest, but it sends none of the notification, consent or
                        // remark fields.
                        var initializeExchangeRequest = new InitializeExchangeRequest();
                        initializeExchangeRequest.cookieSabreDataRequest = telveRiaRequest.cookieSabreDataRequest;
                        // Each selected flight becomes one itinerary part built from its first
                        // segment's origin and destination and its first brand offer's hash. The
                        // departure is formatted year-month-day with the invariant culture, so the
                        // digits do not depend on the device's culture.
                        initializeExchangeRequest.selectedItineraryParts = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Select(item => new ItineraryPart
                        {
                            from = new From { code = item.itineraryPart?.segments?[0]?.origin },
                            selectedOfferRef = item.brandOffers?[0]?.shoppingBasketHashCode,
                            to = new To { code = item.itineraryPart?.segments?[0]?.destination },
                            when = new When { date = item.departure.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) }
                        }).ToList();
                        initializeExchangeRequest.Initializepayment = telveRiaRequest.Initializepayment;
                        // Same first-entry subcode as the regular request uses.
                        initializeExchangeRequest.PaymentId = SelectedPaymentOption.paymentInfo?.afopDetails?[0]?.fopSubCode;

                        telveRiaPaymentResponse = await paymentService.SubmitTelveRiaExchangePaymentDetailAsync(Priority.UserInitiated, initializeExchangeRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        telveRiaPaymentResponse = await paymentService.SubmitTelveRiaPaymentDetailAsync(Priority.UserInitiated, telveRiaRequest, "Bearer OAUTH-TOKEN");
                    }

                    // A null response or a missing status both end in the generic null-value
                    // message.
                    if (telveRiaPaymentResponse?.StatusAPI != null)
                    {
                        // The status is compared case-insensitively with the name of
                        // OperationStatus.SUCCESS, so "success" and "SUCCESS" both count.
                        if (string.Equals(telveRiaPaymentResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                        {
                            // A successful status without a redirect address only shows an error
                            // toast, and the PNR is not stored.
                            if (telveRiaPaymentResponse?.redirectUrl != null)
                            {
                                // The PNR is stored on the shared details before saving, so the
                                // steps that follow read the new value.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = telveRiaPaymentResponse.PNR;
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                {
                                    // Only exchanges show this alert. The button pressed is
                                    // ignored, but awaiting it holds the save and redirect until
                                    // the alert is dismissed.
                                    _ = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TicketIssued,
                                               telveRiaPaymentResponse.MessageAPI, Resources.Ok.ToUpper(), Resources.Cancel);
                                }

                                // The flight details are saved and the app moves to My Trip before
                                // the browser is opened.
                                await SaveFlightDetailsAndRedirectToMyTrip(telveRiaPaymentResponse.PNR, false);
                                // The order number from the response overwrites the one chosen at
                                // the start.
                                orderId = telveRiaPaymentResponse.OredrId;
                                // RelativeOrAbsolute accepts the address whether or not it has a
                                // scheme; an empty or unparsable address is silently skipped.
                                if (!string.IsNullOrEmpty(telveRiaPaymentResponse.redirectUrl) && Uri.TryCreate(telveRiaPaymentResponse.redirectUrl, UriKind.RelativeOrAbsolute, out Uri isCompleteWebUrl))
                                {
                                    // The address is handed to the device, which opens it outside
                                    // the app.
                                    Device.OpenUri(isCompleteWebUrl ?? new Uri(telveRiaPaymentResponse.redirectUrl));
                                }
                            }
                            else
                            {
                                Extensions.ToToast(Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain, ToastNotificationType.Error);
                            }
                        }
                        else if (string.Equals(telveRiaPaymentResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            // Session expiry is detected from the message text, and only when the
                            // status is not a success.
                            await BookingUtility.BookingSessionExpired(IsFromMyReservation, false);
                        }
                        else
                        {
                            // The message and any errors are joined with commas; for example,
                            // message "Failed" with errors a and b shows "Failed a,b".
                            AppUserFreindlyMessage.StatusNotOkMessage($"{telveRiaPaymentResponse?.MessageAPI} {(telveRiaPaymentResponse.ErrorList?.Count > 0 ? string.Join(",", telveRiaPaymentResponse.ErrorList) : "")}");
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                    telveRiaPaymentResponse = null;
                }
                else
                {
                    Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                }
            }
            catch (Exception ex)
            {
                // Every exception is swallowed here and logged with the billing address as
                // context, so the caller's task completes normally. The location string is the
                // type's full name, a dot and its short name.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, billingAddress);
            }
        }
    }
}
