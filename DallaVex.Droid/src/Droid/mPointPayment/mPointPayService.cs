/*
 * Starts an mPoint wallet payment: it submits the booking's amount, reference and email to the
 * payment API, copies the returned session into the shared constants object, then hands that
 * object to MainActivity's static instance and starts its payment flow. The constants are changed
 * in place, so the caller sees the updated values afterwards. Any failure is logged, and the
 * method returns without throwing.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Booking.Models.Payment.SDK;
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.mPointPayment.mPointPayService))]

namespace DallaVex.Droid.mPointPayment
{
    /// <summary>
    /// Pays a wallet option through the mPoint SDK: the airline's payment service opens the mPoint
    /// session of the booking (the SDK's address, client, account and transaction, the payer's
    /// mobile and country), then MainActivity initializes the SDK, whose delegate callbacks show the
    /// wallet and the result.
    /// </summary>
    public class mPointPayService : ImPointPayService
    {
        public async Task mPointPaymentAsync(PaymentConfig paymentConfig, mPointAppConstants mPointAppConstant)
        {
            try
            {
                IPaymentService paymentService = new PaymentService(new ApiPaymentService());
                // The request carries the saved Sabre cookies, the payment's short name as its id
                // and the total as the amount text, and the platform is fixed to Android.
                var response = await paymentService.SubmitTelveRiaSDKPaymentDetailAsync(Fusillade.Priority.UserInitiated, new TelveRiaSDKPaymentRequest
                {
                    cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                    PaymentId = paymentConfig.PaymentShortName,
                    Initializepayment = new GarraLinInitializePaymentReq
                    {
                        Transaction = new GarraLinInitializeTransactionReq { Amount = new GarraLinInitializeAmountReq { Text = mPointAppConstant.TotalAmount }, Orderno = mPointAppConstant.PNR },
                        Clientinfo = new GarraLinInitializeClientinfoReq { Email = mPointAppConstant.Email, Platform = "Android" },
                    },
                }, "Bearer OAUTH-TOKEN");
                var session = response?.initializepayment;
                // A missing transaction means there is no usable session: the user sees the
                // server's message or the generic not-found text, and nothing else changes.
                if (session?.transaction == null)
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(response?.Message ?? DallaVex.Shared.Resources.PaymentOptionNotFound);
                    return;
                }
                // For the reference and the email, values already on the constants win; the
                // server's values are used only when those are null.
                mPointAppConstant.PNR = mPointAppConstant.PNR ?? response.pnr;
                mPointAppConstant.Url = response.Url;
                mPointAppConstant.ClientID = session.clientid;
                mPointAppConstant.AccountID = session.account;
                mPointAppConstant.TrnxId1 = session.transaction.orderno;
                mPointAppConstant.TrnxId2 = response.paymentId;
                mPointAppConstant.CallbackUrl = session.transaction.callback_url?.text;
                mPointAppConstant.AcceptUrl = session.transaction.accept_url?.text;
                // A missing amount gives a country code of 0.
                mPointAppConstant.CountryCode = session.transaction.amount?.countryid ?? 0;
                mPointAppConstant.Mobile = session.clientinfo?.mobile?.text;
                mPointAppConstant.Email = mPointAppConstant.Email ?? session.clientinfo?.email;
                mPointAppConstant.TotalAmountForDisplay = mPointAppConstant.TotalAmount;

                // These two assignments come before InitializePayment is called on the static
                // instance; a null Instance throws here and lands in the catch.
                MainActivity.selectedPaymentConfig = paymentConfig;
                MainActivity.Instance.mPointAppConstant = mPointAppConstant;
                MainActivity.Instance.InitializePayment();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, mPointAppConstant?.PNR);
            }
        }
    }
}
