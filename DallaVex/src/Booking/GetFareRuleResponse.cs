/*
 * Holds a fare-rule response. On top of OperationResult it adds status, type, error code,
 * timestamp and message fields plus a list of SegmentFareRule. Each segment rule ties one or more
 * SegmentKey entries (origin, destination, departure, arrival) to a fare basis and its categorised
 * rule texts. Every constructor here starts its list empty, so a new or partly filled object can
 * be iterated without null checks.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Fare Rule
    /// </summary>
    public class GetFareRuleResponse:OperationResult
    {
        public List<SegmentFareRule> segmentFareRules { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public System.DateTime timeStamp { get; set; }
        public string message { get; set; }

        public GetFareRuleResponse()
        {
            segmentFareRules = new List<SegmentFareRule>();
        }
    }

    public class SegmentFareRule
    {
        public List<SegmentKey> segmentKeys { get; set; }
        public FareBasisRules fareBasisRules { get; set; }

        public SegmentFareRule()
        {
            // A rule can cover several segments, so keys are a list rather than a single
            // SegmentKey.
            segmentKeys = new List<SegmentKey>();
        }
    }

    public class SegmentKey
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public System.DateTime departure { get; set; }
        public System.DateTime arrival { get; set; }
    }

    public class FareBasisRules
    {
        public string fareBasis { get; set; }
        public List<FareRule> fareRules { get; set; }

        public FareBasisRules()
        {
            fareRules = new List<FareRule>();
        }
    }

    public class FareRule
    {
        public string category { get; set; }
        public string ruleCode { get; set; }
        public string ruleText { get; set; }
    }
}
