/*
 * Response listing tier points due to expire. Each TierPoint gives the amount as a string and the
 * year as a DateTime, with a separate expireYearFieldSpecified flag beside it.
 */
using System;

namespace DallaVex.Shared
{
    public class MyExpiryStatusRes
    {
        public string Message { get; set; }
        public string ErrorCode { get; set; }
        public string ProcessStatus { get; set; }
        public TierPoint[] TierPoint { get; set; }
    }
    public class TierPoint
    {
        public string expirePointsField { get; set; }
        public DateTime expireYearField { get; set; }
        public Boolean expireYearFieldSpecified { get; set; }
    }
}
