/*
 * Runs a card payment through the Garralin mPoint SDK from an Android activity that also acts as
 * the SDK's delegate. InitializePayment builds the SDK client from mPointAppConstant and starts
 * it, and the SDK then reports back through the callback methods below. DisplayCards narrows the
 * SDK's cards to the static selectedPaymentConfig, and ItemClickAsync then confirms the
 * transaction with the backend before opening the wallet for the matching card type. Status,
 * error, transaction-status and confirmation callbacks push an mPointMessageDisplay page carrying
 * the matching status, and the remaining callbacks only log. Exceptions are logged through
 * Utility.ErrorLog and not rethrown.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.LocalBroadcastManager.Content;
using Com.Garralin.Sdk;
using Com.Garralin.Sdk.Dao;
using static Com.Garralin.Sdk.Dao.CountryConfig;
using Com.Garralin.Sdk.Dao.Order;
using Com.Garralin.Sdk.Interfaces;
using DallaVex.Booking;
using DallaVex.Booking.Models.Payment;
using DallaVex.Droid.mPoint;
using DallaVex.Droid.Views;
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Droid.mPointPayment
{
    /// <summary>
    /// Lets Android route VIEW intents with the mporeturn scheme and any host to this activity,
    /// including intents from a browser because of the Browsable category.
    /// </summary>
    [IntentFilter(new string[] { Intent.ActionView }, Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "mporeturn", DataHost = "*")]
    public class mPointActivity : MainActivity, IMPointWalletDelegate, IMPointDelegate, IMPointSchemeOwnerDelegate, IMPoint3DSecureDelegate
    {
        // Assigned a new PaymentService each time ItemClickAsync runs.
        private IPaymentService _paymentService;
        private MPointPaymentDetailPage mPointPaymentDetailPage;
        // Starts empty, so FirstOrDefault yields null until UpdateOtherPaymentOptions replaces the
        // list.
        internal IList<PaymentConfig> paymentConfigList = new List<PaymentConfig>();
        // Static, so it is shared by every instance and must be set before DisplayCards or
        // DisplayWallet run; if it is null, the card loop throws and the exception is only logged.
        internal static PaymentConfig selectedPaymentConfig;
        // Read by every method, including catch blocks and log messages, so it must be assigned
        // before the SDK is started.
        internal mPointAppConstants mPointAppConstant;
        // Set by InitializePayment and read later by ItemClickAsync to find cards and open the
        // wallet.
        internal MPoint _MPoint;
        public static mPointActivity mPointActivityInstance;

        // Builds the SDK client and starts it; malformed URLs or non-numeric TotalAmount or Mobile
        // values land in the catch, which logs and shows an error page.
        internal void InitializePayment()
        {
            try
            {
                // Logs the full input as JSON before any parsing, so the values are recorded even
                // when a later step throws.
                Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}-InitializePayment-mPoint-{mPointAppConstant.PNR}", JsonConvert.SerializeObject(mPointAppConstant));

                var url = new Java.Net.URL(mPointAppConstant.Url);
                var callbackUrl = new Java.Net.URL(mPointAppConstant.CallbackUrl);

                // Passes this activity as the delegate arguments, so SDK events arrive in the
                // callback methods of this class.
                _MPoint = new MPoint(url, this, mPointAppConstant.TrnxId1, mPointAppConstant.TrnxId2, mPointAppConstant.ClientID,
                   mPointAppConstant.AccountID, callbackUrl, this, null, new RecordMap(),
           new ClientInfo.IDENTIFIERS[] { ClientInfo.IDENTIFIERS.Guid })
                {
                    Mode = MPoint.OUTPUT_MODE.All
                };

                string customerReferenceId = mPointAppConstant.CustomerReferenceId;
                string deviceId = _MPoint.DeviceID;
                // Invariant culture makes "1234.50" parse with a dot whatever the device locale.
                float amount = float.Parse(mPointAppConstant.TotalAmount, CultureInfo.InvariantCulture);

                // The HMAC input joins client ID, customer reference, amount, country code,
                // mobile, country code again, email and device ID with no separators; the amount
                // is reformatted from the float, so "1234.50" is hashed as "1234.5".
                string hmac = DroidOperations.generateHMAC(new Java.Lang.String(mPointAppConstant.ClientID.ToString() + customerReferenceId +
                    amount.ToString(CultureInfo.InvariantCulture) + mPointAppConstant.CountryCode.ToString() + mPointAppConstant.Mobile +
                    mPointAppConstant.CountryCode.ToString() + mPointAppConstant.Email +
                    deviceId));
                string token = "<MPOINT-AUTH-TOKEN>";
                // long.Parse throws on a mobile string containing "+" or spaces, which sends
                // control to the catch.
                var intMobile = long.Parse(mPointAppConstant.Mobile);

                // The client info is built with the Da language value, while the payment info
                // below uses Gb.
                var mPointClientInfo = new MPointClientInfo(1, 1.0, mPointAppConstant.CountryCode,
                    intMobile, mPointAppConstant.Email, _MPoint.DeviceID, MPoint.LANGUAGES.Da, customerReferenceId, ClientInfo.IPAddress);
                var countryCode = (CountryConfig.COUNTRIES)CountryConfig.COUNTRIES.Values.Get(mPointAppConstant.CountryCode);

                // Converts the amount to hundredths with rounding; for example 19.99f * 100 can
                // come out as 1998.9999, which rounds to 1999 where a plain cast would give 1998.
                // The third argument is the country code times 100, for example 100 becomes 10000.
                var paymentInfo = new MPointInitializePaymentInfo((long)Math.Round(amount * 100), countryCode,
                    ((long)(mPointAppConstant.CountryCode) * 100), intMobile, mPointAppConstant.Email,
                    MPoint.LANGUAGES.Gb, customerReferenceId,
                    (MPointOrderInfo)null, hmac,
                    mPointClientInfo, token);
                // Starts the SDK flow; results arrive later through the delegate callbacks, not as
                // a return value.
                _MPoint.Initialize(paymentInfo);
            }
            catch (Exception ex)
            {
                // _MPoint is still null if construction failed, and string concatenation then
                // inserts nothing for it.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", _MPoint + "-mPoint-" + mPointAppConstant.PNR);
                // The page push is marshalled to the UI thread because the catch may run off it.
                RunOnUiThread(async () =>
                {
                    mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.HandleError, mPointAppConstant);
                    await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
                });
            }
        }

        // Returns null instead of supplying a WebView for the raw challenge.
        public Android.Webkit.WebView DisplayRaw3DSecureChallenge(MPoint p0)
        {
            return null;
        }

        // Pushes a HandleStatus page and logs the SDK object's text; the null-conditional in the
        // log keeps a null p2 from throwing there.
        public void HandleStatus(IList<RecordMap> p0, Com.Garralin.Sdk.Client.Client p1, MPoint p2)
        {
            var sdkStatus = p1.Status;
            Console.WriteLine(p2.ToString());
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.HandleStatus, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
            });
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR + p2?.ToString());
        }

        // Stores the account ID in default shared preferences under the EuaId key, then sends a
        // local DELETECARD broadcast.
        public void HandleSuccessfulLogin(MPointAccountInfo accountInfo, MPointPersonalInfo p1, IList<MPointStoredCardInfo> p2, MPoint p3)
        {
            try
            {
                Intent needDeleteIntent = new Intent("DELETECARD");
                var mPointPreferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var edit = mPointPreferences.Edit();
                edit.PutInt(mPointAppConstant.EuaId, accountInfo.ID);
                // Commit writes synchronously, so the ID is saved before the broadcast below is
                // sent.
                edit.Commit();
                LocalBroadcastManager.GetInstance(this).SendBroadcast(needDeleteIntent);

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Refreshes paymentConfigList from the cards the SDK reports for the wallet.
        public void DisplayWallet(MPointAccountInfo account, IList<MPointStoredCardInfo> cards, MPoint mpoint)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    var count = cards.Count;
                });

                UpdateOtherPaymentOptions(mpoint);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Puts selectedPaymentConfig into the list once for each SDK card whose Name equals its
        // PaymentName. Two matching cards give two copies, and no match gives an empty list. A
        // null mpoint leaves the current list unchanged.
        private void UpdateOtherPaymentOptions(MPoint mpoint)
        {

            List<PaymentConfig> paymentOptions = new List<PaymentConfig>();

            try
            {

                if (mpoint != null)
                {
                    foreach (var card in mpoint.Cards)
                    {
                        if (card.Name == selectedPaymentConfig.PaymentName)
                        {
                            paymentOptions.Add(selectedPaymentConfig);
                        }
                    }

                    paymentConfigList = paymentOptions;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Reports the SDK order and transaction to the backend first, and opens the wallet only if
        // the backend answers OK.
        public async Task ItemClickAsync(PaymentConfig paymentConfig, MPoint mpoint)
        {
            try
            {
                using (var hud = new HUD())
                {

                    _paymentService = new PaymentService(new ApiPaymentService());

                    // TransactionId falls back to 0 when the SDK has no transaction info yet.
                    var request = new UpdateTransactionRequest()
                    {
                        OrderId = mpoint?.TxnInfo?.OrderNo,
                        TransactionId = mpoint?.TxnInfo?.ID ?? 0
                    };
                    var result = await _paymentService.SubmitTelveRiaSDKUpdateTransactionAsync(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    // Compares case-insensitively against the enum name of OperationStatus.OK; any
                    // other status shows the reserved-booking alert with the PNR and returns to
                    // the root page without opening the wallet.
                    if (!String.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.YourBookingHasBeenReserved + " " + mPointAppConstant.PNR + ".",
                                 DallaVex.Shared.Resources.PleaseContactRaldaVelToContinueThePaymentProcess, DallaVex.Shared.Resources.Ok, null);
                        await PageService.GetPageServiceInstance.OnPopToRoot();
                        return;
                    }
                    // A null argument falls back to the first filtered config, which is itself
                    // null when the filter matched nothing.
                    paymentConfig = paymentConfig ?? paymentConfigList.FirstOrDefault();
                    RunOnUiThread(() =>
                    {
                        if (_MPoint.Cards != null)
                        {
                            // Copies the SDK cards into an array and takes the first card whose
                            // type ID equals the config's PaymentCardType, or 39 when there is no
                            // config; Array.Find returns null when nothing matches.
                            MPointCardInfo selectedCard = Array.Find((new List<MPointCardInfo>(_MPoint.Cards)).ToArray(), card => (card.Type.ID == (paymentConfig?.PaymentCardType ?? 39)));
                            // Opens the wallet for the chosen card with this activity as the
                            // delegate for its callbacks.
                            _MPoint.InitWallet(selectedCard, this, false, null);
                        }
                    });
                    // Queued after the wallet call above, so the SDKStarted page push follows it
                    // on the UI thread.
                    RunOnUiThread(async () =>
                    {
                        mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.SDKStarted, mPointAppConstant);
                        await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
                    });
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Called by the SDK with its card list; it filters the options, runs the transaction
        // update and wallet start, then shows the detail page.
        public void DisplayCards(IList<MPointCardInfo> p0, MPoint mpoint)
        {
            try
            {
                using (new HUD())
                {
                    RunOnUiThread(async () =>
                    {
                        // Must run before ItemClickAsync so that FirstOrDefault reads the freshly
                        // filtered list.
                        UpdateOtherPaymentOptions(mpoint);
                        await ItemClickAsync(paymentConfigList.FirstOrDefault(), mpoint);
                        // The detail page gets the same first config, which may be null.
                        mPointPaymentDetailPage = new MPointPaymentDetailPage(paymentConfigList.FirstOrDefault(), mPointAppConstant);
                        await PageService.GetPageServiceInstance.OnPushAsync(mPointPaymentDetailPage);

                    });
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Only logs; no account-creation screen is shown for this callback.
        public void DisplayCreateAccount(MPointCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Pushes the DisplayPaymentConfirmation page, and the log entry records the PNR.
        public void DisplayPaymentConfirmation(MPointTxnInfo p0, int p1, MPoint p2)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.DisplayPaymentConfirmation, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
            });

            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; this callback does not save the card.
        public void DisplaySaveCard(MPointCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; this callback shows no mobile-verification step.
        public void DisplayVerifyMobile(MPointTxnInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; this callback shows no wallet confirmation.
        public void DisplayWalletConfirmation(MPointStoredCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Shows the same HandleError page that InitializePayment uses when it fails, but logs no
        // exception object.
        public void HandleError(Java.Lang.Exception p0, Com.Garralin.Sdk.Client.Client p1, MPoint p2)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.HandleError, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
            });


            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; the identification values passed in are not read.
        public void HandleIdentification(int p0, int p1, long p2, Com.Garralin.Sdk.Client.Client p3, MPoint p4)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; the account info passed in is not read.
        public void HandleFoundAccountInfo(MPointUserInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; the address list passed in is not read.
        public void HandleFoundAddress(IList<MPointAddressInfo> p0, long p1, MPoint p2)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; none of the four history lists is read.
        public void HandleTransactionHistory(IList<MPointTxnHistoryInfo> p0, IList<MPointTxnHistoryInfo> p1, IList<MPointPurchaseInfo> p2, IList<MPointTransferInfo> p3, MPoint p4)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Pushes a HandleTxnStatus page without reading the status object.
        public void HandleTxnStatus(MPointTxnStatusInfo p0, MPoint p1)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay mPointMessageDisplay = new mPointMessageDisplay(Model.MPointSDKStatus.HandleTxnStatus, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(mPointMessageDisplay);
            });

            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }

        // Only logs; no challenge view is shown here.
        public void Display3DSecureChallenge(MPoint3DSecureInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, $"{GetType().FullName}.{GetType().Name}", "-mPoint-" + mPointAppConstant.PNR);
        }
    }
}
