using System;
using System.Collections.Generic;

namespace DallaVex
{
  /// <summary>
  /// List of components for bag tracking detail page
  /// </summary>
  public class BagTrackingDetail
  {
    /// <summary>
    /// Bag Tag Number 
    /// </summary>
    public string BagTagNumber { get; set; }

    /// <summary>
    /// Station Name / Location Details
    /// </summary>
    public string Station { get; set; }

    /// <summary>
    /// Outbound Status Short code at station
    /// </summary>
    public string OutboundStatusDesc { get; set; }

    /// <summary>
    /// Inbound Status Short code at station
    /// </summary>
    public string InboundStatusDesc { get; set; }

    /// <summary>
    /// flight number
    /// </summary>
    public string FlightNumber { get; set; }

    /// <summary>
    /// Scheduled departure date 
    /// </summary>
    public string ScheduledDepartureDate { get; set; }

    /// <summary>
    /// sStautsUpdate date 
    /// </summary>
    public string StatusUpdateDate { get; set; }

    /// <summary>
    /// Parsed timestamp that gives the rows their sort order. StatusUpdateDate is only its
    /// formatted text.
    /// </summary>
    public DateTime StautsUpdateTimeStamp { get; set; }

    /// <summary>
    /// Destination Airport Code
    /// </summary>
    public string Destination { get; set; }

    /// <summary>
    /// Origin Airport Code
    /// </summary>
    public string Origin { get; set; }

    /// <summary>
    /// Set to "From" by default. The oldest row is switched to the origin label.
    /// </summary>
    public string OriginLabel { get; set; }

    /// <summary>
    /// Set to "To" by default. The newest row is switched to the destination label.
    /// </summary>
    public string DestinationLabel { get; set; }

    public bool IsFirstSegment { get; set; }

    /// <summary>
    /// True only for inbound-only (arrival) rows.
    /// </summary>
    public bool IsLastSegment { get; set; }

    /// <summary>
    /// Kept as the inverse of IsMultipleStatus by Initialize.
    /// </summary>
    public bool IsSingleStatus { get; set; }

    public string FirstSegmentStation { get; set; }

    public string LastSegmentStation { get; set; }

    public string LastInboundStatus { get; set; }

    public string FirstOutboundStatus { get; set; }

    /// <summary>
    /// Defaults to true. Initialize always sets it explicitly.
    /// </summary>
    public bool IsMultipleStatus { get; set; } = true;

  }
}
