/*
 * Returns a request id, modify, offer and tracking links, an image value of unfixed type, a
 * response status and a list of flights, along with the shared OperationResult status fields.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class PlusGradeResponse : OperationResult
    {
        public string requestId { get; set; }
        public string modifyUrl { get; set; }
        public string offerUrl { get; set; }
        public string trackingUrl { get; set; }
        public object imageUrl { get; set; }
        public PlusGradeResponseStatus responseStatus { get; set; }
        public List<PlusGradeFlight> flights { get; set; }
    }
}
