/*
 * A transaction update request pairs an int transaction id with a string order id.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.Payment
{
    public class UpdateTransactionRequest
    {
        public int TransactionId { get; set; }
		public string OrderId { get; set; }
    }

    public class UpdateTransactionResponse : OperationResult
    {
    }
}
