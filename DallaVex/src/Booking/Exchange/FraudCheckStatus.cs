/*
 * Fraud check outcomes numbered from 1, so default zero matches none.
 */
namespace DallaVex.Booking.Exchange
{
    public enum FraudCheckStatus
    {
        OK = 1,
        REVIEW = 2,
        ACCEPT = 3,
        REJECT = 4
    }
}
