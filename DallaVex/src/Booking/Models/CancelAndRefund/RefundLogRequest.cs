/*
 * Request that pairs a PNR with an untyped refund-payments object; its response adds nothing to
 * OperationResult.
 */
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class RefundLogRequest
    {
        public string PNR { get; set; }

        public object RefundPayments { get; set; }
    }

    public class RefundLogResponse : OperationResult
    {

    }
}
