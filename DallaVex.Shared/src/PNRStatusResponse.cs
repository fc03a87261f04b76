/*
 * Result that adds three ticketing flags to the OperationResult base fields.
 */
namespace DallaVex.Shared
{
    public class PNRStatusResponse : OperationResult
    {
        public bool TicketedStatus { get; set; }

        public bool FlightInitializedStatus { get; set; }

        public bool ReadyToBeTicketed { get; set; }
    }
}
