/*
 * Starts a wallet payment for the chosen payment option. The constructor only stores the option
 * and shows its code and amount. The first OnAppearing maps the payment code to a PaymentConfig.
 * It then takes the PNR and email from the shared flight details and hands everything to the
 * platform's ImPointPayService. A flag makes sure the payment starts only once per page instance.
 */
using System;
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Pays the chosen wallet option (WeChat Pay, Alipay) through the mPoint SDK: the page hands the
    /// amount, currency, PNR and email to the platform's ImPointPayService, which opens the wallet
    /// and reports the result through MainActivity/mPointActivity.
    /// </summary>
    public class mPointPaymentPage : MainBaseContentPage
    {
        readonly PaymentProduct selectedPaymentOption;
        readonly string paymentCode;
        /// <summary>
        /// Set before any work, so the page appearing again after the wallet returns does not start
        /// a second payment, even when the first attempt failed.
        /// </summary>
        bool isPaymentStarted;

        public bool IsFromMyReservation { get; }

        public string PaymentTypeAwardBooking { get; }

        public mPointPaymentPage(PaymentProduct selectedPaymentOption, bool isFromMyReservation, string paymentCode, string paymentTypeAwardBooking = null)
        {
            this.selectedPaymentOption = selectedPaymentOption;
            this.paymentCode = paymentCode;
            IsFromMyReservation = isFromMyReservation;
            PaymentTypeAwardBooking = paymentTypeAwardBooking;
            Title = DallaVex.Shared.Resources.PaymentOption;
            Content = new StackLayout
            {
                Padding = 20,
                Children =
                {
                    new Label { Text = paymentCode },
                    new Label { Text = $"{selectedPaymentOption?.paymentInfo?.amount?.amount} {selectedPaymentOption?.paymentInfo?.amount?.currency}" }
                }
            };
        }

        /// <summary>
        /// async void override; failures are logged together with the payment code.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (isPaymentStarted)
            {
                return;
            }
            isPaymentStarted = true;
            try
            {
                // Null when no platform implementation is registered. The user gets a message, and
                // because the flag is already set there is no retry.
                var payService = DependencyService.Get<ImPointPayService>();
                if (payService == null)
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(DallaVex.Shared.Resources.PaymentOptionNotFound);
                    return;
                }
                // A case-insensitive match on the enum names: "wechat" gives WeChatPay. Any other
                // code gives Unknown and is still passed to the service.
                var paymentConfig = string.Equals(paymentCode, PaymentCodes.WECHAT.ToString(), StringComparison.OrdinalIgnoreCase) ? PaymentConfig.WeChatPay
                    : string.Equals(paymentCode, PaymentCodes.ALIPAY.ToString(), StringComparison.OrdinalIgnoreCase) ? PaymentConfig.AliPay : PaymentConfig.Unknown;
                // When no details are selected, PNR and Email stay null.
                var flightDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                var mPointAppConstant = new mPointAppConstants
                {
                    TotalAmount = selectedPaymentOption?.paymentInfo?.amount?.amount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    TotalAmountCurrency = selectedPaymentOption?.paymentInfo?.amount?.currency,
                    PNR = flightDetails?.PNR,
                    Email = flightDetails?.Email
                };
                await payService.mPointPaymentAsync(paymentConfig, mPointAppConstant);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, paymentCode);
            }
        }
    }
}
