/*
 * The request carries a log message, the exception, the module, the response text, the log type,
 * the severity and a timestamp. The response class has no members, so a caller gets back only an
 * empty object.
 */
using System;

namespace DallaVex.Shared.Models.AppExceptionLog
{
    public class AppExceptionLogReq
    {
        public string message { get; set; }
        public Exception exception { get; set; }
        public string postmessage { get; set; }
        public string module { get; set; }
        public string response { get; set; }
        public Logtype logtype { get; set; }
        public SeverityLevel severityLevel { get; set; }
        public DateTime timeStamp { get; set; }
    }

    public class AppExceptionLogRes
    {
    }
}
