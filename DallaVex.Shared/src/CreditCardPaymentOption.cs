/*
 * Two-letter card codes plus an Others catch-all, valued 0 to 6 in order.
 */
namespace DallaVex.Shared
{
    public enum CreditCardPaymentOption
    {
        BA,
        AX,
        DC,
        TP,
        IK,
        DS,
        Others
    }
}
