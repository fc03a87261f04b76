/*
 * Payment method kinds valued 0 to 6, with Others last as the catch-all.
 */
namespace DallaVex.Shared
{
    public enum GeneralPaymentOption
    {
        CREDITORDEBITCARD,
        PAYPAL,
        UNIONPAY,
        FLOW_CASH,
        BPC,
        HOLD24,
        Others
    }
}
