/*
 * Refund request and response shapes. The request carries booking, ticket, contact and channel
 * details as strings, and RefundResponse adds a reference number to OperationResult.
 */
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared.Models
{
    public class RefundRequest
    {
        /// <summary>
        /// Only Email is marked Required. DataAnnotations validation rejects it when it is null,
        /// empty or whitespace, and any other field may be left unset.
        /// </summary>
        [Required]
        public string Email { get; set; }
        public string PNR { get; set; }
        public string Remark { get; set; }
        public string ReferenceNumber { get; set; }
        public string RequestDateTime { get; set; }
        public string FullName { get; set; }
        public string PhoneNumber { get; set; }
        public string TicketNumber { get; set; }
        public string OriginalTravelDate { get; set; }
        public string SourceChannnel { get; set; }
    }

    public class RefundResponse : OperationResult
    {
        public string ReferenceNumber { get; set; }
    }
}
