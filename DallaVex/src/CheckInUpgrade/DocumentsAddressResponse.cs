/*
 * Outcome of an address update, built on OperationResult. All fields are text except timeStamp,
 * which reads DateTime.MinValue when it is never set.
 */
using System;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class DocumentsAddressResponse : OperationResult
    {
        public string passengerId { get; set; }
        public string updateDocumentStatus { get; set; }
        public string addresstype { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }
}
