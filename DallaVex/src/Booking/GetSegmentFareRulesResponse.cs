/*
 * Response listing fare rules by segment. Each entry groups the segment keys it covers (origin,
 * destination, departure and arrival times) with one fare basis and its rules, each rule given as
 * a category, rule code and text.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class SegmentFareRuleResponse : OperationResult
    {
        public List<SegmentFareRuleSegment> segmentFareRules { get; set; }
    }

    public class SegmentFareRuleSegment
    {
        /// <summary>
        /// This is a list, so one fare basis can cover several segments.
        /// </summary>
        public List<SegmentKeySegment> segmentKeys { get; set; }
        public FareBasisRulesSegment fareBasisRules { get; set; }
    }

    public class SegmentKeySegment
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }

    public class FareBasisRulesSegment
    {
        public string fareBasis { get; set; }
        public List<FareRuleSegment> fareRules { get; set; }
    }

    public class FareRuleSegment
    {
        public string category { get; set; }
        public string ruleCode { get; set; }
        public string ruleText { get; set; }
    }



}
