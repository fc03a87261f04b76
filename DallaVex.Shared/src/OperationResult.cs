using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Base class for API replies, so callers can check status and errors the same way on every
    /// reply.
    /// </summary>
    public class OperationResult
    {
        //Defines a common response object for any errors or success data that we get back from an api call.
        public string StatusAPI { get; set; }
        public string MessageAPI { get; set; }
        public string Message { get; set; }
        public string errorCode { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Stays false unless the reply sets it.
        /// </summary>
        public bool IsSessionExpire { get; set; } = false;
        public List<string> ErrorList { get; set; }
    }
}
