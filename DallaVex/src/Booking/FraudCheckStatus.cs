/*
 * Fraud check results start at OK = 1, so the default value 0 matches no named member.
 */
namespace DallaVex.Booking
{
    public enum FraudCheckStatus
    {
        OK = 1,
        REVIEW,
        ACCEPT,
        REJECT
    }
}
