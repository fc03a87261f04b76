/*
 * Fare-rules request model that has no properties, only an empty constructor.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class CancelAndRefundFareRulesRequest
    {
        public CancelAndRefundFareRulesRequest()
        {

        }
    }
}
