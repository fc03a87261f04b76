/*
 * Builds a payment-options request from the shared booking state (the selected flight details and
 * Sabre cookies), sends it to one of four services, and turns the reply into the ranked list of
 * payment products that the view model publishes in PaymentOptionResponseList. The service is
 * chosen by the reservation, hold and exchange flags. Award bookings keep a single product and
 * rank its combinable payment codes in AwardCombinablePaymentOptions. Other bookings with several
 * products have them sorted by Priorty. Failed replies go to the session-expiry flow or an error
 * message, and replies with no products and no required payment go to ZeroPayment. A second method
 * closes the current page and then submits a purchase from the UnionPay billing form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;
using Fusillade;
using Newtonsoft.Json;
using DallaVex.Booking.Helpers;

namespace DallaVex.Booking
{
    public partial class PaymentViewModel : BaseViewModel
    {
        #region Methods
        /// <summary>
        /// Fetches paymnet options from services
        /// </summary>
        public async Task FetchPaymentOptions()
        {
            using HUD hud = new HUD();

            // The HUD declared above lives until the method ends, so it stays shown across every
            // await below, including ZeroPayment and session-expiry handling. It is disposed even
            // if a call throws.
            PaymentOptionRequest paymentOptionsRequest = new PaymentOptionRequest()
            {
                cookieSabreDataRequest = new CookieSabreDataRequest()
                {
                    SabreCookies = SabreCookieGlobalVariables.SabreCookies
                }
            };

            // If SelectedFlightList is null, the lifted comparison with 0 is false, so departure
            // time, both time flags and the promo code keep their default values.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.Count > 0)
            {
                paymentOptionsRequest.DepartureDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;

                // Because && binds tighter than ||, this reads (within the next 24 hours) or
                // (already past). Example: at 10:00 a departure tomorrow at 09:00 sets IsToday,
                // but one the day after does not.
                if (paymentOptionsRequest.DepartureDateTime >= DateTime.Now && paymentOptionsRequest.DepartureDateTime <= DateTime.Now.AddDays(1)
                    || paymentOptionsRequest.DepartureDateTime < DateTime.Now)
                {
                    paymentOptionsRequest.IsToday = true;
                }

                // The same test over a 48-hour window. Any departure that sets IsToday also sets
                // this flag.
                if (paymentOptionsRequest.DepartureDateTime >= DateTime.Now && paymentOptionsRequest.DepartureDateTime <= DateTime.Now.AddDays(2)
                    || paymentOptionsRequest.DepartureDateTime < DateTime.Now)
                {
                    paymentOptionsRequest.IsFlightWithIn48Hours = true;
                }

                // A promo code is sent only when it is non-empty and also marked as applied. A
                // code that was typed but not applied is left off the request.
                if (!string.IsNullOrEmpty(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode) &&
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsPromoCodeApplied)
                {
                    paymentOptionsRequest.PromoCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode;
                }
            }

            // For one-way and return trips, the codes come from the main departure airport. If its
            // country code is empty, both request codes stay null and the CountryCode property
            // keeps its previous value.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
            {
                if (!string.IsNullOrEmpty(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport?.CountryCode))
                {
                    paymentOptionsRequest.CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.CountryCode;
                    paymentOptionsRequest.AirportCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.AirportCode;
                    CountryCode = paymentOptionsRequest.CountryCode;
                }
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments?.Count > 0)
            {
                // For multi-city trips, the first segment's departure airport is used. The
                // null-conditionals can yield null codes, and CountryCode is overwritten even
                // then.
                paymentOptionsRequest.CountryCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments[0]?.DepartureAirport?.CountryCode;
                paymentOptionsRequest.AirportCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments[0]?.DepartureAirport?.AirportCode;
                CountryCode = paymentOptionsRequest.CountryCode;
            }

            if (IsFromMyReservation)
            {
                // PaymentType is matched against the Keys constants. Any other value, including
                // null, is sent as a flight booking.
                if (PaymentType == Keys.SeatMap)
                {
                    paymentOptionsRequest.paymentType = DallaVex.Shared.PaymentType.SeatMap;
                }
                else if (PaymentType == Keys.Ancillary)
                {
                    paymentOptionsRequest.paymentType = DallaVex.Shared.PaymentType.Ancilarry;
                }
                else
                {
                    paymentOptionsRequest.paymentType = DallaVex.Shared.PaymentType.BookFlight;
                }

                // A new reservation service is built on each call, but it is only used on the
                // non-hold path.
                var myReservationService = new MyReservationService(new ApiMyReservationService());
                if (IsHoldOn)
                {
                    // Held reservations get their options from the buy-now-pay-later service
                    // instead of the reservation service.
                    PaymentOptionsResponse = await bNPLPurchaseService.GetPaymentOptionBNPLAsync(Priority.UserInitiated, paymentOptionsRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    PaymentOptionsResponse = await myReservationService.GetPaymentOptionAsync(Priority.UserInitiated, paymentOptionsRequest, "Bearer OAUTH-TOKEN");
                }
            }
            else
            {
                // Outside My Reservation, an exchange flight uses the exchange service, and every
                // other booking uses the regular payment service.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    PaymentOptionsResponse = await exchangeService.GetPaymentOptionsAsync(Priority.UserInitiated, paymentOptionsRequest, "Bearer OAUTH-TOKEN");
                }
                else
                {
                    PaymentOptionsResponse = await paymentService.GetPaymentOptionsAsync(Priority.UserInitiated, paymentOptionsRequest, "Bearer OAUTH-TOKEN");
                }
            }

            var serializeMessage = JsonConvert.SerializeObject(paymentOptionsRequest);
            var serializePaymentResponse = JsonConvert.SerializeObject(PaymentOptionsResponse);

            // A null response or a missing StatusAPI skips all handling and ends in the generic
            // null-value message further down.
            if (PaymentOptionsResponse != null && PaymentOptionsResponse.StatusAPI != null)
            {
                // The status is compared case-insensitively with the name of OperationStatus.OK,
                // so both "ok" and "OK" count as success.
                if (string.Equals(PaymentOptionsResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                {
                    // The null-conditional skips the beacon log when no IRiskifiedBeacon
                    // implementation is registered.
                    DependencyService.Get<IRiskifiedBeacon>()?.LogRequest($"{Keys.MicroServiceUrl}/GetPaymentOptions");

                    // A null or empty product list falls through to the zero-payment check below.
                    if (PaymentOptionsResponse.payment?.paymentProducts?.Count > 0)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.AwardBooking == true)
                        {
                            // ValidPaymentOptions and the award AFOP details are refreshed only
                            // when the service offers more than one product.
                            if (PaymentOptionsResponse.payment.paymentProducts.Count > 1)
                            {
                                AwardBookingAFOPDetails = PaymentOptionsResponse.AwardAFOPDetails;

                                // The list is created only when it is null and is never cleared
                                // here, so codes from earlier calls stay in it and repeated codes
                                // are added again.
                                if (ValidPaymentOptions == null) ValidPaymentOptions = new List<string>();

                                foreach (var p in PaymentOptionsResponse.payment.paymentProducts)
                                {
                                    if (p?.paymentInfo?.combinableWith?.Count > 0)
                                    {
                                        foreach (var item in p.paymentInfo.combinableWith)
                                        {
                                            if (item != null)
                                            {
                                                ValidPaymentOptions.Add(item);
                                            }
                                        }
                                    }
                                }
                            }

                            // This loop cuts the product list down to one product: the first one
                            // whose combinableWith has entries, or the last one if none has any.
                            // Example: for products [A (no codes), B (codes), C], the list ends as
                            // [B].
                            foreach (var p in PaymentOptionsResponse.payment.paymentProducts)
                            {
                                // Assigning a new list to the property does not disturb this
                                // foreach, which keeps enumerating the original list object.
                                PaymentOptionsResponse.payment.paymentProducts = new List<PaymentProduct> { p };

                                if (p?.paymentInfo?.combinableWith?.Count > 0)
                                {
                                    // The dictionary is rebuilt for the chosen product only,
                                    // because the loop breaks right after it.
                                    AwardCombinablePaymentOptions = new Dictionary<int, string>();
                                    // Known codes take the fixed keys 1 to 8. Codes found in
                                    // ValidPaymentOptions, and AMEX/AX, take keys counting up from
                                    // 40. All other codes take keys counting up from 80, so they
                                    // sort last.
                                    int dynamicPriority = 40;
                                    int greaterDynamiProirity = 80;
                                    foreach (var item in p.paymentInfo.combinableWith)
                                    {
                                        if (item != null)
                                        {
                                            // Each code is upper-cased and compared with the enum
                                            // member's name, so a fixed code ranks the same
                                            // whatever its casing.
                                            if (item.ToUpper() == PaymentCodes.CASH.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(1, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.MPESA.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(2, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.VI.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(3, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.MC.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(4, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.CA.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(5, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.CCA.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(6, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.flowcash.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(7, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.VISA_MASTER.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(8, item);
                                            }
                                            else if (ValidPaymentOptions != null && ValidPaymentOptions.Contains(item))
                                            {
                                                AwardCombinablePaymentOptions.Add(dynamicPriority++, item);
                                            }
                                            else if (item.ToUpper() == PaymentCodes.AMEX.ToString() || item.ToUpper() == PaymentCodes.AX.ToString())
                                            {
                                                AwardCombinablePaymentOptions.Add(dynamicPriority++, item);
                                            }
                                            else
                                            {
                                                // Example with a single product and an empty
                                                // ValidPaymentOptions: for ["VI","CASH","XYZ"], VI
                                                // gets key 3, CASH gets 1 and XYZ gets 80.
                                                AwardCombinablePaymentOptions.Add(greaterDynamiProirity++, item);
                                            }
                                        }
                                    }
                                    if (AwardCombinablePaymentOptions.Count > 0)
                                    {
                                        // The entries are re-inserted in ascending key order. The
                                        // example above becomes CASH(1), VI(3), XYZ(80).
                                        AwardCombinablePaymentOptions = AwardCombinablePaymentOptions.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);
                                    }
                                    // Stop after the first product that has combinable codes. The
                                    // product list now holds only that product.
                                    break;
                                }
                            }
                        }
                        else if (PaymentOptionsResponse.payment.paymentProducts.Count > 1)
                        {
                            // For non-award bookings with several products, each product gets a
                            // display rank, and the list is sorted by it below.
                            foreach (var p in PaymentOptionsResponse.payment.paymentProducts)
                            {
                                if (p != null)
                                {
                                    if (p?.paymentInfo != null && p != null)
                                    {
                                        // Products with a null paymentInfo or paymentCode are not
                                        // assigned a rank and keep whatever Priorty they already
                                        // carry.
                                        if (p.paymentInfo?.paymentCode != null)
                                        {
                                            if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.CASH.ToString())
                                            {
                                                p.Priorty = 1;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.MPESA.ToString())
                                            {
                                                p.Priorty = 2;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.VI.ToString())
                                            {
                                                p.Priorty = 3;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.MC.ToString())
                                            {
                                                p.Priorty = 4;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.CA.ToString())
                                            {
                                                p.Priorty = 5;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.CCA.ToString())
                                            {
                                                p.Priorty = 6;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.EarlyPayPp.ToString())
                                            {
                                                p.Priorty = 7;
                                            }
                                            else if (p.paymentInfo.paymentType?.ToUpper() == "CREDIT_CARD")
                                            {
                                                p.Priorty = 8;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.SV.ToString())
                                            {
                                                p.Priorty = 9;
                                            }
                                            else if (p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.AMEX.ToString() || p.paymentInfo.paymentCode.ToUpper() == PaymentCodes.AX.ToString())
                                            {
                                                p.Priorty = 10;
                                            }
                                            else if (p?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.BNPL.ToString())
                                            {
                                                p.Priorty = 11;
                                            }
                                            else
                                            {
                                                p.Priorty = 12;
                                            }
                                        }
                                    }
                                }
                            }

                            // LINQ OrderBy is stable, so products with the same rank, such as
                            // several ranked 12, keep the order the service sent them in.
                            PaymentOptionsResponse.payment.paymentProducts =
                                PaymentOptionsResponse.payment.paymentProducts.OrderBy(x => x.Priorty).ToList();
                        }

                        // A single non-award product is published as it is. An award booking
                        // publishes the one-product list kept above.
                        PaymentOptionResponseList = PaymentOptionsResponse.payment.paymentProducts;
                    }
                    else if (PaymentOptionsResponse?.result?.paymentRequired != true)
                    {
                        await ZeroPayment();
                    }
                }
                else
                {
                    // Only the exact message "Session Expired", in any casing, starts the
                    // session-expiry flow. Whether the call came from My Reservation decides how
                    // that flow ends.
                    if (PaymentOptionsResponse.MessageAPI != null && PaymentOptionsResponse.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                    {
                        await BookingUtility.BookingSessionExpired(IsFromMyReservation);
                    }
                    else
                    {
                        // The message is joined with the errors. Example: MessageAPI "Failed" with
                        // errors [E1, E2] shows "Failed E1,E2". With no errors, a trailing space
                        // is left after the message.
                        AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", PaymentOptionsResponse?.MessageAPI, PaymentOptionsResponse.ErrorList?.Count > 0 ? string.Join(",", PaymentOptionsResponse.ErrorList) : ""));
                    }
                }
            }
            else
            {
                AppUserFreindlyMessage.NullValueMessage();
            }

            paymentOptionsRequest = null;
        }

        #region UnioPayQRPayment
        /// <summary>
        /// The final payment via unio pay qr code
        /// </summary>
        /// <param name="flowCashBillingDataViewModel">Unionpay billing items</param>
        /// <param name="selectedPaymentInfo">Selected PaymentInfo</param>
        /// <param name="paymentName">Selected PaymentName</param>
        public async void ProcceedInvoicePayment(UnionPayBillingAddressViewModel flowCashBillingDataViewModel, string selectedPaymentInfo, string paymentName)
        {
            // With no billing data the method does nothing, and the current page is not popped.
            if (flowCashBillingDataViewModel != null)
            {
                // The current page is popped before the purchase is submitted, so the request is
                // sent after the billing form has closed.
                await PageService.GetPageServiceInstance.OnPopAsync();
                // The country value is null when no country was selected. The email, payment info
                // and payment name are passed through unchanged.
                await SubmittingCellulantPurchaseRequest(flowCashBillingDataViewModel.EmailAddress, flowCashBillingDataViewModel.SelectedCountry?.Value, selectedPaymentInfo, paymentName);
            }
        }
        #endregion
        #endregion
    }
}
