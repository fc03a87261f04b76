/*
 * Builds the icon and caption labels shown for each payment option and handles the actions on the
 * payment screen. A payment code, and sometimes the option's list of alternate form-of-payment
 * details, is mapped to a FontAwesome glyph and to a localized name. The submit handler checks
 * that the terms were agreed and that a code was chosen. It then resolves SelectedPaymentOption
 * from PaymentOptionResponseList, reports the choice to two analytics sinks, and routes by code to
 * a card, wallet, agent, hold or provider-specific flow. State is shared through the global
 * booking details, SelectedPaymentCode, the terms flags and the response list, so the list must be
 * loaded and a code chosen before submit does more than show a toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        /// <summary>
        /// Builds a 50-unit icon label in the FontAwesome font. The glyph comes from
        /// GetPaymentOptionIcon, and the AutomationId comes from the option's paymentType, so each
        /// tile can be found by its type.
        /// </summary>
        public Label GetPaymentOptionsFontAwesomeIcon(PaymentProduct paymentOption, string paymentCode)
        {
            // If either argument is null, a blank Label is returned instead of null, so callers
            // can always add the result to a layout.
            if (paymentOption != null && paymentCode != null)
            {
                string icon = GetPaymentOptionIcon(paymentCode, paymentOption.paymentInfo?.afopDetails);
                return new Label
                {
                    FontSize = 50,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    MinimumHeightRequest = 50,
                    MinimumWidthRequest = 50,
                    TextColor = (Color)Application.Current.Resources["etColor"],
                    FontFamily = "FontAwesome",
                    Text = icon,
                    AutomationId = paymentOption.paymentInfo?.paymentType,
                };
            }
            return new Label();
        }
        public Label GetPaymentOptionsLabel(PaymentProduct paymentOption, string paymentCode)
        {
            // When an option is supplied, its own paymentCode replaces the parameter. The
            // parameter is used only when paymentOption is null, and then the text lookup gets
            // null afopDetails.
            if (paymentOption != null)
            {
                paymentCode = paymentOption.paymentInfo.paymentCode;
            }
            return new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["etColor"],
                Text = GetPaymentOptionText(paymentCode, paymentOption?.paymentInfo?.afopDetails),
                Margin = new Thickness(5, 0),
            };
        }
        /// <summary>
        /// Codes are compared case-insensitively in a fixed order, and any unmatched code falls
        /// through to the generic credit-card glyph. For example, "jc" gets the generic glyph
        /// because JC has no branch here, although GetPaymentOptionText names it.
        /// </summary>
        public string GetPaymentOptionIcon(string paymentCode, List<AfopDetail> afopDetails)
        {
            if (paymentCode.Equals(PaymentCodes.VS.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAvisa;
            }
            else if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAAmericanExpress;
            }
            else if (paymentCode.Equals(PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FADinersClub;
            }
            else if (paymentCode.Equals(PaymentCodes.TP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FACreditCard; 
            }
            else if (paymentCode.Equals(PaymentCodes.CA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAMasterCard;
            }
            else if (paymentCode.Equals(PaymentCodes.PAYAGENT.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAStreetView;
            }
            else if (paymentCode.Equals(PaymentCodes.HOLDRESERVATION.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FAPauseCircle;
            }
            else if (paymentCode.Equals(PaymentCodes.CELLULANTAFOP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // This returns the card glyph only when some detail's fopCode equals the UP code
                // exactly with ==, which is case-sensitive. Otherwise it returns an empty string,
                // meaning no icon rather than the generic fallback.
                if (afopDetails != null && afopDetails.Count > 0)
                {
                    foreach (var afopItem in afopDetails)
                    {
                        if (afopItem.fopCode == PaymentCodes.UP.ToString())
                        {
                            return FontAwesome.FACreditCard;
                        }
                    }
                }
                    return "";
                
            }
            else if(paymentCode.Equals(PaymentCodes.PAYPAL.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return FontAwesome.FApaypal;
            }
            else
            {
                return FontAwesome.FACreditCard;
            }
        }
        /// <summary>
        /// Uses the same ordered case-insensitive matching as the icon lookup but covers more
        /// codes. For unmatched codes it tries the first non-null alternate detail's name, then the
        /// award-booking lookup, and finally UnknownPaymentOption.
        /// </summary>
        public string GetPaymentOptionText(string paymentCode, List<AfopDetail> afopDetails)
        {
            if (paymentCode.Equals(PaymentCodes.VS.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Visa;
            }
            else if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.AmericanExpress;
            }
            else if (paymentCode.Equals(PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.DinersClub;
            }
            else if (paymentCode.Equals(PaymentCodes.TP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.UATP;
            }
            else if (paymentCode.Equals(PaymentCodes.CA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.MasterCard;
            }
            else if (paymentCode.Equals(PaymentCodes.JC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.JCB;
            }
            else if (paymentCode.Equals(PaymentCodes.PAYAGENT.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // Reads the first selected flight's departure, so SelectedFlightList must be
                // non-empty. A departure 20 hours ahead falls between now and now plus one day and
                // sets the flag. A departure 30 hours ahead, or one already past, leaves the flag
                // unchanged.
                var goingDates = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                if (goingDates >= DateTime.Now)
                {
                    if (goingDates <= DateTime.Now.AddDays(1))
                    {
                        // This method only ever sets the flag to true. A true value left by an
                        // earlier call therefore still selects PayAtAirport.
                        IsDepartureDateWithIn24Hours = true;
                    }
                }

                // A matching promo code, compared case-insensitively, takes precedence over the
                // 24-hour rule and yields HoldAndPayLater.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode != null &&
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode.Equals("ETG05", StringComparison.OrdinalIgnoreCase))
                {
                    return Resources.HoldAndPayLater;
                }
                if (IsDepartureDateWithIn24Hours)
                {
                    return Resources.PayAtAirport;
                }
                else
                {
                    return Resources.PayAtAgent;
                }
            }
            else if (paymentCode.Equals(PaymentCodes.HOLDRESERVATION.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.BookNowPayLater;
            }

            else if (paymentCode.Equals(PaymentCodes.CELLULANTAFOP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                if (afopDetails != null && afopDetails.Count > 0)
                {
                    // Only the first non-null detail is inspected. If its fopCode is UP,
                    // case-insensitively, the UnionPay name is returned; otherwise its PaymentName
                    // is returned, and later entries are never read.
                    foreach (var afopItem in afopDetails)
                    {
                        if (afopItem != null)
                        {
                            if (string.Equals(afopItem.fopCode, PaymentCodes.UP.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                return Resources.UnionPay;
                            }
                            return afopItem.PaymentName;
                        }
                    }
                }
                return "";
            }
            else if (paymentCode.Equals(PaymentCodes.TELVERIAAFOP.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                if (afopDetails != null && afopDetails?.Count>0)
                {
                    // Follows the same first-non-null-entry rule as the alternate branch above.
                    foreach (var afopItem in afopDetails)
                    {
                        if (afopItem != null)
                        {
                            if (string.Equals(afopItem?.fopCode, PaymentCodes.UP.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                return Resources.UnionPay;
                            }
                            return afopItem?.PaymentName;
                        }
                    }
                }
                return "";
            }
            else if (paymentCode.Equals(PaymentCodes.PAYPAL.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Paypal;
            }
            else if (paymentCode.Equals(PaymentCodes.AWARD.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.Award;
            }
            else if (paymentCode.Equals(PaymentCodes.WECHAT.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.WeChat;
            }
            else if (paymentCode.Equals(PaymentCodes.TB.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.TravelBank;
            }
            else if (paymentCode.ToUpper().Equals(PaymentCodes.SHEBAPAY.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return Resources.DrareviaPay;
            }
            else if (afopDetails != null && afopDetails.Count > 0)
            {
                foreach (var afopItem in afopDetails)
                {
                    if (afopItem != null)
                    {
                        return afopItem.PaymentName;
                    }
                }
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.AwardBooking == true && AwardBookingAFOPDetails != null && AwardBookingAFOPDetails.Count>0)
            {
                var afop = AwardBookingAFOPDetails.Where(a => a.fopCode == paymentCode).FirstOrDefault();
                if (afop?.PaymentName !=null)
                {
                    return afop.PaymentName;
                }
            }
            return Resources.UnknownPaymentOption;
        }

        /// <summary>
        /// Validates the user's choice, resolves the matching response entry, then dispatches to
        /// exactly one payment flow, or shows an alert for codes with no flow.
        /// </summary>
        private async Task PaymentOptionSubmitButton_Clicked()
        {
            // Agreement to the terms is required only for new bookings. When IsFromMyReservation
            // is true, this check is skipped.
            if (!IsFromMyReservation && !isUserAgreedTermsAndConditions)
            {
                Resources.PleaseAgreeTheFareRuleAndTermAndCondition.ToToast(ToastNotificationType.Error, null);
                return;
            }

            if (string.IsNullOrEmpty(SelectedPaymentCode))
            {
                Resources.PleaseSelectPaymentOption.ToToast(ToastNotificationType.Error, null);
                return;
            }


            if (PaymentOptionResponseList != null && PaymentOptionResponseList?.Count > 0)
            {
                try
                {
                    // Matches an option whose own paymentCode equals the selected code, or whose
                    // alternate details contain that code, comparing both in upper case. The first
                    // match wins. No match leaves SelectedPaymentOption null, and the
                    // null-conditional reads below then see null.
                    SelectedPaymentOption = PaymentOptionResponseList
                          .Where(p => (p?.paymentInfo?.paymentCode?.ToUpper() == SelectedPaymentCode.ToUpper()
                              || (p?.paymentInfo?.afopDetails?.Count > 0 && p.paymentInfo.afopDetails
                              .Where(alt => alt?.fopCode?.ToUpper() == SelectedPaymentCode.ToUpper()).FirstOrDefault() != null)))
                          .FirstOrDefault();
                    // The using block disposes the Busy object on every exit path, including the
                    // early returns inside it.
                    using (var dialog = new BaseViewModel.Busy(this))
                    {
                        // When offline, SelectedPaymentOption has already been assigned, but no
                        // flow starts after the network message.
                        if (!CrossConnectivity.Current.IsConnected)
                        {
                            AppUserFreindlyMessage.NetworErrorMessage();

                            return;
                        }

                        if (SelectedPaymentCode != null)
                        {
                            // Analytics failures are caught and logged here, so they never stop
                            // the payment routing below.
                            try
                            {
                                PaymentMethodsAnalticsModel paymentMethods = new PaymentMethodsAnalticsModel { Paymentcode = SelectedPaymentCode?.ToUpper() };
                                PaymentMethodSelectedDMPModel paymentMethodSelectedDMPModel = new PaymentMethodSelectedDMPModel { PaymentCode = SelectedPaymentCode?.ToUpper() };
                                if (oraclceDMP != null)
                                {
                                    oraclceDMP.PaymentMethodSelected(paymentMethodSelectedDMPModel);
                                }

                                if (firebaseAnalytics != null)
                                {
                                    firebaseAnalytics.PaymentMethods(paymentMethods);
                                }

                            }
                            catch (Exception ex)
                            {
                                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name + " Firebase PaymentOption");
                            }
                        }

                        // Card codes go to the card form, and so does any option whose paymentType
                        // is "CREDIT_CARD". This lets codes outside the card list still reach the
                        // card page.
                        if (SelectedPaymentCode.ToUpper() == PaymentCodes.VS.ToString() ||
                            SelectedPaymentCode.ToUpper() == PaymentCodes.AX.ToString() ||
                            SelectedPaymentCode.ToUpper() == PaymentCodes.DC.ToString() ||
                            SelectedPaymentCode.ToUpper() == PaymentCodes.TP.ToString() ||
                            SelectedPaymentCode.ToUpper() == PaymentCodes.CA.ToString() ||
                            SelectedPaymentCode.ToUpper() == PaymentCodes.JC.ToString() || (SelectedPaymentOption?.paymentInfo?.paymentType == "CREDIT_CARD"))
                        {
                            await RedirectToCreditCardPaymentDetailPage();
                        }
                        else
                        {
                            // The branches are checked top to bottom and the first match runs.
                            // WeChat returns at once; the other branches reach the end of the
                            // using block, with the same effect.
                            if (SelectedPaymentCode.ToUpper() == PaymentCodes.WECHAT.ToString())
                            {
                                await RedirectToMPointSDKPaymentDetailPage();
                                return;
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.PAYPAL.ToString())
                            {
                                await PrepareAndPostPayPalPaymentOption();
                            }
                            else if (SelectedPaymentOption?.paymentInfo?.paymentCode.ToUpper() == PaymentCodes.TELVERIA.ToString())
                            {
                                await RedirectToTelveRiaBillingDataPage();
                            }
                            else if (SelectedPaymentCode.ToUpper().Contains(PaymentCodes.CELLULANT.ToString()))
                            {
                                await RedirectToCellulantBillingDataPage(SelectedPaymentCode);
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.PAYAGENT.ToString())
                            {
                                await PrepareAndPostPayAtAgent();
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.HOLDRESERVATION.ToString())
                            {
                                await PostHoldOnReservation();
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.UP.ToString())
                            {
                                await RedirectToUnionPayBillingDataPage();
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.TB.ToString())
                            {
                                await RedirectToTravelBankPage();
                            }
                            else if (SelectedPaymentCode.ToUpper() == PaymentCodes.SHEBAPAY.ToString())
                            {
                                await RedirectToIATAPaymentDetailsPage();
                            }
                            else if (FloCashPaymentCodes.Contains(SelectedPaymentCode))
                            {
                                await RedirectToFloCashPaymentDetailsPage();
                            }
                            else if (((BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.AwardBooking ?? false) &&
                                ValidPaymentOptions != null) && ValidPaymentOptions.Contains(SelectedPaymentCode))
                            {
                                await RedirectToCreditCardPaymentDetailPage();
                            }
                            else if (FlyGatePaymentCodes.Contains(SelectedPaymentCode))
                            {
                                await RedirectToFlyGatePaymentDetailsPage();
                            }
                            else {
                                // Any code left unmatched ends with an alert and starts no flow.
                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Alert, Resources.TheSelectedPaymentOptionIsNotImplementedYet, Resources.Ok.ToUpper(), Resources.Cancel);
                                return;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception from resolving or routing is logged together with the response
                    // list, and the user gets no toast.
                    ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name, PaymentOptionResponseList);
                    return;
                }

            }
            else
            {
                // A null or empty response list means there is nothing to match against, so only
                // the toast is shown.
                Resources.NoPaymentMethodFoundPleaseTryAgain.ToToast(ToastNotificationType.Error, null);
            }
        }

        /// <summary>
        /// The two visibility flags are always set as opposites. Only the exact, case-sensitive
        /// string "Active" marks agreement; any other status clears the
        /// isUserAgreedTermsAndConditions flag that submit reads.
        /// </summary>
        private void OnActiveAndInActiveTermsAndConditions_Tapped(string status)
        {
            if (status == "Active")
            {
                IsActiveTermAndConditions = false;
                IsInActiveTermAndConditions = true;
                isUserAgreedTermsAndConditions = true;
            }
            else
            {
                IsActiveTermAndConditions = true;
                IsInActiveTermAndConditions = false;
                isUserAgreedTermsAndConditions = false;
            }
        }

        private async Task TermsAndConditions_Tapped()
        {
            // The page is built with the negation of IsFromMyReservation and a white bar, then
            // pushed onto the navigation stack.
            var fareRulePageInstance = new SelectedBookingFareRulePage(!IsFromMyReservation)
            {
                BarBackgroundColor = Color.White,
            };

            await PageService.GetPageServiceInstance.OnPushAsync(fareRulePageInstance);
        }


        public async Task ViewBookingDetails_Clicked()
        {
            try
            {
                // The booking's email, else the first contact email. A null oraclceDMP throws on
                // the next call; the catch
                // logs it and the payment list still opens.
                var receiver_id = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.Email;
                if (string.IsNullOrEmpty(receiver_id))
                {
                    receiver_id = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PaxContactInfo?.emails?.FirstOrDefault();
                }
                oraclceDMP.AppOpenDMPExtendedLocation(receiver_id);

            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name + " DMP SeatMap");
            }

            // This await sits outside the try, so the payment list opens whatever happens with the
            // DMP call.
            await GetPaymentOption();
        }
        public async Task GetPaymentOption()
        {
            // The list reference is read once, so the check and the push below use the same list.
            var responsePaymentOptionList = PaymentOptionResponseList;
            
            if (responsePaymentOptionList != null && responsePaymentOptionList?.Count > 0)
            {
                try
                {
                    // The collection view is given this instance as its ViewModel rather than a
                    // new one, and it is wrapped in a white-barred NavigationPage shown modally.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(new NavigationPage (new PaymentMethodsCollectionView(responsePaymentOptionList) { ViewModel = this })
                    { BarBackgroundColor = Color.White, BarTextColor = Color.Black });
                }
                catch (Exception ex)
                {
                    // Failures during the push are logged with the list, and no toast is shown.
                    ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name, responsePaymentOptionList);
                    return;
                }
            }
            else
            {
                Resources.NoPaymentMethodFoundPleaseTryAgain.ToToast(ToastNotificationType.Error, null);
            }
        }
    }
}
