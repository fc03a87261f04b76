/*
 * Adds no members, so only what OperationResult declares is read from JSON.
 */
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking.Models.CancelAndRefund.FareRule
{
    public class CancelAndRefundFareRulesResponse : OperationResult
    {
    }
}
