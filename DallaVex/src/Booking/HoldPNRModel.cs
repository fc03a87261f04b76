/*
 * Shapes the reply that lists hold options for a booking. Each HoldOption pairs an optionId with a
 * type, a period, a price and a combinability object, and the reply also carries status, error and
 * message fields beside the inherited OperationResult ones.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class GetPNPLOptionsResponse : OperationResult
    {
        /// <summary>
        /// Both lists start empty, so callers can read or append without null checks when the JSON
        /// omits them. An explicit null in the JSON still replaces them.
        /// </summary>
        public GetPNPLOptionsResponse()
        {
            messages = new List<object>();
            holdOptions = new List<HoldOption>();
        }
        public List<object> messages { get; set; }
        public List<HoldOption> holdOptions { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }
    public class HoldOption
    {
        public string optionId { get; set; }
        public string type { get; set; }
        public string period { get; set; }
        public Price price { get; set; }
        public ProductPaymentCombinability productPaymentCombinability { get; set; }
    }
    public class ProductPaymentCombinability
    {
        public ProductPaymentCombinability()
        {
            productPayments = new List<object>();
        }
        public List<object> productPayments { get; set; }
    }
}
