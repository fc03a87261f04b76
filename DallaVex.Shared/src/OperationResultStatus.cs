/*
 * Base for several responses, holding message text, a process status and four string lists for
 * errors and exceptions; no list is created here, so each starts null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class OperationResultStatus
    {
        public List<string> ErrorMessage { get; set; }
        public List<string> Errors { get; set; }
        public List<string> ExceptionMessage { get; set; }
        public List<string> Exceptions { get; set; }
        public string Message { get; set; }
        public string ProcessStatus { get; set; }

    }
}
