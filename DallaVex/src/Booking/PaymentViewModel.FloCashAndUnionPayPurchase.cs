/*
 * Builds and sends purchase requests that end in a third-party redirect, for two payment paths of
 * the booking payment screen, and handles a few of its UI events. Both submit methods run the same
 * sequence: reject an empty payment code, fill a PurchaseRequest from settings, notification
 * fields and the shared BookingGlobalVariables flight details, add one or two payment entries,
 * then send it under a HUD to one of three services chosen by IsFromMyReservation and
 * IsExchangeFlight. A successful response with redirect info and no pnr opens
 * ThirdPartyAuthorizationWebViewPage; any other outcome ends in a toast, an alert message or the
 * session-expired flow. The events confirm cancellation, store the tapped payment code in
 * SelectedPaymentCode, and open a billing address page whose callback submits with that stored
 * code.
 */
using DallaVex.Booking.Helpers;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Refit;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        #region Delcerations

        #endregion

        #region Properties



        #endregion

        #region Private Methods
        /// <summary>
        /// Sends a purchase whose payer name, country and email come from the detail view model,
        /// and whose form-of-payment codes come from looking up selectedPaymentCode in the selected
        /// option's afopDetails. The caller awaits navigation or messages, not a result value.
        /// </summary>
        private async Task SubmittingFloCashPurchaseRequest(FlowCashPaymentDetailViewModel flowCashPaymentDetailViewModel , string selectedPaymentCode)
        {
            // Null or empty codes stop here with an error toast, before any request is built or
            // any service is called.
            if (string.IsNullOrEmpty(selectedPaymentCode))
            {
                Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Error);
                return;
            }
            // IsNotificationOn is true only when IsNotificationNotEnabled equals 1. Platform
            // becomes Android only for the exact string "Android"; any other value, null included,
            // maps to Ios.
            var purchaseRequest = new PurchaseRequest
            {
                paymentRequired = true,
                IsAutomatedCheckInRequired = flowCashPaymentDetailViewModel.IsAutomatedCheckinRequiredEnabled,
                Remark = Settings.Current.AgentRemark,
                IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1,
                Language = Resources.Culture?.ToString(),
                DepartureDate = NotificationDepartureDate,
                Platform = NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios,
                DeviceId = NotificationDeviceId,
                IsUrbanAirShip = true,
                IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn,
                cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }
            };

            // Award bookings are split into two payment entries: one for the award amount and one
            // for the cash remainder. Non-award bookings send a single entry taken from
            // SelectedPaymentOption.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                // Entry "1" carries the award total. A null AwardTotal sends amount 0 with a null
                // currency instead of failing.
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.SEIF.ToString(),
                    id = "1",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                    },
                });

                // Entry "2" carries the cash total and all payer and redirect data. The fop lookup
                // compares upper-cased codes, so "ab" matches "AB", and takes the first match.
                // With no match or null afopDetails, both fopCode and fopSubcode are sent as null.
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.CC.ToString(),
                    id = "2",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                    },
                    fopCode = SelectedPaymentOption.paymentInfo.afopDetails?.Where(a => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.AfopQQCode,
                    fopSubcode = SelectedPaymentOption.paymentInfo.afopDetails?.Where(a => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.fopSubQQCode,
                    afopClientDetail = new AfopClientDetail
                    {
                        firstName = flowCashPaymentDetailViewModel.FirstName,
                        lastName = flowCashPaymentDetailViewModel.LastName,
                        country = flowCashPaymentDetailViewModel.Country,
                        email = flowCashPaymentDetailViewModel.Email
                    },
                    redirectUrlData = new RedirectUrlData
                    {
                        approvedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Approved"}",
                        cancelURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Cancel"}",
                        declinedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Declined"}",
                        defaultURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Default"}",
                        errorURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Error"}",
                        pendingURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Pending"}"
                    }
                });

            }
            else
            {
                // Only paymentCode is tested here, but the entry's type is taken from paymentType,
                // so a set code with a null type still sends an entry.
                if (SelectedPaymentOption?.paymentInfo?.paymentCode != null)
                {
                    purchaseRequest.payment.Add(new PaymentRequest
                    {
                        type = SelectedPaymentOption.paymentInfo?.paymentType,
                        id = "1",
                        amount = new AmountRequest
                        {
                            amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            currency = SelectedPaymentOption.paymentInfo.amount?.currency
                        },
                        fopCode = SelectedPaymentOption.paymentInfo.afopDetails?.Where(a => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.AfopQQCode,
                        fopSubcode = SelectedPaymentOption.paymentInfo.afopDetails?.Where(a => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.fopSubQQCode,
                        afopClientDetail = new AfopClientDetail
                        {
                            firstName = flowCashPaymentDetailViewModel.FirstName,
                            lastName = flowCashPaymentDetailViewModel.LastName,
                            country = flowCashPaymentDetailViewModel.Country,
                            email = flowCashPaymentDetailViewModel.Email
                        },
                        redirectUrlData = new RedirectUrlData
                        {
                            approvedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Approved"}",
                            cancelURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Cancel"}",
                            declinedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Declined"}",
                            defaultURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Default"}",
                            errorURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Error"}",
                            pendingURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Pending"}"
                        }
                    });
                }
                else
                {
                    // Returns before the HUD is shown, so no network call happens when no payment
                    // option is selected.
                    Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Warning);
                    return;
                }
            }


            // The HUD stays up until the using block ends, which covers the await, the early
            // return on session expiry and any page push.
            using (new HUD())
            {
                
                PurchaseResponse purchaseResponse = null;
                // Reservation-originated payments use the BNPL service; new bookings go to the
                // exchange or payment service depending on IsExchangeFlight.
                if (IsFromMyReservation)
                {
                    
                    
                    // An empty PaymentType leaves PurchaseType at the request's default. Any
                    // non-empty value other than SeatMap or Ancillary maps to Other.
                    if (!string.IsNullOrEmpty(PaymentType))
                    {
                        if (PaymentType == Keys.SeatMap)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.SeatMap;
                        }
                        else if (PaymentType == Keys.Ancillary)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.Ancillary;
                        }
                        else
                        {
                            purchaseRequest.PurchaseType = PurchaseType.Other;
                        }
                    }
                    purchaseResponse = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        purchaseResponse = await exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        purchaseResponse = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }                   
                   
                }

                var ps = JsonConvert.SerializeObject(purchaseRequest);
                var sr = JsonConvert.SerializeObject(purchaseResponse);

                // A null response or a null StatusAPI both end in the generic null-value message.
                if (purchaseResponse?.StatusAPI != null)
                {
                    // Success is StatusAPI equal to the enum name of OperationStatus.Ok, ignoring
                    // case, so "OK" and "ok" also count as success.
                    if (!string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                    {
                        // Session expiry is detected only by this exact message text, ignoring
                        // case. It hands control to the session-expired flow and skips the error
                        // message.
                        if (string.Equals(purchaseResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(IsFromMyReservation);
                            return;
                        }
                        // The message is MessageAPI, a space, then the errors joined by commas.
                        // For example, "Declined" with errors ["E1","E2"] gives "Declined E1,E2",
                        // and an empty list leaves "Declined " with a trailing space.
                        AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseResponse?.MessageAPI} {(purchaseResponse.ErrorList?.Count > 0 ? $"{string.Join(",", purchaseResponse.ErrorList)}" : "")}");
                    }
                    else
                    {
                        // The redirect page opens only when there is redirect info and no pnr yet.
                        // A response that already has a pnr falls through to the warning below.
                        if (purchaseResponse.redirectInfo != null && purchaseResponse.pnr == null)
                        {
                            //redirect
                            var earnMilesPage = new ThirdPartyAuthorizationWebViewPage(purchaseResponse.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType);
                            await PageService.GetPageServiceInstance.OnPushAsync(earnMilesPage);
                        }
                        else
                        {
                            // Also reached when redirectInfo is null on an Ok status, so the user
                            // is asked to retry.
                            Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                        }

                    }
                }
                else
                {
                    // Covers both a null response and a response whose StatusAPI is null.
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }


        /// <summary>
        /// Same flow as SubmittingFloCashPurchaseRequest, but with only an email and billing
        /// country for the payer. This request sets neither IsAutomatedCheckInRequired nor Remark,
        /// so both keep their defaults.
        /// </summary>
        private async Task SubmittingUnionPayPurchaseRequest(string emailAddress, string billingCountry, string selectedPaymentCode)
        {
            // Validates before building, so an empty code never reaches a service.
            if (string.IsNullOrEmpty(selectedPaymentCode))
            {
                Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Error);
                return;
            }
            var purchaseRequest = new PurchaseRequest
            {
                paymentRequired = true,
                IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1,
                Language = Resources.Culture?.ToString(),
                DepartureDate = NotificationDepartureDate,
                Platform = NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios,
                DeviceId = NotificationDeviceId,
                IsUrbanAirShip = true,
                IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn,
                cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }
            };

            // Award bookings again send a SEIF entry "1" for the award total and a CC entry "2"
            // for the cash total.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.SEIF.ToString(),
                    id = "1",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                    },
                });

                // Here fopCode is selectedPaymentCode itself, not a looked-up code, and fopSubcode
                // is a fixed literal. afopClientDetail carries only country and email; the name
                // fields are not set.
                purchaseRequest.payment.Add(new PaymentRequest
                {
                    type = PaymentCodes.CC.ToString(),
                    id = "2",
                    amount = new AmountRequest
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                    },
                    fopCode = selectedPaymentCode,
                    fopSubcode = "159",
                    afopClientDetail = new AfopClientDetail
                    {
                        country = billingCountry,
                        email = emailAddress
                    },
                    redirectUrlData = new RedirectUrlData
                    {
                        approvedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Approved"}",
                        cancelURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Cancel"}",
                        declinedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Declined"}",
                        defaultURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Default"}",
                        errorURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Error"}",
                        pendingURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Pending"}"
                    }
                });

            }
            else
            {
                if (SelectedPaymentOption?.paymentInfo?.paymentCode != null)
                {
                    // In the non-award case, fopCode is still the raw selectedPaymentCode.
                    // fopSubcode comes from the matching afopDetails entry's fopSubCode, not
                    // fopSubQQCode as in the other method, and is null when no entry matches.
                    purchaseRequest.payment.Add(new PaymentRequest
                    {
                        type = SelectedPaymentOption.paymentInfo?.paymentType,
                        id = "1",
                        amount = new AmountRequest
                        {
                            amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            currency = SelectedPaymentOption.paymentInfo.amount?.currency
                        },
                        fopCode = selectedPaymentCode,
                        fopSubcode = SelectedPaymentOption.paymentInfo.afopDetails?.Where(a => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.fopSubCode,
                        afopClientDetail = new AfopClientDetail
                        {
                            country = billingCountry,
                            email = emailAddress
                        },
                        redirectUrlData = new RedirectUrlData
                        {
                            approvedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Approved"}",
                            cancelURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Cancel"}",
                            declinedURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Declined"}",
                            defaultURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Default"}",
                            errorURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Error"}",
                            pendingURL = $"{Keys.MicroServiceUrl}{"/redirect-paymentapi/api/LandingPage/Pending"}"
                        }
                    });
                }
                else
                {
                    // Returns before any service call or HUD when the selected option has no
                    // paymentCode.
                    Resources.PaymentOptionNotFound.ToToast(ToastNotificationType.Warning);
                    return;
                }
            }


            // Routing, PurchaseType mapping and response handling below mirror the other submit
            // method step for step, so a change to one path usually belongs in both.
            using (new HUD())
            {
                PurchaseResponse purchaseResponse = null;
                if (IsFromMyReservation)
                {
                    if (!string.IsNullOrEmpty(PaymentType))
                    {
                        if (PaymentType == Keys.SeatMap)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.SeatMap;
                        }
                        else if (PaymentType == Keys.Ancillary)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.Ancillary;
                        }
                        else
                        {
                            purchaseRequest.PurchaseType = PurchaseType.Other;
                        }
                    }
                    purchaseResponse = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        purchaseResponse = await exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        purchaseResponse = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                    }

                }

                var ps = JsonConvert.SerializeObject(purchaseRequest);
                var sr = JsonConvert.SerializeObject(purchaseResponse);

                // A null response or a null StatusAPI gives the null-value message.
                if (purchaseResponse?.StatusAPI != null)
                {
                    // Case-insensitive comparison against the name of OperationStatus.Ok decides
                    // success.
                    if (!string.Equals(purchaseResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                    {
                        // Only this exact text, ignoring case, triggers the session-expired flow,
                        // which returns without showing the error message.
                        if (string.Equals(purchaseResponse.MessageAPI, "Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(IsFromMyReservation);
                            return;
                        }
                        // Shows MessageAPI followed by the comma-joined ErrorList when that list
                        // has entries.
                        AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseResponse?.MessageAPI} {(purchaseResponse.ErrorList?.Count > 0 ? $"{string.Join(",", purchaseResponse.ErrorList)}" : "")}");
                    }
                    else
                    {
                        // Navigation needs redirect info and no pnr. The page gets the original
                        // request, IsFromMyReservation and PaymentType so it can continue the same
                        // purchase.
                        if (purchaseResponse.redirectInfo != null && purchaseResponse.pnr == null)
                        {
                            //redirect
                            var redirectPage = new ThirdPartyAuthorizationWebViewPage(purchaseResponse.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType);
                            await PageService.GetPageServiceInstance.OnPushAsync(redirectPage);

                        }
                        else
                        {
                            // Shown for an Ok status that lacks redirect info or already carries a
                            // pnr.
                            Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                        }
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// async void because it is used as an event handler. Exceptions thrown after the first
        /// await cannot be caught by its caller.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            // The alert returns true for the Yes button. No leaves the booking and the navigation
            // stack unchanged.
            var isClearCurrentBookingProcess = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No);
            if (!isClearCurrentBookingProcess)
            {
                return;
            }
            // Popping to the root page abandons the current booking screens.
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        //Button selected effect
        private void OnPaymentOptionCard_Tapped(Grid paymentoptionGrid)
        {
            // The Busy scope is disposed on every exit from this block, including the early return
            // for an unknown code.
            using (var Busy = new Busy(this))
            {
                // The grid's ClassId holds the payment code. An empty ClassId is treated as an
                // unknown option below.
                var paymentCode = paymentoptionGrid.ClassId;
                // The first child is cast to Label and given the "etColor" app resource as
                // background. This runs before the code check, so the highlight is applied even
                // for an unknown option.
                if(paymentoptionGrid.Children.Count > 0)
                {
                    (paymentoptionGrid.Children[0] as Label).BackgroundColor = (Color)Application.Current.Resources["etColor"];
                }                
                // An empty code sets IsPaymentOptionSelected to true, warns, and leaves
                // SelectedPaymentCode unchanged.
                if (string.IsNullOrEmpty(paymentCode))
                {
                    IsPaymentOptionSelected = true;
                    Resources.UnknownPaymentOption.ToToast(ToastNotificationType.Warning);
                    return;
                }
                // The stored code is later read by the billing page callback, which passes it on
                // as the selected payment code.
                SelectedPaymentCode = paymentCode;                
            }


           
        }
       
        /// <summary>
        /// Opens the billing address page for DrareviaPay. The email is prefilled from the booking's
        /// Email, or, if that is null, from the first contact email.
        /// </summary>
        private async Task RedirectToIATAPaymentDetailsPage()
        {

            // The callback runs when the billing page returns a view model. A null result does
            // nothing, leaving the billing page open.
            var iataBillingAddressPage = new IATAPayBillingAddressPage(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?[0], Resources.DrareviaPay, async iataPayBillingAddressViewModel =>
            {
                if (iataPayBillingAddressViewModel != null)
                {
                    // The billing page is popped before submitting, so any redirect page pushed by
                    // the submit lands on the screen beneath it.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                    // A missing country selection is sent as an empty string rather than null.
                    string selectedCountryCode = iataPayBillingAddressViewModel.SelectedCountry != null ? iataPayBillingAddressViewModel.SelectedCountry.enCountryCode : "";

                    // Uses SelectedPaymentCode as it is when the callback runs, not as it was when
                    // the page opened.
                    await SubmittingIATAPayPurchaseRequest(iataPayBillingAddressViewModel.EmailAddress, selectedCountryCode, SelectedPaymentCode);
                }
            })
            { BarBackgroundColor = Color.White };
            // Pushing the page only shows the form. The purchase runs later, from the callback
            // above.
            await PageService.GetPageServiceInstance.OnPushAsync(iataBillingAddressPage);
        }
        #endregion 

    }
}
