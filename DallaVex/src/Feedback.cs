/*
 * Defines the fields of a feedback entry and a result type that carries a list of such entries.
 */
namespace DallaVex
{
    using System.Collections.Generic;
    using DallaVex.Shared;

    public class FeedbackRequest
    {
        public string Category { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string FFNumber { get; set; }
    }

    public class FeedbackResponse : Shared.OperationResult
    {
        public List<FeedbackRequest> FeedbackRequests { get; set; }

        public FeedbackResponse()
        {
            // The list starts empty, so callers can add to it without a null check.
            FeedbackRequests = new List<FeedbackRequest>();
        }
    }
}
