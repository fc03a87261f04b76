/*
 * Builds and sends the purchase requests for the alternate payment routes of PaymentViewModel, and
 * opens the pages that collect billing details or show a provider's authorization page. A redirect
 * method pushes a billing or details page; that page's callback pops it and calls the matching
 * Submitting method. A Submitting method fills a PurchaseRequest from the notification fields, the
 * global SelectedFullFlightDetails and SelectedPaymentOption, posts it, and on an OK status pushes
 * ThirdPartyAuthorizationWebViewPage. PostHoldOnReservation and PrepareAndPostPayAtAgent finish
 * without a redirect: they store the returned record locator and hand off to
 * SaveFlightDetailsAndRedirectToMyTrip. Every PurchaseRequest here copies the fields that
 * InitalizeNotificaitonInfo fills, and several methods rewrite the shared SelectedPaymentOption or
 * the global PNR.
 */
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        /// <summary>
        /// Posts an alternate-payment purchase through one of three services and, on success, opens
        /// the provider's authorization page; PrepareAndPostPayPalPaymentOption comes through here.
        /// The payment code must be non-empty, while billingCountry may be null or empty, which
        /// leaves CountryCode unset. Nothing is returned: each outcome ends in a toast, an error
        /// message, the session-expired handler or a pushed page.
        /// </summary>
        private async Task SubmittingIATAPayPurchaseRequest(string emailAddress, string billingCountry, string selectedPaymentCode)
        {
            // This check runs before anything is built, so an empty code costs no request and
            // shows a warning toast rather than the error toast used further down.
            if (string.IsNullOrEmpty(selectedPaymentCode))
            {
                Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Warning);
                return;
            }

            var purchaseRequest = new PurchaseRequest
            {
                paymentRequired = true,
            };

            // IsNotificationOn becomes true only when the stored setting equals exactly 1; any
            // other value, including 0, sends false.
            purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
            purchaseRequest.Language = Resources.Culture?.ToString();
            purchaseRequest.DepartureDate = this.NotificationDepartureDate;
            // Only the exact string "Android" maps to AppPlatform.Android; null, an empty string
            // or any other value is sent as Ios. On Android, InitalizeNotificaitonInfo can set
            // this field from Device.RuntimePlatform, whose Android value is that string.
            purchaseRequest.Platform = this.NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
            purchaseRequest.DeviceId = this.NotificationDeviceId;
            purchaseRequest.IsUrbanAirShip = true;
            // Consent is read from the globally selected flight, so SelectedFullFlightDetails must
            // be set before this method runs; the same object is read again in the award check
            // below.
            purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
            if (!string.IsNullOrEmpty(billingCountry))
            {
                purchaseRequest.CountryCode = billingCountry;
            }

            // The cookie collection from SabreCookieGlobalVariables is attached to every
            // PurchaseRequest built in this file.
            purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest
            {
                SabreCookies = SabreCookieGlobalVariables.SabreCookies
            };

            // Award bookings split the charge into two entries: the award part, typed PA with id
            // "1", and the cash part. A null AwardTotal or CashTotal sends amount 0 with a null
            // currency; for example, a null CashTotal gives an entry of amount 0 and currency
            // null. The selected option is not read in this branch.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                // Entries are added to purchaseRequest.payment directly, so this depends on
                // PurchaseRequest providing the list. PrepareAndPostPayAtAgent assigns a new list
                // in its award branch instead.
                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    type = PaymentCodes.PA.ToString(),
                    id = "1",
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                    },
                });

                // This cash entry sets only its amount. The cash entries in
                // SubmittingCellulantPurchaseRequest and SubmittingTelveRiaPurchaseRequest also
                // carry a type.
                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                    },
                });
            }
            else
            {
                #region Prepare PeYs Payment

                // Non-award payments need the selected option to carry a payment code. If
                // SelectedPaymentOption, its paymentInfo or its paymentCode is null, an error
                // toast is shown and no request is sent.
                if (SelectedPaymentOption?.paymentInfo?.paymentCode != null)
                {
                    // The single entry carries the option's type, id "1", its amount, the chosen
                    // fop code, and the email and billing country in afopClientDetail. fopSubcode
                    // comes from the first afopDetails item whose fopCode matches
                    // selectedPaymentCode after both are upper-cased. With code "abc" and details
                    // [{fopCode "ABC", fopSubCode "X"}], the subcode is "X"; no match, or null
                    // afopDetails, leaves it null.
                    purchaseRequest.payment.Add(new PaymentRequest()
                    {
                        type = SelectedPaymentOption.paymentInfo?.paymentType,
                        id = "1",
                        amount = new AmountRequest()
                        {
                            amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            currency = SelectedPaymentOption.paymentInfo.amount?.currency
                        },
                        fopCode = selectedPaymentCode,
                        fopSubcode = SelectedPaymentOption.paymentInfo.afopDetails?.Where((a) => a.fopCode?.ToUpper() == selectedPaymentCode.ToUpper())?.FirstOrDefault()?.fopSubCode,
                        afopClientDetail = new AfopClientDetail
                        {
                            country = billingCountry,
                            email = emailAddress
                        }
                    });
                }
                else
                {
                    Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                    return;
                }

                #endregion Prepare PeYs Payment
            }

            var myReqeBody = JsonConvert.SerializeObject(purchaseRequest);
            // The HUD spans the network call and all response handling. The using block disposes
            // it on every exit, including an exception thrown by the service call.
            using (var activityIndicator = new HUD())
            {
                PurchaseResponse response = null;

                // Routes are tried in this order: a purchase started from a reservation goes to
                // bNPLPurchaseService; otherwise an exchange flight goes to exchangeService;
                // anything else goes to paymentService. A reservation purchase that is also an
                // exchange still takes the first route.
                if (IsFromMyReservation)
                {
                    // PurchaseType is set only when PaymentType is non-empty. Keys.SeatMap maps to
                    // SEAT, Keys.Ancillary to ANCILLARY, and any other value to FLIGHT. A null or
                    // empty PaymentType leaves PurchaseType at whatever value PurchaseRequest
                    // starts with.
                    if (!string.IsNullOrEmpty(PaymentType))
                    {
                        if (PaymentType == Keys.SeatMap)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.SEAT;
                        }
                        else if (PaymentType == Keys.Ancillary)
                        {
                            purchaseRequest.PurchaseType = PurchaseType.ANCILLARY;
                        }
                        else
                        {
                            purchaseRequest.PurchaseType = PurchaseType.FLIGHT;
                        }
                    }

                    // The same request object goes to whichever service is chosen, and all three
                    // calls use Priority.UserInitiated.
                    response = await this.bNPLPurchaseService.IATAPurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    response = await this.exchangeService.IATAPurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    response = await this.paymentService.IATAPurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                }

                var myResponse = JsonConvert.SerializeObject(response);
                // A null response and a response with a null StatusAPI are handled alike: both
                // show the null-value message.
                if (response?.StatusAPI != null)
                {
                    // The status is compared with the name of OperationStatus.OK ignoring case, so
                    // "ok" and "OK" both count as success; any other status is a failure.
                    if (!string.Equals(response.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        // A failure whose message is "Session Expired" (ignoring case) goes to
                        // BookingSessionExpired with the reservation flag instead of being shown
                        // as an error.
                        if (string.Equals(response.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                        }
                        else
                        {
                            // The shown text is the message, a space, then the error list joined
                            // by commas. MessageAPI "Declined" with ErrorList ["E1", "E2"] gives
                            // "Declined E1,E2"; a null or empty list leaves "Declined " with a
                            // trailing space.
                            AppUserFreindlyMessage.StatusNotOkMessage($"{response?.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                        }
                    }
                    else
                    {
                        // An OK status alone is not enough: without redirectInfo there is no page
                        // to open, so the user gets a retry toast and nothing is pushed.
                        if (response.redirectInfo != null)
                        {
                            // The page receives the redirect data together with the request and
                            // response it came from. The last argument is null here;
                            // SubmittingCellulantPurchaseRequest passes its paymentName in that
                            // position.
                            var page = new ThirdPartyAuthorizationWebViewPage(response.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType, response, true, null);
                            await PageService.GetPageServiceInstance.OnPushAsync(page);
                        }
                        else
                        {
                            Shared.Extensions.ToToast(Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain, ToastNotificationType.Error);
                        }
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }

        /// <summary>
        /// Opens FlowCashPaymentDetailsPage for SelectedPaymentOption. When the option has several
        /// afopDetails, it first narrows them to the entry matching SelectedPaymentCode. The
        /// narrowed option replaces the shared property, so later readers of SelectedPaymentOption
        /// see only that one entry.
        /// </summary>
        private async Task RedirectToFloCashPaymentDetailsPage()
        {
            // Narrowing happens only when there are two or more details. With zero or one detail,
            // or a null anywhere in the chain, the option is passed on unchanged.
            if (SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 1)
            {
                foreach (AfopDetail afopDetail in SelectedPaymentOption.paymentInfo.afopDetails)
                {
                    // Null entries are skipped, and fopCode is compared with SelectedPaymentCode
                    // ignoring case. If no entry matches, SelectedPaymentOption keeps all of its
                    // details.
                    if (afopDetail != null && string.Equals(afopDetail.fopCode, SelectedPaymentCode, StringComparison.OrdinalIgnoreCase))
                    {
                        // A new PaymentProduct and PaymentInfo are built rather than editing the
                        // list in place, and only the members listed here are carried over. Reads
                        // of SelectedPaymentOption inside the initializer still see the old
                        // instance, because the property is assigned only after the whole object
                        // is built.
                        SelectedPaymentOption = new PaymentProduct()
                        {
                            paymentInfo = new PaymentInfo()
                            {
                                afopDetails = new List<AfopDetail>() { afopDetail },
                                paymentCode = SelectedPaymentOption.paymentInfo.paymentCode,
                                paymentType = SelectedPaymentOption.paymentInfo.paymentType,
                                amount = SelectedPaymentOption.paymentInfo.amount,
                                minimumAmount = SelectedPaymentOption.paymentInfo.minimumAmount,
                                surcharge = SelectedPaymentOption.paymentInfo.surcharge,
                                combinableWith = SelectedPaymentOption.paymentInfo.combinableWith,
                                installmentOptions = SelectedPaymentOption.paymentInfo.installmentOptions
                            },
                            productType = SelectedPaymentOption.productType
                        };
                        // Without this break, a later entry with the same code would replace the
                        // option a second time. The break makes the first match the one kept; the
                        // loop is still enumerating the old list, which is never modified.
                        break;
                    }
                }
            }

            // The global PNR is filled from this view model's PNR only while the global value is
            // null, so an existing global PNR is not overwritten here.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR == null && this.PNR != null)
            {
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = this.PNR;
            }

            // The page receives the option as it stands after narrowing, plus the reservation
            // flag.
            var FlowCashPaymentDetailsPage = new FlowCashPaymentDetailsPage(SelectedPaymentOption, IsFromMyReservation)
            {
                BarBackgroundColor = Color.White
            };

            await PageService.GetPageServiceInstance.OnPushAsync(FlowCashPaymentDetailsPage);
        }

        /// <summary>
        /// Applies the same narrowing and PNR hand-over as RedirectToFloCashPaymentDetailsPage,
        /// written with null-conditional access, then pushes FlyGatePaymentDetailsPage.
        /// </summary>
        private async Task RedirectToFlyGatePaymentDetailsPage()
        {
            if (SelectedPaymentOption?.paymentInfo?.afopDetails?.Count > 1)
            {
                // This point is reached only when afopDetails has more than one item, so the chain
                // here yields a non-null list.
                foreach (AfopDetail afopDetail in SelectedPaymentOption?.paymentInfo?.afopDetails)
                {
                    if (afopDetail != null)
                    {
                        // Matching ignores case, and the break below keeps the first matching
                        // entry, as in the FlowCash variant.
                        if (string.Equals(afopDetail?.fopCode, SelectedPaymentCode, StringComparison.OrdinalIgnoreCase))
                        {
                            SelectedPaymentOption = new PaymentProduct()
                            {
                                paymentInfo = new PaymentInfo()
                                {
                                    afopDetails = new List<AfopDetail>() { afopDetail },
                                    paymentCode = SelectedPaymentOption?.paymentInfo?.paymentCode,
                                    paymentType = SelectedPaymentOption?.paymentInfo?.paymentType,
                                    amount = SelectedPaymentOption?.paymentInfo?.amount,
                                    minimumAmount = SelectedPaymentOption?.paymentInfo?.minimumAmount,
                                    surcharge = SelectedPaymentOption?.paymentInfo?.surcharge,
                                    combinableWith = SelectedPaymentOption?.paymentInfo?.combinableWith,
                                    installmentOptions = SelectedPaymentOption?.paymentInfo?.installmentOptions
                                },
                                productType = SelectedPaymentOption?.productType
                            };
                            break;
                        }
                    }
                }
            }

            if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PNR == null && this.PNR != null)
            {
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = this.PNR;
            }

            var FlyGatePaymentDetailsPage = new FlyGatePaymentDetailsPage(SelectedPaymentOption, IsFromMyReservation)
            {
                BarBackgroundColor = Color.White
            };

            await PageService.GetPageServiceInstance.OnPushAsync(FlyGatePaymentDetailsPage);
        }

        /// <summary>
        /// Opens UnionPayBillingAddressPage with a prefilled email and lets its callback start the
        /// purchase through SubmittingUnionPayPurchaseRequest.
        /// </summary>
        private async Task RedirectToUnionPayBillingDataPage()
        {
            // The email comes from the selected flight and falls back to the first passenger
            // contact email only when it is null. An empty string is kept as it is.
            var emailAddress = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email;
            if (emailAddress == null)
            {
                emailAddress = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?[0];
            }

            // The callback does nothing when it receives null. Otherwise it pops the billing page
            // and then submits with the entered email, the chosen country's Value (null when no
            // country is chosen) and SelectedPaymentCode. SelectedPaymentCode is read when the
            // callback runs, not when the page was opened.
            var unionPayBillingAddressPage = new UnionPayBillingAddressPage(emailAddress, Resources.UnionPay, async (flowCashBillingDataViewModel2) =>
            {
                if (flowCashBillingDataViewModel2 != null)
                {
                    await PageService.GetPageServiceInstance.OnPopAsync();
                    await SubmittingUnionPayPurchaseRequest(flowCashBillingDataViewModel2.EmailAddress, flowCashBillingDataViewModel2.SelectedCountry?.Value, SelectedPaymentCode);
                }
            })
            {
                BarBackgroundColor = Color.White
            };

            await PageService.GetPageServiceInstance.OnPushAsync(unionPayBillingAddressPage);
        }

        /// <summary>
        /// Opens CellulantBillingAddressPage with the flight email, the current payment code and
        /// selectedPaymentInfo. The purchase goes through SubmittingCellulantPurchaseRequest when
        /// the page calls back.
        /// </summary>
        private async Task RedirectToCellulantBillingDataPage(string selectedPaymentInfo)
        {
            var cellulantBillingAddressPage = new CellulantBillingAddressPage(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email, SelectedPaymentCode, selectedPaymentInfo, async (cellulantBillingAddressViewModel) =>
            {
                // The callback needs both the view model and its SelectedPaymentOption. If either
                // is null, nothing is popped or sent.
                if (cellulantBillingAddressViewModel?.SelectedPaymentOption != null)
                {
                    // Popping first removes the billing page from the stack before the submit can
                    // push ThirdPartyAuthorizationWebViewPage.
                    await PageService.GetPageServiceInstance.OnPopAsync();

                    // The country passed is CountryCodeObj?.Value, which is null when no country
                    // object is set. PaymentName becomes the last argument of the redirect page.
                    await SubmittingCellulantPurchaseRequest(cellulantBillingAddressViewModel.Email, cellulantBillingAddressViewModel.CountryCodeObj?.Value, cellulantBillingAddressViewModel.SelectedPaymentOption, cellulantBillingAddressViewModel.PaymentName);
                }
            })
            {
                BarBackgroundColor = Color.White
            };

            await PageService.GetPageServiceInstance.OnPushAsync(cellulantBillingAddressPage);
        }

        /// <summary>
        /// Hands the current payment state to TravelBankPage: the hold flag, the loaded
        /// PaymentOptionsResponse, the reservation flag, the reservation flight info and
        /// PaymentType. No request is sent here.
        /// </summary>
        private async Task RedirectToTravelBankPage()
        {

            await PageService.GetPageServiceInstance.OnPushAsync(new TravelBankPage(true, IsHoldOn, PaymentOptionsResponse, IsFromMyReservation, FlightInfoFromReservation, PaymentType));
        }

        /// <summary>
        /// Posts the purchase chosen on CellulantBillingAddressPage through
        /// paymentService.PurchaseAsync, whatever IsFromMyReservation or IsExchangeFlight hold. On
        /// success it opens the redirect page with paymentName as the page's last argument.
        /// </summary>
        private async Task SubmittingCellulantPurchaseRequest(string emailAddress, string countryCode, string selectedPaymentInfo, string paymentName)
        {
            // An empty selection stops here with a warning toast, before any request is built.
            if (string.IsNullOrEmpty(selectedPaymentInfo))
            {
                Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Warning);
                return;
            }

            var purchaseRequest = new PurchaseRequest
            {
                paymentRequired = true,
            };

            // Notification, language, platform, device and consent fields are filled the same way
            // as in SubmittingIATAPayPurchaseRequest; CountryCode is not set in this method.
            purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
            purchaseRequest.Language = Resources.Culture?.ToString();
            purchaseRequest.DepartureDate = this.NotificationDepartureDate;
            purchaseRequest.Platform = this.NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
            purchaseRequest.DeviceId = this.NotificationDeviceId;
            purchaseRequest.IsUrbanAirShip = true;
            purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;

            purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest
            {
                SabreCookies = SabreCookieGlobalVariables.SabreCookies
            };

            // For award bookings the cash remainder goes under the VI code here, while the
            // TelveRia path uses CC and pay-at-agent uses AF.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                // The award entry matches the one in SubmittingIATAPayPurchaseRequest: type PA, id
                // "1", and AwardTotal's amount or 0.
                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    type = PaymentCodes.PA.ToString(),
                    id = "1",
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                    },
                });

                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    type = PaymentCodes.VI.ToString(),
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                    },
                });
            }
            else
            {
                #region Prepare Cellulant Payment

                // Unlike the IATA path, a paymentInfo without a payment code is accepted here. The
                // entry carries only the option's type and amount, with no id, fop code or client
                // details.
                if (SelectedPaymentOption?.paymentInfo != null)
                {
                    purchaseRequest.payment.Add(new PaymentRequest()
                    {
                        type = SelectedPaymentOption.paymentInfo.paymentType,
                        amount = new AmountRequest()
                        {
                            amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            currency = SelectedPaymentOption.paymentInfo.amount?.currency
                        },
                    });
                }
                else
                {
                    Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                    return;
                }

                #endregion Prepare Cellulant Payment
            }

            // The response is checked in the same order as in SubmittingIATAPayPurchaseRequest: a
            // null status, then a non-OK status with the session-expiry case, then OK with or
            // without redirectInfo.
            using (var activityIndicator = new HUD())
            {
                var response = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                if (response?.StatusAPI != null)
                {
                    if (!string.Equals(response.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(response.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage($"{response?.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                        }
                    }
                    else
                    {
                        if (response.redirectInfo != null)
                        {
                            // paymentName goes in the page's last argument, where the other submit
                            // methods pass null.
                            var page = new ThirdPartyAuthorizationWebViewPage(response.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType, response, true, paymentName);
                            await PageService.GetPageServiceInstance.OnPushAsync(page);
                        }
                        else
                        {
                            Shared.Extensions.ToToast(Resources.PaymentRedirectURLIsNotFoundPleaseTryAgain, ToastNotificationType.Error);
                        }
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }

        /// <summary>
        /// Places a hold instead of a payment, in two calls. It first asks paymentService for hold
        /// options using a fixed holdOptionId, then purchases with the first option returned and no
        /// payment entries. On success it records the locator, marks the booking as not
        /// pay-at-agent and hands off to SaveFlightDetailsAndRedirectToMyTrip.
        /// </summary>
        private async Task PostHoldOnReservation()
        {
            using (var activityIndicator = new HUD())
            {
                var response = await paymentService.GetBNPLPaymentOptionsAsync(Priority.UserInitiated, new GetPNPLOptionsRequest()
                {
                    holdOptionId = "BNPL_24Hrs",
                    cookieSabreDataRequest = new CookieSabreDataRequest
                    {
                        SabreCookies = SabreCookieGlobalVariables.SabreCookies
                    }
                }, "Bearer OAUTH-TOKEN");

                // A null options response shows the "payment option not found" toast. A response
                // whose StatusAPI is null shows the null-value message instead.
                if (response != null)
                {
                    if (response?.StatusAPI != null)
                    {
                        if (!string.Equals(response.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.Equals(response.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                            {
                                await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{response.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                            }
                        }
                        else
                        {
                            // An OK response without any hold options shows the not-found toast
                            // and places no hold.
                            if (response.holdOptions?.Count > 0)
                            {
                                // paymentRequired is false and payment is set to null, so the hold
                                // request carries no payment entries. holdOptionId takes the first
                                // returned option: given options [A, B], the hold uses A's
                                // optionId.
                                var purchaseRequest = new PurchaseRequest();
                                purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest
                                {
                                    SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                };
                                purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
                                purchaseRequest.Language = Resources.Culture?.ToString();
                                purchaseRequest.DepartureDate = this.NotificationDepartureDate;
                                purchaseRequest.Platform = this.NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
                                purchaseRequest.DeviceId = this.NotificationDeviceId;
                                purchaseRequest.IsUrbanAirShip = true;
                                purchaseRequest.paymentRequired = false;
                                purchaseRequest.holdOptionId = response.holdOptions[0].optionId;
                                purchaseRequest.payment = null;

                                // A second HUD is opened for the purchase call while the outer one
                                // is still alive.
                                using (var purchaseChangesActivity = new HUD())
                                {
                                    var myReqeBody = JsonConvert.SerializeObject(purchaseRequest);
                                    // The hold goes to paymentService.PurchaseBNPLAsync regardless
                                    // of IsFromMyReservation or exchange state.
                                    var purchaseChanges = await paymentService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                                    if (purchaseChanges?.StatusAPI != null)
                                    {
                                        if (!string.Equals(purchaseChanges.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                        {
                                            if (string.Equals(purchaseChanges.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                                            {
                                                await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                                            }
                                            else
                                            {
                                                AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseChanges?.MessageAPI} {(purchaseChanges.ErrorList?.Count > 0 ? string.Join(",", purchaseChanges.ErrorList) : "")}");
                                            }
                                        }
                                        else
                                        {
                                            string timeTicketedInfo = null;
                                            // Builds the time-to-ticket text by replacing
                                            // placeholders in Resources.TimeTicketedInfo: {0} with
                                            // days, {1} with hours and {2} with minutes. A
                                            // template "{0}d {1}h {2}m" with 1, 5 and 30 gives "1d
                                            // 5h 30m". Without timeToTicket the text stays null.
                                            // Replace is used rather than string.Format, so a
                                            // template that lacks a placeholder just drops that
                                            // value.
                                            if (purchaseChanges.pnr.timeToTicket != null)
                                            {
                                                timeTicketedInfo = Resources.TimeTicketedInfo;
                                                timeTicketedInfo = timeTicketedInfo.Replace("{0}", purchaseChanges.pnr.timeToTicket.days.ToString());
                                                timeTicketedInfo = timeTicketedInfo.Replace("{1}", purchaseChanges.pnr.timeToTicket.hours.ToString());
                                                timeTicketedInfo = timeTicketedInfo.Replace("{2}", purchaseChanges.pnr.timeToTicket.minutes.ToString());
                                            }

                                            // IsPayAtAgent is false here and true in
                                            // PrepareAndPostPayAtAgent. The global PNR and
                                            // TimeTicketed are set before
                                            // SaveFlightDetailsAndRedirectToMyTrip runs, and a
                                            // null IsTicketed counts as not ticketed.
                                            IsPayAtAgent = false;
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseChanges.pnr?.reloc;
                                            this.TimeTicketed = timeTicketedInfo;
                                            await SaveFlightDetailsAndRedirectToMyTrip(purchaseChanges.pnr?.reloc, purchaseChanges?.pnr?.IsTicketed ?? false);
                                        }
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.NullValueMessage();
                                    }
                                }
                            }
                            else
                            {
                                Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                            }
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else
                {
                    Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                }
            }
        }

        /// <summary>
        /// Completes a purchase without a redirect page. It builds the request, routes it like
        /// SubmittingIATAPayPurchaseRequest but to the plain purchase calls, and on success stores
        /// the locator, sets IsPayAtAgent and hands off to SaveFlightDetailsAndRedirectToMyTrip.
        /// Exceptions raised inside the try are logged with the request and not rethrown.
        /// </summary>
        private async Task PrepareAndPostPayAtAgent()
        {
            using (var activityIndicator = new HUD())
            {
                var purchaseRequest = new PurchaseRequest();
                purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
                purchaseRequest.Language = Resources.Culture?.ToString();
                // The user's agreement flag is copied into PayInEthiopianBirr; this is the only
                // method in this file that sends it.
                purchaseRequest.PayInEthiopianBirr = IsUserAgreedToPayInEthiopianBirr;
                purchaseRequest.DepartureDate = this.NotificationDepartureDate;
                purchaseRequest.Platform = this.NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
                purchaseRequest.DeviceId = this.NotificationDeviceId;
                purchaseRequest.IsUrbanAirShip = true;
                // These assignments sit before the try, so an exception from them is not logged by
                // the catch below.
                purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;

                try
                {
                    // Award bookings replace the payment list with two new entries: PA from
                    // AwardTotal and AF from CashTotal, each falling back to amount 0 and a null
                    // currency. Neither entry has an id.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                    {
                        purchaseRequest.payment = new List<PaymentRequest>()
                        {
                            new PaymentRequest()
                            {
                                type = PaymentCodes.PA.ToString(),
                                amount = new AmountRequest()
                                {
                                    amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                                    currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                                },
                            },
                            new PaymentRequest()
                            {
                                type = PaymentCodes.AF.ToString(),
                                amount = new AmountRequest()
                                {
                                    amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                                    currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                                },
                            }
                        };
                    }
                    else
                    {
                        // Non-award bookings add one entry, with the selected option's type and
                        // amount, to the list the request already holds. A null paymentInfo shows
                        // an error toast and returns, and the using block still disposes the HUD.
                        if (SelectedPaymentOption?.paymentInfo != null)
                        {
                            purchaseRequest.payment.Add(new PaymentRequest()
                            {
                                type = SelectedPaymentOption.paymentInfo.paymentType,
                                amount = new AmountRequest()
                                {
                                    amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                                    currency = SelectedPaymentOption.paymentInfo.amount?.currency
                                },
                            });
                        }
                        else
                        {
                            Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                            return;
                        }
                    }

                    // Cookies are attached after the payment entries, so an early return above
                    // sends nothing.
                    purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest
                    {
                        SabreCookies = SabreCookieGlobalVariables.SabreCookies
                    };

                    // PromoCode is sent only when IsPromoCodeApplied is true; otherwise it stays
                    // unset even if a code is stored.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsPromoCodeApplied)
                    {
                        purchaseRequest.PromoCode = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PromoCode;
                    }

                    using (var purchaseChangesActivity = new HUD())
                    {
                        PurchaseResponse purchaseChanges = null;
                        // Routing follows SubmittingIATAPayPurchaseRequest. Reservation purchases,
                        // with PurchaseType mapped from a non-empty PaymentType, go to
                        // bNPLPurchaseService.PurchaseBNPLAsync; exchanges go to
                        // exchangeService.PurchaseAync; everything else goes to
                        // paymentService.PurchaseAsync.
                        if (IsFromMyReservation)
                        {
                            if (!string.IsNullOrEmpty(PaymentType))
                            {
                                if (PaymentType == Keys.SeatMap)
                                {
                                    purchaseRequest.PurchaseType = PurchaseType.SEAT;
                                }
                                else
                                    if (PaymentType == Keys.Ancillary)
                                {
                                    purchaseRequest.PurchaseType = PurchaseType.ANCILLARY;
                                }
                                else
                                {
                                    purchaseRequest.PurchaseType = PurchaseType.FLIGHT;
                                }
                            }

                            purchaseChanges = await this.bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                        }
                        else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                        {
                            purchaseChanges = await this.exchangeService.PurchaseAync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                        }
                        else
                        {
                            var myReqeBody = JsonConvert.SerializeObject(purchaseRequest);
                            purchaseChanges = await this.paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                        }

                        if (purchaseChanges?.StatusAPI != null)
                        {
                            if (!string.Equals(purchaseChanges.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                if (string.Equals(purchaseChanges.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                                {
                                    await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage($"{purchaseChanges?.MessageAPI} {(purchaseChanges.ErrorList?.Count > 0 ? string.Join(",", purchaseChanges.ErrorList) : "")}");
                                }
                            }
                            else
                            {
                                // The time-to-ticket text is built from the same placeholders and
                                // in the same way as in PostHoldOnReservation.
                                string timeTicketedInfo = null;
                                if (purchaseChanges.pnr.timeToTicket != null)
                                {
                                    timeTicketedInfo = Resources.TimeTicketedInfo;
                                    timeTicketedInfo = timeTicketedInfo.Replace("{0}", purchaseChanges.pnr.timeToTicket.days.ToString());
                                    timeTicketedInfo = timeTicketedInfo.Replace("{1}", purchaseChanges.pnr.timeToTicket.hours.ToString());
                                    timeTicketedInfo = timeTicketedInfo.Replace("{2}", purchaseChanges.pnr.timeToTicket.minutes.ToString());
                                }

                                var payAtAgentNotificationMessage = Resources.PaymentInfo.Replace("{0}", purchaseChanges.pnr?.reloc) + Resources.PaymentInfoForPayatAgent;

                                // The returned reloc becomes the global PNR, replacing any earlier
                                // value, and is the locator passed on to
                                // SaveFlightDetailsAndRedirectToMyTrip.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = purchaseChanges.pnr?.reloc;

                                // Setting IsPayAtAgent to true marks this outcome as pay-at-agent;
                                // PostHoldOnReservation sets it to false.
                                IsPayAtAgent = true;
                                this.TimeTicketed = timeTicketedInfo;
                                await SaveFlightDetailsAndRedirectToMyTrip(purchaseChanges.pnr?.reloc, purchaseChanges?.pnr?.IsTicketed ?? false);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception goes to Shared.Utility.ErrorLog with the request object and a
                    // context string built from the runtime type, for example
                    // "DallaVex.Booking.PaymentViewModel.PaymentViewModel". It is then swallowed,
                    // and the HUD is still disposed.
                    Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, purchaseRequest);
                }
            }
        }

        /// <summary>
        /// Pays with PayPal on the provider's page.
        /// </summary>
        private async Task PrepareAndPostPayPalPaymentOption()
        {
            // This outer HUD wraps the one that SubmittingIATAPayPurchaseRequest opens around its
            // own service call.
            using (var activityIndicator = new HUD())
            {
                try
                {
                    // PayPal is paid on the provider's page: the purchase goes with the selected
                    // option like the other alternate payments, and its redirect opens that page.
                    await SubmittingIATAPayPurchaseRequest(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo?.emails?.FirstOrDefault(), null, SelectedPaymentCode);
                }
                catch (Exception ex)
                {
                    // Unlike PrepareAndPostPayAtAgent, the log call gets no request object, only
                    // the exception and the context string.
                    Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Opens the TelveRia billing page, prefilled with any address entered earlier.
        /// </summary>
        private async Task RedirectToTelveRiaBillingDataPage()
        {
            try
            {
                // The page receives the current BillingAddressVM. The callback stores the returned
                // view model back into BillingAddressVM before popping, so reopening the page
                // starts from the latest entry.
                var telveRiaBillingAddressPage = new TelveRiaBillingAddressPage(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email, SelectedPaymentOption, BillingAddressVM, async (telveRiaBillingAddressViewModel) =>
                {
                    // A null view model leaves BillingAddressVM unchanged and sends nothing.
                    if (telveRiaBillingAddressViewModel != null)
                    {
                        this.BillingAddressVM = telveRiaBillingAddressViewModel;
                        await PageService.GetPageServiceInstance.OnPopAsync();

                        // The submit receives the email, the country object's Value (null when
                        // unset), the phone number and the billing address object.
                        await SubmittingTelveRiaPurchaseRequest(telveRiaBillingAddressViewModel.Email, telveRiaBillingAddressViewModel.CountryCodeObj?.Value, telveRiaBillingAddressViewModel.PhoneNumber, telveRiaBillingAddressViewModel.BillingAddress);
                    }
                })
                {
                    BarBackgroundColor = Color.White
                };

                await PageService.GetPageServiceInstance.OnPushAsync(telveRiaBillingAddressPage);
            }
            catch (Exception ex)
            {
                // Only exceptions from building or pushing the page land here. The callback runs
                // later, outside this try.
                Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Reads notification details from the PushNotificationsManager client into the three
        /// fields that every PurchaseRequest in this file copies. Requests built before this runs
        /// send whatever those fields held at that time.
        /// </summary>
        public async Task InitalizeNotificaitonInfo()
        {
            var client = Helpers.PushNotificationsManager.GetClientInstance;
            NotificationPlatform = client.NotificationPlatform;
            // Without a stored departure date, today's date is used, formatted with the pattern
            // yyyy-MM-dd.
            NotificationDepartureDate = client.DepartureDate ?? DateTime.Now.ToStringDateTime("yyyy-MM-dd");
            NotificationDeviceId = client.ChannelID;
            // On Android the channel is resubscribed. On success, the device id is read from
            // Settings.Current.ChannelId, the client's ChannelID takes the new result, and the
            // platform becomes Device.RuntimePlatform, which maps to AppPlatform.Android in the
            // requests. On error, the values copied from the client remain.
            if (Device.RuntimePlatform == Device.Android)
            {
                var resubscribeAirShip = await AndroidChannel.Current.ResubscribeAsyncTask();
                if (resubscribeAirShip.IsError == false)
                {
                    NotificationDeviceId = Settings.Current.ChannelId;
                    client.ChannelID = resubscribeAirShip.Result;
                    NotificationPlatform = Device.RuntimePlatform;
                }
            }
        }

        /// <summary>
        /// Sends a TelveRia purchase with the full billing address, then shows the redirect page
        /// inside a content page.
        /// </summary>
        private async Task SubmittingTelveRiaPurchaseRequest(string email, string countryCode, string phoneNumber, BillingDataTelveRia billingAddress)
        {
            // This method has no guard on the payment code. billingAddress must be non-null,
            // because its city, state and address are read without a check. The request always
            // goes through paymentService.PurchaseAsync.
            var purchaseRequest = new PurchaseRequest
            {
                paymentRequired = true,
            };

            purchaseRequest.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
            purchaseRequest.Language = Resources.Culture?.ToString();
            purchaseRequest.DepartureDate = this.NotificationDepartureDate;
            purchaseRequest.Platform = this.NotificationPlatform == "Android" ? AppPlatform.Android : AppPlatform.Ios;
            purchaseRequest.DeviceId = this.NotificationDeviceId;
            purchaseRequest.IsUrbanAirShip = true;
            purchaseRequest.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
            purchaseRequest.cookieSabreDataRequest = new CookieSabreDataRequest
            {
                SabreCookies = SabreCookieGlobalVariables.SabreCookies
            };

            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    type = PaymentCodes.PA.ToString(),
                    id = "1",
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal?.currency
                    },
                });

                purchaseRequest.payment.Add(new PaymentRequest()
                {
                    type = PaymentCodes.CC.ToString(),
                    amount = new AmountRequest()
                    {
                        amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount : 0,
                        currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal?.currency
                    },
                });
            }
            else
            {
                #region Prepare TelveRia Payment

                // The non-award entry carries only the option's type and amount, as in
                // SubmittingCellulantPurchaseRequest; a null paymentInfo shows an error toast and
                // sends nothing.
                if (SelectedPaymentOption?.paymentInfo != null)
                {
                    purchaseRequest.payment.Add(new PaymentRequest()
                    {
                        type = SelectedPaymentOption.paymentInfo.paymentType,
                        amount = new AmountRequest()
                        {
                            amount = SelectedPaymentOption.paymentInfo.amount != null ? SelectedPaymentOption.paymentInfo.amount.amount : 0,
                            currency = SelectedPaymentOption.paymentInfo.amount?.currency
                        },
                    });
                }
                else
                {
                    Shared.Extensions.ToToast(Resources.PaymentOptionNotFound, ToastNotificationType.Error);
                    return;
                }

                #endregion
            }

            // Billing details go on the request itself, not on a payment entry as in
            // SubmittingIATAPayPurchaseRequest. The state is sent as district, and the single
            // phone number is wrapped in a one-item list. This block runs after the payment
            // branch, so an early return above sends nothing.
            purchaseRequest.afopClientDetail = new AfopClientDetail
            {
                email = email,
                country = countryCode,
                city = billingAddress.city,
                district = billingAddress.state,
                homeAddress = billingAddress.address,
                afopClients = new AfopClients()
                {
                    phoneNumber = new List<string>() { phoneNumber }
                },
            };

            using (var activityIndicator = new HUD())
            {
                var response = await paymentService.PurchaseAsync(Priority.UserInitiated, purchaseRequest, "Bearer OAUTH-TOKEN");
                if (response?.StatusAPI != null)
                {
                    if (!string.Equals(response.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(response.MessageAPI, @"Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await DallaVex.Booking.Helpers.BookingUtility.BookingSessionExpired(IsFromMyReservation);
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage($"{response.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                        }
                    }
                    else
                    {
                        // On OK, the redirect page is pushed straight away with
                        // response.redirectInfo as received, and its title is set to
                        // Resources.PeYs before the push.
                        var redirectPaymentRequest = new ThirdPartyAuthorizationWebViewPage(response.redirectInfo, purchaseRequest, IsFromMyReservation, PaymentType, response, true, null);
                        redirectPaymentRequest.Title = Resources.PeYs;
                        await PageService.GetPageServiceInstance.OnPushAsync(redirectPaymentRequest);
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }
    }
}
