/*
 * Handles an alternate payment option picked as a dash-separated key such as CELLULANT-VENMA-SNP.
 * One method turns the key into a display name and opens a billing address page with the passenger
 * email. The other method parses the same key and builds a purchase request with one or two
 * payment entries. It sends the request through one of three services and, on success, opens a web
 * view for the provider's authorization form. Both methods overwrite the shared
 * SelectedPaymentOption and read booking state from the global SelectedFullFlightDetails.
 */
namespace DallaVex.Booking
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization.Json;
    using System.Threading.Tasks;
    using Fusillade;
    using Xamarin.Forms;
    using DallaVex.Shared;
    using DallaVex.Booking.Helpers;
    using HtmlAgilityPack;
    using Newtonsoft.Json;
    using Xamanimation;

    /// <summary>
    /// Payment view model.
    /// </summary>
    public partial class PaymentViewModel : BaseViewModel
    {
        /// <summary>
        /// Selected Payment option
        /// </summary>
        /// <param name="selectedPaymentInfo">selectedPaymentInfo</param>
        public async Task SelectedPaymentOptionAsync(string selectedPaymentInfo)
        {
            // Stays empty if the lookup below fails or throws, and the billing page is then opened
            // with an empty name.
            var paymentName = string.Empty;

            // Contains is case-sensitive, so only keys holding the exact CELLULANT enum name are
            // parsed here; null and every other key take the UnionPay name.
            if (selectedPaymentInfo != null && selectedPaymentInfo.Contains(nameof(PaymentCodes.CELLULANT)))
            {
                try
                {
                    // For CELLULANT-VENMA-SNP this gives CELLULANT, VENMA and SNP; index 1 is the
                    // form-of-payment code, index 2 the sub-code, and parts after the third are
                    // ignored.
                    var selectedPaymentInfoValue = selectedPaymentInfo.Split('-');

                    // Split never returns null, so this is only the count check; with fewer than
                    // three parts the user is warned and no page is opened.
                    if (selectedPaymentInfoValue != null && selectedPaymentInfoValue.Count() < 3)
                    {
                        Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Warning);
                        return;
                    }

                    var fopCode = selectedPaymentInfoValue[1];
                    var fopSubCode = selectedPaymentInfoValue[2];

                    // Takes the first option whose payment code is CELLULANT and which has an
                    // alternate detail matching both codes, comparing in upper case so VENMA and
                    // venma match.
                    this.SelectedPaymentOption = this.PaymentOptionResponseList.Where(p =>
                        p?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.CELLULANT.ToString().ToUpper() &&
                        p?.paymentInfo?.afopDetails?.Count > 0 &&
                        p.paymentInfo.afopDetails.Where(alt => alt?.fopCode?.ToUpper() == fopCode.ToUpper() && alt?.fopSubCode.ToUpper() == fopSubCode.ToUpper()).FirstOrDefault() != null).FirstOrDefault();

                    // The name is read from the first detail matching the sub-code alone; it is
                    // null when no option matched above.
                    paymentName = this.SelectedPaymentOption?.paymentInfo?.afopDetails?.Where(x => x?.fopSubCode?.ToUpper() == fopSubCode?.ToUpper())?.FirstOrDefault()?.PaymentName;
                }
                catch (Exception ex)
                {
                    // The error is logged under the type's full name plus its short name, and the
                    // method still goes on to open the page.
                    ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
                }
            }
            else
            {
                paymentName = Resources.UnionPay;
            }

            // Falls back to the first contact email when Email is null; it is null when neither is
            // set.
            var email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?[0];

            // The callback given to the page has an empty body, so nothing happens here when the
            // page invokes it.
            var page = new UnionPayBillingAddressPage(email, paymentName, async (vm) =>
            {
            });
            page.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(page);
        }

        /// <summary>
        /// This method is used to call the purchase service for the selected alternate payment option
        /// </summary>
        /// <param name="selectedPaymentInfo">selectedPaymentInfo</param>
        /// <param name="paymentName">paymentName</param>
        /// <returns>Task</returns>
        public async Task PurchaseAsync(string selectedPaymentInfo, string paymentName)
        {
            // selectedPaymentInfo must not be null here, because it is split with no null check
            // and no catch.
            var selectedPaymentInfoValue = selectedPaymentInfo.Split('-');

            if (selectedPaymentInfoValue != null && selectedPaymentInfoValue.Count() < 3)
            {
                Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Warning);
                return;
            }

            var fopCode = selectedPaymentInfoValue[1];
            var fopSubCode = selectedPaymentInfoValue[2];

            // Same lookup as in SelectedPaymentOptionAsync; if nothing matches,
            // SelectedPaymentOption is null and a non-award booking ends in the error branch
            // below.
            this.SelectedPaymentOption = this.PaymentOptionResponseList.Where(p =>
                p?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.CELLULANT.ToString().ToUpper() &&
                p?.paymentInfo?.afopDetails?.Count > 0 &&
                p.paymentInfo.afopDetails.Where(alt => alt?.fopCode?.ToUpper() == fopCode.ToUpper() && alt?.fopSubCode.ToUpper() == fopSubCode.ToUpper()).FirstOrDefault() != null).FirstOrDefault();

            var purchaseRequest = new PurchaseRequest();
            purchaseRequest.paymentRequired = true;
            // Notifications are marked on only when the stored setting equals exactly 1.
            purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
            purchaseRequest.Language = Resources.Culture?.ToString();
            purchaseRequest.DepartureDate = this.NotificationDepartureDate;
            // Any platform string other than "Android", null included, is sent as iOS.
            purchaseRequest.Platform = this.NotificationPlatform == "Android" ? DallaVex.AppPlatform.Android : DallaVex.AppPlatform.Ios;
            purchaseRequest.DeviceId = this.NotificationDeviceId;
            purchaseRequest.IsUrbanAirShip = true;
            purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
            purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies };

            // Award bookings send two entries: a TOKEN payment with id 1 for the award total and
            // an AFOP payment with id 2 for the cash total. The AFOP entry carries the parsed
            // codes. A missing total gives amount 0 and a null currency. This branch does not need
            // a matched option.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.TOKEN.ToString(),
                    id = "1",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency,
                    },
                });
                // The six landing URLs share the microservice base and differ only in outcome, one
                // for each result the provider may send the user back with.
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.AFOP.ToString(),
                    id = "2",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency,
                    },
                    fopCode = fopCode,
                    fopSubcode = fopSubCode,
                    afopClientDetail = new AfopClientDetail
                    {
                        country = this.CountryCode,
                        email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?[0],
                    },
                    redirectUrlData = new RedirectUrlData
                    {
                        approvedURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Approved",
                        cancelURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Cancel",
                        declinedURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Declined",
                        pendingURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Pending",
                        errorURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Error",
                        defaultURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Default",
                    },
                });
            }
            else if (this.SelectedPaymentOption?.paymentInfo?.paymentCode != null)
            {
                ////CELLULANT-VENMA-SNP
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.AFOP.ToString(),
                    id = "1",
                    amount = new AmountRequest
                    {
                        amount = this.SelectedPaymentOption.paymentInfo.amount != null ? this.SelectedPaymentOption.paymentInfo.amount.amount : 0,
                        currency = this.SelectedPaymentOption.paymentInfo.amount?.currency,
                    },
                    fopCode = fopCode,
                    fopSubcode = fopSubCode,
                    afopClientDetail = new AfopClientDetail
                    {
                        country = this.CountryCode,
                        email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?[0],
                    },
                    redirectUrlData = new RedirectUrlData
                    {
                        approvedURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Approved",
                        cancelURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Cancel",
                        declinedURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Declined",
                        pendingURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Pending",
                        errorURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Error",
                        defaultURL = $"{Keys.MicroServiceUrl}/redirect-paymentapi/api/LandingPage/Default",
                    },
                });
            }
            else
            {
                // Reached only for non-award bookings whose option was not found or has no payment
                // code; otherwise one AFOP entry with id 1 is sent, charging the option's own
                // amount. The return comes before any service call.
                Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Error);
                return;
            }

            PurchaseResponse purchaseResponse = null;
            // The HUD spans the service call and the handling of its response, and is disposed
            // when the block ends, also when a call throws.
            using (var hud = new HUD())
            {
                // Purchases started from a reservation go through the BNPL service; an empty
                // PaymentType leaves PurchaseType at its default value.
                if (this.IsFromMyReservation)
                {
                    if (!string.IsNullOrEmpty(this.PaymentType))
                    {
                        if (this.PaymentType == Keys.SeatMap)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.SEATMAP;
                        }
                        else if (this.PaymentType == Keys.Ancillary)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.ANCILLARY;
                        }
                        else
                        {
                            // Any non-empty type other than the seat map and ancillary keys is
                            // sent as a booking.
                            purchaseRequest.PurchaseType = PurchaseType.BOOKING;
                        }
                    }

                    purchaseResponse = await this.bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    // Other purchases go to the exchange service for exchange flights and to the
                    // payment service for all the rest.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        purchaseResponse = await exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        purchaseResponse = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                }

                var tempRequest = JsonConvert.SerializeObject(purchaseRequest);

                var tempResponse = JsonConvert.SerializeObject(purchaseResponse);

                // A null response or a null status gets the generic null-value message.
                if (purchaseResponse?.StatusAPI != null)
                {
                    // The status is compared with the name of OperationStatus.OK ignoring case, so
                    // both "OK" and "ok" succeed.
                    if (string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        // For Sabre old flow HTML redirect passed on web view and check pnr as null because sabre old flow response pnr as null that time also
                        if (purchaseResponse.redirectInfo != null && purchaseResponse.pnr == null)
                        {
                            var htmlDocument = new HtmlDocument();
                            // The redirect form arrives as HTML and is parsed to find the input
                            // named airline.customer_reference_number.
                            htmlDocument.LoadHtml(purchaseResponse.redirectInfo.payerAuthenticationRequestForm);
                            var customerRefNoNodes = htmlDocument.DocumentNode.SelectNodes("//input[@name='airline.customer_reference_number']");

                            if (customerRefNoNodes?.Count > 0)
                            {
                                var myReservation = new MyReservation();
                                // That input's value attribute becomes the PNR, and the
                                // reservation is saved as CONFIRMED before the web view opens.
                                // Without the input, the PNR is left as it was and nothing is
                                // saved.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = customerRefNoNodes?.FirstOrDefault()?.Attributes?.Where(x => x.Name == "value")?.FirstOrDefault()?.Value;
                                await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, false);
                            }

                            // This if user purchase from Mobility, need to navigate back on HTML load success
                            var page = new ThirdPartyAuthorizationWebViewPage(purchaseResponse.redirectInfo, purchaseRequest, this.IsFromMyReservation, this.PaymentType, null, false, paymentName);
                            // The web view gets the redirect info, the sent request, the
                            // reservation flag, the payment type and the payment name.
                            await PageService.GetPageServiceInstance.OnPushAsync(page);
                        }
                        else
                        {
                            // An OK status with no redirect info, or one that already carries a
                            // PNR, is reported as a missing redirect URL.
                            Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain.ToToast(ToastNotificationType.Error);
                        }
                    }
                    else if (string.Equals(purchaseResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                    {
                        // A failed status whose message is "Session Expired", in any letter case,
                        // goes to the session-expired flow.
                        await BookingUtility.BookingSessionExpired(this.IsFromMyReservation);
                    }
                    else
                    {
                        // Other failures join the message with the comma-separated error list, so
                        // "Failed" with errors E1 and E2 shows "Failed E1,E2".
                        AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseResponse?.MessageAPI} {(purchaseResponse.ErrorList?.Count > 0 ? string.Join(",", purchaseResponse.ErrorList) : string.Empty)}");
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }

                purchaseResponse = null;
            }
        }
    }
}
