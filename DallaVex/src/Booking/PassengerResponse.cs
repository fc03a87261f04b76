/*
 * Models the reply to a passenger request on top of OperationResult. It carries status, type,
 * error code, message text, a list of level/code/detail messages, passengers and warnings.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking {
    public class PassengerResponse : OperationResult {

        public List<Message> messages { get; set; }
        public Passengers passengers { get; set; }
        public Warnings warnings { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        /// <summary>
        /// Non-nullable, so if no value is supplied it is DateTime.MinValue.
        /// </summary>
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }

    public class Message {
        /// <summary>
        /// possibles values example: Error
        /// </summary>
        public string level { get; set; }

        /// <summary>
        /// possibles value Example: 404
        /// </summary>
        public string code { get; set; }

        public List<string> details { get; set; }
    }

    /// <summary>
    /// Has no members, so any fields in a warnings object are not kept on it.
    /// </summary>
    public class Warnings {
    }
}
