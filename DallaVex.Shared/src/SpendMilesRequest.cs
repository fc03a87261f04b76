/*
 * Request and response shapes for mileage estimates. EarnMileRequest and SpendMilesRequest each
 * describe a route, tier and airline plus a round-trip flag. Each Final response wraps a list of
 * per-rule results on top of OperationResult, with every result carrying miles, points, a rule
 * code, a segment, a group and its booking classes.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
	public class EarnMileRequest
	{
        public string Origin { get; set; }
        public string OriginAirportName { get; set; }
        public string DestinationAirportName { get; set; }
        public string Destination { get; set; }
        public string TierLevel { get; set; }
        public string AirLineCarrierCode { get; set; }
        public string FlightDate { get; set; }
        public bool IsRoundTrip { get; set; }
    }
    /// <summary>
    /// Points is an int here but a string in SpendMilesResponse, so code shared between the two
    /// cannot treat that value the same way.
    /// </summary>
    public class EarnMilesResponse
    {
        public string ErrorCode { get; set; }
        public int Miles { get; set; }
        public int Points { get; set; }
        public string RuleCode { get; set; }
        public string FlightSegment { get; set; }
        public string Group { get; set; }
        public List<string> BookingClass { get; set; }
    }
    public class EarnMileFinalResponse : OperationResult
    {
        public List<EarnMilesResponse> earnMilesResponse { get; set; }
    }
    public class SpendMilesResponse
	{
        public string ErrorCode { get; set; }
        public int Miles { get; set; }
        public string Points { get; set; }
        public string RuleCode { get; set; }
        public string FlightSegment { get; set; }
        public string Group { get; set; }
        public List<string> BookingClass { get; set; }
    }
    public class SpendMilesFinalResponse : OperationResult
    {
        public List<SpendMilesResponse> spendMilesResponse { get; set; }
    }
    /// <summary>
    /// Differs from EarnMileRequest by naming the carrier Airline, having no flight date, and
    /// adding IsForUpgrade.
    /// </summary>
    public class SpendMilesRequest
	{
        public string Origin { get; set; }
        public string OriginAirportName { get; set; }
        public string DestinationAirportName { get; set; }
        public string Destination { get; set; }
        public string TierLevel { get; set; }
        public string Airline { get; set; }
        public bool IsForUpgrade { get; set; }
        public bool IsRoundTrip { get; set; }
    }
}
