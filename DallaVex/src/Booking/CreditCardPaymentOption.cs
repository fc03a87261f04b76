/*
 * Card payment options numbered implicitly from 0 (BA) to 6 (Others).
 */
using DallaVex.Shared;

namespace DallaVex.Booking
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
