/*
 * Lists the status values of the MPoint SDK flow. Unknown is first, so it is the zero default of
 * any unset field of this type.
 */
namespace DallaVex.Droid.Model
{
    public enum MPointSDKStatus
    {
        Unknown, DisplayRaw3DSecureChallenge, HandleStatus, HandleSuccessfulLogin, DisplayWallet, InitializePayment, UpdateOtherPaymentOptions, ItemClickAsync, SetUpStoredCardAdapter,
        DisplayCards, DisplayCreateAccount, DisplayPaymentConfirmation, DisplaySaveCard, DisplayVerifyMobile, DisplayWalletConfirmation, HandleError, HandleIdentification, HandleFoundAccountInfo,
        HandleFoundAddress, HandleTransactionHistory, HandleTxnStatus, Display3DSecureChallenge, SDKStarted
    }
}
