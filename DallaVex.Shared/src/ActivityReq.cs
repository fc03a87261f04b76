/*
 * Request and response shapes for an activity query: the request adds a TimeInterval to the
 * FlyerID inherited from CommonBOReq, and the response carries the activity list plus the status
 * fields from OperationResultStatus.
 */
using System.Collections.Generic;
using System;
namespace DallaVex.Shared
{
    public class ActivityReq : CommonBOReq
    {
        public int TimeInterval { get; set; }
    }
    public class ActivityRes : OperationResultStatus
    {
        public List<ActivitySelroRia> Activities { get; set; }
        public string ErrorCode { get; set; }
        public Boolean[] NewNotification { get; set; }
        public int TotalAwardPoints { get; set; }
    }
}
