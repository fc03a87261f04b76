/*
 * Carries a redirect round trip for one payment provider: the request holds only an OrderId, and
 * both responses inherit OperationResult, so its shared result fields travel with the provider's
 * own. FlyGateResponse's camelCase properties serialize under exactly those names.
 */
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class FlyGatePurchaseRedirectRequest
    {
        public string OrderId { get; set; }
    }
    public class FlyGatePurchaseRedirectResponse : OperationResult
    {
    }
    public class FlyGateResponse : OperationResult
    {
        /// <summary>
        /// amount is an int here rather than a double as in the other payment models, so it holds
        /// whole units only.
        /// </summary>
        public int amount { get; set; }
        public string paymentOptionName { get; set; }
        public int paymentOptionsId { get; set; }
        public string traceNumber { get; set; }
        public string orderId { get; set; }
        public string instruction { get; set; }
        public string expiryDate { get; set; }
        public string customOrderCode { get; set; }
        public PaymentFlowType paymentFlowType { get; set; }
        public string paymentFlowTypeDescription { get; set; }
        public string message { get; set; }
        public int status { get; set; }
        public string errors { get; set; }
        public string pnr { get; set; }
        public string redirectMSG { get; set; }
        public string ticketNumbers { get; set; }
        public TimeToTicket timeToTicket { get; set; }
    }
}
