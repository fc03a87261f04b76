/*
 * Fraud check outcomes numbered from 1, so default zero matches none.
 */
namespace DallaVex.Booking.Models.CancelAndRefund.Init
{
    public enum FraudCheckStatus
    {
        OK = 1,
        REVIEW = 2,
        ACCEPT = 3,
        REJECT = 4
    }
}
