/*
 * General payment methods numbered implicitly from 0 (CREDITORDEBITCARD) to 6 (Others).
 */
namespace DallaVex.Booking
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
